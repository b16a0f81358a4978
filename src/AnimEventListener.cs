/*
 * Plays the sound named by an animation event through AudioManager.
 */
using UnityEngine;

public class AnimEventListener : MonoBehaviour {
    public void PlaySFX(string sfxEvent) {
        AudioManager.Instance.Play(sfxEvent, 0f);
    }
}
