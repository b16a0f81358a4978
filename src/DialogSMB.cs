/*
 * Animator state behaviour for a dialog node. On entering the state it loads a JSON dialog file
 * from Resources, picks an entry by index and logs its localized text. While the state runs, Y and
 * N keys fire the Yes or No triggers on the animator stored at entry.
 */
using UnityEngine;

[System.Serializable]
public class DialogSMB : StateMachineBehaviour {

    public string path = "Dialog/DialogData/";
    public string textAssetName;
    public int selectedDialog;

    Animator anim;

    string dialogString {
        get {
            // The resource is loaded and parsed again on every read of this property, using path
            // plus textAssetName as the Resources path.
            TextAsset dialogTextAsset = Resources.Load(path + textAssetName) as TextAsset;
            DialogJSON dialogs = JsonUtility.FromJson<DialogJSON>(dialogTextAsset.text);
            return dialogs.Dialog[selectedDialog].dialogText;
        }
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

        Debug.Log(dialogString);

        anim = animator;
    }

    //Input for testing Yes/No children dialog animations.
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (Input.GetKeyDown(KeyCode.Y)) {
            AnswerYes();
        }
        else if (Input.GetKeyDown(KeyCode.N)) {
            AnswerNo();
        }
    }

    public void AnswerYes() {
        // Clearing the opposite trigger first leaves only one answer pending, so a queued No
        // cannot fire after Yes is chosen.
        anim.ResetTrigger("No");
        anim.SetTrigger("Yes");
    }

    public void AnswerNo() {
        anim.ResetTrigger("Yes");
        anim.SetTrigger("No");
    }
}
