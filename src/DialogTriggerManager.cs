/*
 * Starts campaign dialogs in response to player actions and applies each dialog's end action.
 * Every tracked action starts a forward scan of the trigger list from the player's saved progress
 * index, looking for the first unsaved entry whose task step, level and action all match. When a
 * dialog finishes, InitEndDialogTrigger applies that entry's end action. This may advance or reset
 * currentTaskProgress and save the entry, or a whole series of entries, as completed.
 */
using UnityEngine;

public class DialogTriggerManager : MonoBehaviour
{
    private bool showDebugs = false;

    private static DialogTriggerManager _instance;

    /// <summary>
    /// An index to determine dialog task progression
    /// </summary>
    public int currentTaskProgress;

    public DialogMenu dialogMenu;

    public DialogTriggerData mainCampaignTriggerData;

    /// <summary>
    /// Index of the entry that most recently started a dialog; InitEndDialogTrigger begins its
    /// search from here.
    /// </summary>
    int activeIndex;

    void OnEnable() {
        // Subscription happens one second after enabling, so actions in that first second never
        // reach InitTrigger.
        Invoke("SubscribeToPlayerActionTracker", 1);
    }

    void SubscribeToPlayerActionTracker() {
        PlayerActionTracker.OnPlayerAction += InitTrigger;
    }

    void OnDisable() {
        PlayerActionTracker.OnPlayerAction -= InitTrigger;
    }

    public static DialogTriggerManager Instance {
        get { return _instance; }
    }

