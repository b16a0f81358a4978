/*
 * Shows the daily task menu by filling four task cards by slot and setting the localized refresh
 * text. While the menu is open, it updates a countdown each second from DailyTaskManager's elapsed
 * time. Closing the menu stops every coroutine on this component, which ends the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskMenu : MonoBehaviour
{
    #region Singleton

    private static DailyTaskMenu _instance;

    public static DailyTaskMenu Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    #endregion

    [SerializeField] private List<DailyTaskCard> taskCards;
    [SerializeField] private Text refreshDescriptionLabel;
    [SerializeField] private Text refreshLabel;

    public void ShowDailyTaskMenu()
    {
        // Needs at least four cards, since card i shows slot i of the manager's lists.
        for (int i = 0; i < 4; i++)
        {
            taskCards[i].InitializeCard(i);
        }

        refreshDescriptionLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TaskRefresh).GetStringDataByIndex(GameManager.language);

        StartCoroutine(TimerRoutine());

        MenuEventManager.Instance.ShowMenu("DailyTaskMenu");
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewDailyTasksMenu);
    }

    public void CloseDailyTaskMenu()
    {
        StopAllCoroutines();

        AudioManager.Instance.Play("event:/UI/Back", 0);
        MenuEventManager.Instance.HideMenu("DailyTaskMenu");
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
    }

    WaitForSeconds delay = new WaitForSeconds(1);

    IEnumerator TimerRoutine()
    {
        while (true)
        {
            // Shows the seconds left until 24 hours have elapsed. For example, 20 hours elapsed
            // gives 86400 − 72000 = 14400 seconds.
            refreshLabel.text = TimeTools.ConvertSecondsToStringFormat((86400 - DailyTaskManager.Instance.timeSpan.TotalSeconds), "{0}:{1}:{2}", "00");

            yield return delay;
        }
    }
}
