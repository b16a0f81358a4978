/*
 * Turns player actions reported through PlayerActionTracker into daily task progress. It
 * subscribes one second after being enabled and unsubscribes when disabled. OnCompleteTask always
 * adds to slot 3. Every other handled action finds the slot holding its task in
 * DailyTaskManager.taskList and changes that counter, or does nothing if the task is not in the
 * current list.
 */
using UnityEngine;

public class DailyTaskObserver : MonoBehaviour
{
    void OnEnable()
    {
        // Subscribing is delayed by a second, and OnDisable cancels the pending call so an
        // observer disabled within that second never subscribes.
        Invoke("SubscribeToEvents", 1);
    }

    void OnDisable()
    {
        CancelInvoke();
        // Removing a handler that was never added has no effect on a C# event, so this also works
        // before the delayed subscribe has run.
        UnsubscribeToEvents();
    }

    void SubscribeToEvents()
    {
        PlayerActionTracker.OnPlayerAction += PlayerEvent;
    }

    void UnsubscribeToEvents()
    {
        PlayerActionTracker.OnPlayerAction -= PlayerEvent;
    }

    private void PlayerEvent(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            // Slot 3 always holds CompleteAll, so each completed task counts toward its
            // requirement of 3.
            case PlayerAction.OnCompleteTask:
                DailyTaskManager.Instance.SaveDailyTaskProgress(3, 1, Operation.Addition);
                break;
            case PlayerAction.OnViewCommunity:
                // Overwriting to 1 makes repeat visits change nothing, since the requirement is 1.
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.CheckCommunity))
                {
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.CheckCommunity), 1, Operation.Overwrite);
                }
                break;
            case PlayerAction.OnReportTotalDamage:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.GetTotalDamage))
                {
                    // param[0] carries the damage amount as text, and each report is added to the
                    // running total.
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.GetTotalDamage), int.Parse(param[0]), Operation.Addition);
                }

                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.GetTotalDamageInOneTurn))
                {
                    // check if this result is more than player's best turn damage

                    if (int.Parse(param[0]) > DailyTaskManager.Instance.GetDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.GetTotalDamageInOneTurn)))
                    {
                        // Keeps the best single-turn value: turns of 40, 70 and 55 leave the
                        // counter at 70.
                        DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.GetTotalDamageInOneTurn), int.Parse(param[0]), Operation.Overwrite);
                    }
                    
                }
                break;
            case PlayerAction.OnSuperUsed:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.UseSuper))
                {
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.UseSuper), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnViewVictoryPage:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.PlayLevel))
                {
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.PlayLevel), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnUseStamina:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.UseStamina))
                {
                    // The stamina amount arrives as text in param[0] and is added to the counter.
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.UseStamina), int.Parse(param[0]), Operation.Addition);
                }
                break;
            case PlayerAction.OnEnemyDestroyed:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.KillEnemies))
                {
                    // Each report counts one enemy, toward the requirement of 25.
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.KillEnemies), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnViewMissionResults:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.CompleteMission))
                {
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.CompleteMission), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnRewardedAds:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.WatchAd))
                {
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.WatchAd), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnBlockDestroyed:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.BreakBlocks))
                {
                    // Each report counts one block, toward the requirement of 100.
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.BreakBlocks), 1, Operation.Addition);
                }
                break;
            case PlayerAction.OnSpendCoin:
                if (DailyTaskManager.Instance.taskList.Contains(DailyTask.SpendCoin))
                {
                    // The coin amount arrives as text in param[0] and is added, toward the
                    // requirement of 1500.
                    DailyTaskManager.Instance.SaveDailyTaskProgress(DailyTaskManager.Instance.taskList.IndexOf(DailyTask.SpendCoin), int.Parse(param[0]), Operation.Addition);
                }
                break;
            default:
                break;
        }
    }
}
