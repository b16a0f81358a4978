/*
 * Shows a "new task" badge while a saved flag is 1; pressing the button clears the flag, hides the
 * badge and opens the daily task menu.
 */
using UnityEngine;

public class DailyTaskButton : ButtonBehaviour
{
    [SerializeField]
    private GameObject newTaskPanel;

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so the badge stays hidden.
        if (PlayerPrefs.GetInt("NewDailyTaskLabel") == 1)
        {
            newTaskPanel.SetActive(true);
        }
        else
        {
            newTaskPanel.SetActive(false);
        }
    }

    public void ShowDailyTaskMenu()
    {

        PlayerPrefs.SetInt("NewDailyTaskLabel", 0);
        newTaskPanel.SetActive(false);

        PlayConfirmSFX();

        DailyTaskMenu.Instance.ShowDailyTaskMenu();
    }
}
