/*
 * Serializable record of the daily tasks with per-task requirements, claim and notification flags,
 * plus the last task event and community view as strings.
 */
using System.Collections.Generic;

[System.Serializable]
public class DailyTaskData
{
    public List<DailyTask> dailyTaskList = new List<DailyTask>();
    public List<int> dailyTaskRequirements = new List<int>();
    public List<bool> dailyTaskClaimStates = new List<bool>();
    public List<bool> dailyTaskCompleteNotified = new List<bool>();
    public string lastDailyTaskEvent;
    public string lastViewedCommunity;
}
