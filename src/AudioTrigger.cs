/*
 * Exposes audio manager calls as simple public methods so that UI events can play sounds and
 * control background music.
 */
using UnityEngine;

public class AudioTrigger : MonoBehaviour
{
    public void PlayAudio(string audioSource)
    {
        AudioManager.Instance.Play(audioSource);
    }

    public void PlayBGM(string audioSource)
    {
        AudioManager.Instance.PlayBGM(audioSource);
        // Playing or stopping music also restores full volume, which undoes any earlier fade.
        AudioManager.Instance.SetBGMVolume(1f, 1f);
    }

    public void StopBGM()
    {
        AudioManager.Instance.StopBGM(true);
        AudioManager.Instance.SetBGMVolume(1f, 1f);
    }

    public void FadeBGM()
    {
        // Lowers music to a tenth of full volume rather than muting it.
        AudioManager.Instance.SetBGMVolume(0.1f, 2f);
    }

    public void FadeToMuteBGM()
    {
        AudioManager.Instance.SetBGMVolume(0f, 1f);
    }
}
