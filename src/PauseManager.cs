/*
 * A singleton that pauses the game by setting Time.timeScale. Pause and Unpause also report the
 * change to PlayerActionTracker, while TogglePause does not.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    private static PauseManager _instance;

    public static PauseManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void TogglePause()
    {
        // Acts only when the scale is exactly 0 or 1, so a slowed scale such as 0.5 is left
        // unchanged.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = 1f;
        }
        else if (Time.timeScale == 1f)
        {
            Time.timeScale = 0f;
        }
    }

    public void Pause()
    {
        Time.timeScale = 0f;

        // Report to Player Action Tracker
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPauseGame);
    }

    public void Unpause()
    {
        Time.timeScale = 1f;

        // Report to Player Action Tracker
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUnPauseGame);
    }
}
