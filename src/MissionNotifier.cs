/*
 * Shows or hides a mission badge and button notice by polling for finished missions. Enabling the
 * component, any focus change, and the OnViewMissionResultsMenu action each restart one coroutine.
 * That coroutine waits 1 second and then checks every 30 seconds for as long as it runs. The
 * action subscription is added on enable and removed on both disable and destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Google2u;

public class MissionNotifier : MonoBehaviour
{

    public GameObject notification;
    public ButtonBehaviour missionButton;

    private bool hasNotification;
    /// <summary>
    /// Both waits are created once and reused on every pass instead of being allocated each loop.
    /// </summary>
    private WaitForSeconds delay = new WaitForSeconds(1f);
    private WaitForSeconds interval = new WaitForSeconds(30f);

    private void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += OnPlayerAction;
        ScheduleMissionCheck();
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= OnPlayerAction;
    }

    private void OnDestroy()
    {
        PlayerActionTracker.OnPlayerAction -= OnPlayerAction;
    }

    private void OnPlayerAction(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnViewMissionResultsMenu:
                //every time the player views the mission menu, check for missions
                ScheduleMissionCheck();
                break;
        }
    }

    /// <summary>
    /// Runs when focus is gained and when it is lost; either way the check is restarted.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        ScheduleMissionCheck();
    }

    private void ScheduleMissionCheck()
    {
        // Stopping first keeps only one polling loop alive, and restarting resets the 1 second
        // delay.
        StopAllCoroutines();
        StartCoroutine(CheckMission());
    }

    private IEnumerator CheckMission()
    {
        yield return delay;
        while (true)
        {
            // If either manager is missing, this pass is skipped but the loop keeps going.
            if (MissionManager.Instance && PartyDataManager.Instance)
            {
                // The badge is shown if any active mission is done, with NotifyPlayer called once
                // per finished mission. It is hidden only when none are done.
                hasNotification = false;
                for (int i = 0; i < PartyDataManager.Instance.GetActivePartyData().activeMissionsList.Count; i++)
                {
                    if (MissionManager.Instance.isMissionCompleted(PartyDataManager.Instance.GetActivePartyData().activeMissionsList[i].id))
                    {
                        NotifyPlayer();
                        hasNotification = true;
                    }
                }

                if (!hasNotification)
                {
                    DisableNotification();
                }
            }

            //Run again after 30 secs
            yield return interval;
        }
    }

    private void NotifyPlayer()
    {
        notification.SetActive(true);
        missionButton.EnableNotice();
    }

    private void DisableNotification()
    {
        notification.SetActive(false);
        missionButton.DisableNotice();
    }
}
