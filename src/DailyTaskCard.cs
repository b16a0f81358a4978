/*
 * Fills one row of the daily task list from the manager's data at a given index: the localized
 * description with its target filled in, the coin or crystal reward, and one of three states,
 * which are in progress with a bar, ready to claim, or claimed. Claiming marks the index as
 * claimed, saves the states, grants the reward through the reward manager, shows the reward menu
 * and then calls the daily task menu's show method again to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyTaskCard : MonoBehaviour
{
    [SerializeField]
    private Text taskDescriptionLabel;
    [SerializeField]
    private GameObject taskProgressPanel;
    [SerializeField]
    private GameObject claimButtonRoot;
    [SerializeField]
    private GameObject completePanelRoot;
    [SerializeField]
    private GameObject rightGroupPanel;
    [SerializeField]
    private GameObject communityIcon;
    [SerializeField]
    private Text taskProgressLabel;
    [SerializeField]
    private Image taskProgressFill;
    [SerializeField]
    private Image rewardImage;
    [SerializeField]
    private Text rewardQuantityLabel;

    /// <summary>
    /// Index into the manager's task, requirement and claim-state lists; it is set only by
    /// InitializeCard, so ClaimReward must run after it.
    /// </summary>
    private int taskIndex;

    public void InitializeCard(int _taskIndex)
    {
        taskIndex = _taskIndex;

        DailyTask task = DailyTaskManager.Instance.taskList[taskIndex];

        Google2u.DailyTaskDB.rowIds row = (Google2u.DailyTaskDB.rowIds)System.Enum.Parse(typeof(DailyTask), task.ToString());

        string taskDescription = Google2u.DailyTaskDB.Instance.GetRow(row).GetStringDataByIndex(GameManager.language); // get string intentionally

        if (task == DailyTask.CheckCommunity)
        {
            communityIcon.SetActive(true);
        }
        else
        {
            communityIcon.SetActive(false); 
        }

        // A description holding a {0} placeholder gets the task's required count in its place, so
        // a requirement of 3 shows 3 there.
        if (taskDescription.Contains("{0}"))
        {
            taskDescriptionLabel.text = string.Format(taskDescription, DailyTaskManager.Instance.GetDailyTaskRequirements()[taskIndex]);
        }
        else
        {
            taskDescriptionLabel.text = taskDescription;
        }
        

        switch (task)
        {
            // Only the complete-every-task entry pays crystals; every other task pays the standard
            // coin amount, matching what ClaimReward grants.
            case DailyTask.CompleteAll:
                rewardImage.sprite = LootDataUtility.Instance.GetCrystalIcon();
                rewardQuantityLabel.text = "x" + GameSettings.completeAllTaskCrystalReward.ToString();
                break;

            default:
                rewardImage.sprite = LootDataUtility.Instance.GetCoinIcon();
                rewardQuantityLabel.text = "x" + GameSettings.normalTaskCoinReward.ToString();
                break;
        }

        // Claimed takes priority over progress: a claimed card shows only the complete panel,
        // whatever the counts are.
        if (DailyTaskManager.Instance.GetDailyTaskClaimStates()[taskIndex])
        {
            taskProgressPanel.SetActive(false);
            claimButtonRoot.SetActive(false);
            rightGroupPanel.SetActive(false);
            completePanelRoot.SetActive(true);
        }
        else
        {
            int progress = DailyTaskManager.Instance.GetDailyTaskProgress(taskIndex);
            int required = DailyTaskManager.Instance.GetDailyTaskRequirements()[taskIndex];

            // Progress equal to or above the requirement counts as done and shows the claim
            // button.
            if (progress < required)
            {
                taskProgressPanel.SetActive(true);
                claimButtonRoot.SetActive(false);
                completePanelRoot.SetActive(false);
                rightGroupPanel.SetActive(true);

                // Float division gives the bar fraction; for example, progress 2 of 5 gives a fill
                // of 0.4 and the label "2/5".
                taskProgressFill.fillAmount = (float)progress / required;
                taskProgressLabel.text = string.Format("{0}/{1}", progress, required);
            }
            else
            {
                taskProgressPanel.SetActive(false);
                claimButtonRoot.SetActive(true);
                completePanelRoot.SetActive(false);
                rightGroupPanel.SetActive(true);
            }
        }
    }

    public void ClaimReward()
    {
        AudioManager.Instance.Play("event:/UI/Confirm");

        // The complete-every-task entry is skipped here, so only ordinary tasks are reported as
        // completed actions.
        if (DailyTaskManager.Instance.taskList[taskIndex] != DailyTask.CompleteAll)
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnCompleteTask);
        }

        // The claim state is saved before the reward is granted, so the menu refresh at the end
        // reads this task as claimed.
        List<bool> dailyTaskClaimStates = DailyTaskManager.Instance.GetDailyTaskClaimStates();
        dailyTaskClaimStates[taskIndex] = true;
        DailyTaskManager.Instance.SaveDailyTaskClaimStates(dailyTaskClaimStates);

        //add reward
        Reward reward = new Reward();
        switch (DailyTaskManager.Instance.taskList[taskIndex])
        {
            case DailyTask.CompleteAll:
                reward.rewardType = RewardType.CRYSTAL;
                reward.quantity = GameSettings.completeAllTaskCrystalReward;
                break;

            default:
                reward.rewardType = RewardType.COIN;
                reward.quantity = GameSettings.normalTaskCoinReward;
                break;
        }

        // The single reward goes in as a one-item list at common rarity.
        RewardManager.Instance.InitializeAndSaveRewards(new List<Reward>() {reward}, Rarity.COMMON);

        //show reward menu
        RewardManager.Instance.ShowRewardMenu();

        //refresh daily task menu
        DailyTaskMenu.Instance.ShowDailyTaskMenu();
    }
}
