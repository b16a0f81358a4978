using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the game's sound events and background music, named by FMOD event paths such as
/// "event:/UI/Confirm" or "event:/BGM/ThemeBGM". There is no sound device here: it keeps the
/// current music, its volume and the pause and mute states, and logs what it plays.
/// PlayerPrefs "BGM" and "SFX" hold the mute settings (1 on, 0 off; a missing key counts as on).
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;

    private bool bgmOn;
    private bool sfxOn;
    private string currentBGM = string.Empty;
    private float bgmVolume = 1f;
    private bool bgmPaused;

    public static AudioManager Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }

        bgmOn = PlayerPrefs.GetInt("BGM", 1) == 1;
        sfxOn = PlayerPrefs.GetInt("SFX", 1) == 1;
        WriteSettings();
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }
    }

    /// <summary>
    /// A scene load writes the settings again, since a data reset deletes every PlayerPref.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        WriteSettings();
    }

    /// <summary>
    /// Writes the settings back so that the menus, which read a missing key as off, show them.
    /// </summary>
    private void WriteSettings()
    {
        PlayerPrefs.SetInt("BGM", bgmOn ? 1 : 0);
        PlayerPrefs.SetInt("SFX", sfxOn ? 1 : 0);
    }

    /// <summary>
    /// Plays a one-shot sound event after delay seconds (real time, so it also plays while paused).
    /// </summary>
    public void Play(string evt, float delay = 0f, Vector3 pos = default(Vector3))
    {
        if (string.IsNullOrEmpty(evt) || !sfxOn)
        {
            return;
        }

        if (delay > 0f)
        {
            StartCoroutine(PlayDelayed(evt, delay, pos));
        }
        else
        {
            Debug.Log(string.Format("Audio: play {0} at {1}", evt, pos));
        }
    }

    IEnumerator PlayDelayed(string evt, float delay, Vector3 pos)
    {
        yield return new WaitForSecondsRealtime(delay);
        if (sfxOn)
        {
            Debug.Log(string.Format("Audio: play {0} at {1}", evt, pos));
        }
    }

    public void PlayBGM(string evt)
    {
        currentBGM = evt;
        bgmPaused = false;
        Debug.Log(string.Format("Audio: music {0} (volume {1}{2})", evt, bgmVolume, bgmOn ? "" : ", muted"));
    }

    public void StopBGM(bool fadeOut)
    {
        if (currentBGM != string.Empty)
        {
            Debug.Log(string.Format("Audio: stop music {0}{1}", currentBGM, fadeOut ? " (fade out)" : ""));
        }
        currentBGM = string.Empty;
        bgmPaused = false;
    }

    public void SetBGMVolume(float volume, float fadeSeconds)
    {
        bgmVolume = volume;
        Debug.Log(string.Format("Audio: music volume {0} over {1} s", volume, fadeSeconds));
    }

    public void PauseBGM()
    {
        if (!bgmPaused)
        {
            bgmPaused = true;
            Debug.Log(string.Format("Audio: music {0} paused", currentBGM));
        }
    }

    public void ResumeBGM()
    {
        if (bgmPaused)
        {
            bgmPaused = false;
            Debug.Log(string.Format("Audio: music {0} resumed", currentBGM));
        }
    }

    /// <summary>
    /// Turns the music on or off and returns the new state.
    /// </summary>
    public bool ToggleBGM()
    {
        bgmOn = !bgmOn;
        PlayerPrefs.SetInt("BGM", bgmOn ? 1 : 0);
        Debug.Log(string.Format("Audio: music {0}", bgmOn ? "on" : "off"));
        return bgmOn;
    }

    /// <summary>
    /// Turns the sound effects on or off and returns the new state.
    /// </summary>
    public bool ToggleSFX()
    {
        sfxOn = !sfxOn;
        PlayerPrefs.SetInt("SFX", sfxOn ? 1 : 0);
        Debug.Log(string.Format("Audio: sound effects {0}", sfxOn ? "on" : "off"));
        return sfxOn;
    }
}
