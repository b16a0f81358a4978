/*
 * Plain text-only bubble. It sets the label, shows itself, plays a pop sound and starts the
 * inherited typed-out reveal.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatementRenderer : TextRenderer{
    string popSound = "event:/Dialog/Pop";

    public override void OnEnable() {
        base.OnEnable();
    }

    public override void OnDisable() {
        base.OnDisable();
    }

    public void Render(string content) {

        dialogLabel.text = content;
        
        gameObject.SetActive(true);

        AudioManager.Instance.Play(popSound);

        RenderText();
    }
}
