/*
 * Draws a speaker's dialog bubble from a DialogStyle. It sets the name, portrait, tag colour, text
 * styling, orientation and bubble variant, then shows itself, plays a pop sound and hands off to
 * the inherited RenderText for the typed-out reveal. Clicks and the skip button are forwarded to
 * the DialogMenu singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogRenderer : TextRenderer {

    public Text nameLabel;
    public Image portrait;

    public GameObject[] colors;

    public Material wobblyTextMat;

    public GameObject[] bubbles;

    public GameObject skipTutorialRoot;
    public Text skipTutorialLabel;

    string popSound = "event:/Dialog/Pop";

    public override void OnEnable() {
        base.OnEnable();
    }

    public override void OnDisable() {
        base.OnDisable();
    }

    public void Render(string content, DialogStyle dialogStyle, bool? showSkipTutorial = false) {

        nameLabel.text = dialogStyle.speakerName.ToUpper();
        dialogLabel.text = content;
        portrait.sprite = dialogStyle.portrait;

        // Only the colors entry whose index equals the enum's integer value stays active; if that
        // value is outside the array, every colour is hidden.
        int currentTagColor = (int)dialogStyle.tagColor;

        for(int i = 0; i < colors.Length; i++) {
            if(currentTagColor == i) {
                colors[i].SetActive(true);
            }
            else {
                colors[i].SetActive(false);
            }

        }

        dialogLabel.color = dialogStyle.textColor;
        dialogLabel.fontSize = dialogStyle.textSize;

        // Right-facing dialog mirrors the whole panel around Y. The labels are turned back so the
        // text is not shown reversed, and the portrait is reset to identity so it keeps its
        // unmirrored orientation.
        if (dialogStyle.dialogOrientation == DialogOrientation.Right) {
            transform.Rotate(Vector3.up * 180);
            nameLabel.transform.Rotate(Vector3.up * 180);
            dialogLabel.transform.Rotate(Vector3.up * 180);
            skipTutorialLabel.transform.Rotate(Vector3.up * 180);
            portrait.transform.rotation = Quaternion.identity;
        }


        for(int i = 0; i < bubbles.Length; i++) {
            bubbles[i].SetActive(false);

            // Index 1 is the wobbly bubble, index 2 the chromatic one, and index 0 serves every
            // other effect, so the array needs at least three entries.
            switch (dialogStyle.bubbleEffect) {
                case BubbleEffect.Wobbly:
                    bubbles[1].SetActive(true);
                    break;
                case BubbleEffect.Chromatic:
                    bubbles[2].SetActive(true);
                    break;
                default:
                    bubbles[0].SetActive(true);
                    break;
            }
        }


        skipTutorialRoot.SetActive(showSkipTutorial.Value);

        gameObject.SetActive(true);
        
        AudioManager.Instance.Play(popSound);

        // The label text must be set before this call, because RenderText captures the label's
        // current text as the full string to reveal.
        RenderText();
    }

    public void Interact() {
        DialogMenu.Instance.NextResponse();
    }

    public void SkipTutorial() {
        DialogMenu.Instance.EndTutorial();
    }
}