    void Awake() {
        // Keeps the first instance as the singleton and destroys the GameObject of any later
        // duplicate.
        if(_instance == null) {
            _instance = this;
        }

        if(_instance != this) {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Subscirbe to this function on enable, this gets called on every player action
    /// </summary>
    /// <param name="action"></param>
    public void InitTrigger(PlayerAction action, params string[] param) {

        CheckTrigger(action, PlayerDataManager.Instance.GetPlayerProgress());

    }

    /// <summary>
    /// Recursive scan starting at index, one level per entry examined. The scan stops at the first
    /// entry whose required playerProgress exceeds the player's current progress, without looking
    /// at later entries.
    /// </summary>
    void CheckTrigger(PlayerAction action, int index) {

        if (DialogMenu.Instance.dialogState == DialogState.Active) {
            if (showDebugs) {
                Debug.Log("Dialog is already active. Skipping all event checks for dialog triggers.");
            }
            return;
        }

        int playerProgress = PlayerDataManager.Instance.GetPlayerProgress();

        if(index >= mainCampaignTriggerData.dialogTriggerEntries.Count) {
            if (showDebugs) {
                Debug.Log("Player Progress exceeded campaign triggers list");
            }
            return;
        }

        if (mainCampaignTriggerData.dialogTriggerEntries[index].playerProgress > playerProgress) {
            return;
        }

        //check first if the current taskProgress is the same as the taskProgress of the trigger
        //then check if the player has already triggered this dialog before
        if(currentTaskProgress == mainCampaignTriggerData.dialogTriggerEntries[index].taskProgress 
            && !PlayerDataManager.Instance.GetMainTriggerProgress(index)) {

            // The level filter applies only when both the entry and the game have level data; on a
            // name mismatch the scan moves on to the next entry.
            if (mainCampaignTriggerData.dialogTriggerEntries[index].levelData && GameManager.Instance.GetCurrentLevelData()) {
                if (GameManager.Instance.GetCurrentLevelData().name != mainCampaignTriggerData.dialogTriggerEntries[index].levelData.name) {
                    CheckTrigger(action, index + 1);
                    return;
                }
            }


            if (action == mainCampaignTriggerData.dialogTriggerEntries[index].playerAction) {

                

                activeIndex = index;

                //Start dialog
                string fileName = mainCampaignTriggerData.dialogTriggerEntries[index].dialogFileName;

                // An entry with no dialog file runs its end action immediately instead of opening
                // a dialog.
                if(fileName == string.Empty || fileName == string.Empty) {
                    Debug.Log("No dialog. Triggering End Action");
                    InitEndDialogTrigger();
                }
                else {                    
                    DialogLayout dialogLayout = mainCampaignTriggerData.dialogTriggerEntries[index].dialogLayout;
                    DialogInteractionMode dialogInteractionMode = mainCampaignTriggerData.dialogTriggerEntries[index].dialogInteractionMode;
                    dialogMenu.StartDialog(fileName, dialogLayout, dialogInteractionMode);
                }

                
                return;
            }
        }

        if(index + 1 >= mainCampaignTriggerData.dialogTriggerEntries.Count) {
            if (showDebugs) {
                Debug.Log("Index exceeded campaign triggers list");
            }
            return;
        }


        CheckTrigger(action, index + 1);
    }

    /// <summary>
    /// Must run this function at the end of a dialog where you want a particular action.
    /// I.e Start a new task, end a series of tasks, etc.
    /// </summary>
    public void InitEndDialogTrigger() {

        EndDialogTrigger(activeIndex);

    }

    /// <summary>
    /// Starting at the given index, finds the first entry whose taskProgress equals the current
    /// step and applies only that entry's end action. If none matches before the list ends, nothing
    /// happens.
    /// </summary>
    void EndDialogTrigger(int index) {
        if(currentTaskProgress == mainCampaignTriggerData.dialogTriggerEntries[index].taskProgress) {
            switch (mainCampaignTriggerData.dialogTriggerEntries[index].dialogEndAction) {
                case DialogEndAction.Save_Trigger_Progress:
                    Debug.Log("Saving Trigger at index :" + activeIndex);
                    PlayerDataManager.Instance.SaveMainTrigger(index);
                    break;
                case DialogEndAction.Start_New_Task:
                    // Start_New_Task and Add_Task_Progress both advance the step, so the next scan
                    // matches entries tagged with the following taskProgress value.
                    currentTaskProgress++;
                    break;
                case DialogEndAction.Add_Task_Progress:
                    currentTaskProgress ++;
                    break;
                case DialogEndAction.End_Task:
                    currentTaskProgress = 0;
                    // The series is cleared from the previous entry backward, so this End_Task
                    // entry itself is not saved here.
                    ClearTaskSeries(index - 1);
                    break;
                case DialogEndAction.End_Task_And_Save_Trigger_Progress:
                    PlayerDataManager.Instance.SaveMainTrigger(index);
                    currentTaskProgress = 0;
                    // Clearing starts at this entry, which is saved again before the walk
                    // continues backward.
                    ClearTaskSeries(index);
                    break;
                default:
                    Debug.LogWarning("Dialog Trigger must have an EndTrigger");
                    break;
            }
        }
        else {

            if (index + 1 >= mainCampaignTriggerData.dialogTriggerEntries.Count) {
                return;
            }

            EndDialogTrigger(index + 1);
        }

    }

    /// <summary>
    /// End a series of TaskProgress with the same Task index
    /// </summary>
    /// <param name="index">index</param>
    void ClearTaskSeries(int index) {

        for( int i = index; i >= 0; i--) {
            switch (mainCampaignTriggerData.dialogTriggerEntries[i].dialogEndAction) {
                case DialogEndAction.Add_Task_Progress:
                    PlayerDataManager.Instance.SaveMainTrigger(i);
                    break;
                case DialogEndAction.End_Task_And_Save_Trigger_Progress:
                    PlayerDataManager.Instance.SaveMainTrigger(i);
                    break;
                case DialogEndAction.Start_New_Task:
                    PlayerDataManager.Instance.SaveMainTrigger(i);
                    //end of series
                    return;
                default:
                    //end of series
                    return;
            }
        }
    }

    /// <summary>
    /// Force reset variables in case something picks you out of a dialog that triggered.
    /// </summary>
    public void ResetTask() {
        currentTaskProgress = 0;
    }
}
