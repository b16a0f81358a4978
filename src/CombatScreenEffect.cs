/*
 * Shows one full-screen combat effect for a set time. ShowScreenEffect picks the effect and starts
 * a routine that shows the canvas, counts the duration down each frame, then hides the canvas.
 */
using System.Collections;
using UnityEngine;

public class CombatScreenEffect : MonoBehaviour
{
    static CombatScreenEffect instance;
    public static CombatScreenEffect Instance { get { return instance; } }

    [SerializeField]
    GameObject canvas;
    [SerializeField]
    GameObject[] screenEffects;
    float timer;

    void Awake() {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void ShowScreenEffect(CombatScreenEffectType effectType, float duration) {
        for (int i = 0; i < screenEffects.Length; i++) {
            screenEffects[i].SetActive(false);
        }

        // The enum value is used as the array index, so screenEffects must be ordered to match
        // CombatScreenEffectType.
        screenEffects[(int)effectType].SetActive(true);
        timer = duration;
        StopAllCoroutines();
        StartCoroutine( EffectRoutine() );
    } 

    IEnumerator EffectRoutine() {
        canvas.SetActive(true);
        while (true) {

            if (timer > 0) {
                timer -= Time.deltaTime;
            } else {
                canvas.SetActive(false);
                // Stopping all coroutines on this component is what ends the endless loop.
                StopAllCoroutines();
            }

            yield return null;
        }
    }
}
