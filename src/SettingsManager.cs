/*
 * Drives a settings panel. On enable it reads the BGM, SFX and PowerSaveMode player prefs to show
 * slash icons and the battery sprite. Its toggles call AudioManager and GameSettings and update
 * those icons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class SettingsManager : MonoBehaviour
{
    public GameObject bgmSlash;
    public GameObject sfxSlash;

    public Image batteryImage;

    public SpriteAtlas settingsAtlas;

    #region Settings
    private void OnEnable()
    {
        // GetInt returns 0 for a missing key, so an unsaved setting shows the slash. OnEnable only
        // turns slashes on and never hides them.
        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            bgmSlash.SetActive(true);
        }
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            sfxSlash.SetActive(true);
        }
        InitializePowerSave();
    }

    /// <summary>
    /// Turn On/Off Background music
    /// </summary>
    public void ToggleMusic()
    {
       var enabled = AudioManager.Instance.ToggleBGM();
       // The slash is shown whenever the toggle reports the music is now off.
       bgmSlash.SetActive(!enabled);
    }
    /// <summary>
    /// Turn On/Off Sound Effects
    /// </summary>
    public void ToggleSound()
    {
        var enabled = AudioManager.Instance.ToggleSFX();
        sfxSlash.SetActive(!enabled);
    }

    private void InitializePowerSave()
    {
        if (PlayerPrefs.GetInt("PowerSaveMode") == 0)
        {
            batteryImage.sprite = settingsAtlas.GetSprite("HalfBattery");
        }
        else
        {
            batteryImage.sprite = settingsAtlas.GetSprite("FullBattery");
        }
    }

    /// <summary>
    /// Toggle between low and high performance settings
    /// </summary>
    public void TogglePowerSave()
    {
        // This flips the mode between 0 and 1, since (0+1)%2 is 1 and (1+1)%2 is 0. Mode 1 sets 30
        // fps with the FullBattery sprite, and mode 0 sets 60 fps with HalfBattery, matching
        // InitializePowerSave.
        int newSetting = (PlayerPrefs.GetInt("PowerSaveMode") + 1) % 2;
        if (newSetting == 0)
        {
            GameSettings.Instance.SetFrameRate(60);
            batteryImage.sprite = settingsAtlas.GetSprite("HalfBattery");
        }
        else
        {
            GameSettings.Instance.SetFrameRate(30);
            batteryImage.sprite = settingsAtlas.GetSprite("FullBattery");
        }
    }
    #endregion 
}
