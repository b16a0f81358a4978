/*
 * Reveals a label's text one character at a time, like typing. It hides the unrevealed tail with a
 * fully transparent colour tag, plays a tick per character and pauses after sentence-ending
 * punctuation. Any DialogMenu player action while enabled skips straight to the full text and sets
 * renderEnded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextRenderer : MonoBehaviour
{
    public Text dialogLabel;
    [HideInInspector] public bool renderEnded;

    protected string finalString = string.Empty;
    string tickSound = "event:/Dialog/Tick";

    public virtual void OnEnable() {
        DialogMenu.OnPlayerAction += SkipRenderTextRoutine;
    }

    public virtual void OnDisable() {
        DialogMenu.OnPlayerAction -= SkipRenderTextRoutine;
    }


    public void RenderText() {
        finalString = dialogLabel.text;

        // A coroutine cannot start on an inactive object, so in that case the start is retried
        // once after 0.3 seconds.
        if (gameObject.activeInHierarchy) {

            StartCoroutine(RenderTextRoutine());
            
        }
        else {

            Invoke("DelayedRender", 0.3f);
        }
    }

    public void DelayedRender() {

        if (gameObject.activeInHierarchy) {

            StartCoroutine(RenderTextRoutine());

        }
    }

    public IEnumerator RenderTextRoutine() {


        // Characters before renderCount are visible and the rest stay in the layout but are drawn
        // transparent.
        int renderCount = 1;

        finalString = dialogLabel.text;
        finalString = finalString.Replace("\\n", System.Environment.NewLine);

        while (true) {
            if (renderCount < finalString.Length - 1) {
                //Pause render print when encountering punctuation
                if (renderCount - 2 > 0 && renderCount - 2 < finalString.Length - 1) {
                    if (finalString[renderCount - 2] == '.') {
                        yield return new WaitForSeconds(0.4f);
                    }
                    else if (finalString[renderCount - 2] == '!') {
                        yield return new WaitForSeconds(0.4f);
                    }
                    else if (finalString[renderCount - 2] == '?') {
                        yield return new WaitForSeconds(0.4f);
                    }
                }

                // Example: with "Hi." and renderCount 1, the label becomes
                // "H<color=#00000000>i.</color>"; at renderCount 2, which equals Length - 1, the
                // full string is shown and the reveal ends.
                var buffer = finalString.Insert(renderCount, "<color=#00000000>");
                buffer += "</color>";

                dialogLabel.text = buffer;

                AudioManager.Instance.Play(tickSound);

                renderCount++;
            }
            else {
                dialogLabel.text = finalString;
                renderEnded = true;
                // Stops this routine together with any other coroutine on this component.
                StopAllCoroutines();
            }
            // A wait this short ends on a later frame, so characters appear at roughly one per
            // frame, apart from the punctuation pauses.
            yield return new WaitForSeconds(0.001f);
        }
    }

    /// <summary>
    /// Shows finalString, which RenderText captured before the reveal started, so skipping right
    /// away still gives the full text.
    /// </summary>
    public void SkipRenderTextRoutine() {
        StopAllCoroutines();
        dialogLabel.text = finalString;
        renderEnded = true;
    }
}
