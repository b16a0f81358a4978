/*
 * Shows one special-offer panel with a countdown whenever the game config changes and the player
 * qualifies, and hides all panels otherwise. RefreshSpecialOffer runs on each GameConfig update
 * while this component is enabled. Showing an offer restarts a once-a-second timer that hides the
 * offer three days after its configured start date.
 */
using System;
using System.Collections;

using Google2u;

using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferManager : MonoBehaviour
{
    public GameObject specialOfferGroup;
    public GameObject[] specialOffers;
    public Text timerLabel;
    private WaitForSeconds delay = new WaitForSeconds(1f);

    private void OnEnable()
    {
        GameConfig.OnGameConfigUpdate += RefreshSpecialOffer;
    }

    private void OnDisable()
    {
        GameConfig.OnGameConfigUpdate -= RefreshSpecialOffer;
    }

    private void OnDestroy()
    {
        GameConfig.OnGameConfigUpdate -= RefreshSpecialOffer;
    }

    private void RefreshSpecialOffer()
    {
        // An offer is shown only when progress is past the event threshold, an offer index is set
        // (non-zero) and the offer has not been bought.
        if (PlayerDataManager.Instance.GetPlayerProgress() > GameSettings.allowEventAtProgress && GameConfig.Instance.specialOffer != 0 && GameConfig.Instance.specialOfferPurchased == 0)
        {
            ShowSpecialOffer();
        }
        else
        {
            HideSpecialOffer();
        }
    }

    private void ShowSpecialOffer()
    {
        specialOfferGroup.SetActive(true);
        for (int i = 0; i < specialOffers.Length; i++)
        {
            if (specialOffers[i] != null)
            {
                specialOffers[i].SetActive(false);
            }
        }
        // specialOffer also serves as the index into specialOffers, so index 0 is never shown by
        // this path.
        specialOffers[GameConfig.Instance.specialOffer].SetActive(true);
        StopAllCoroutines();
        StartCoroutine(TimerRoutine());
    }

    private void HideSpecialOffer()
    {
        specialOfferGroup.SetActive(false);
        for (int i = 0; i < specialOffers.Length; i++)
        {
            if (specialOffers[i] != null)
            {
                specialOffers[i].SetActive(false);
            }
        }
        StopAllCoroutines();
    }

    IEnumerator TimerRoutine()
    {
        DateTime startDate = DateTime.Parse(GameConfig.Instance.specialOfferStartDate);
        DateTime endDate = startDate.Add(TimeSpan.FromDays(3));
        string timerString = UIDB.Instance.GetRow(UIDB.rowIds.SpecialOfferTime).GetStringDataByIndex(GameManager.language);

        while (true)
        {
            TimeSpan timeRemaining = endDate - UnbiasedTime.Instance.Now();
            timerLabel.text = string.Format(timerString, timeRemaining.Days, timeRemaining.Hours, timeRemaining.Minutes, timeRemaining.Seconds);
            yield return delay;
            // The check uses the value computed before the wait, so the offer hides one second
            // after the label first shows zero or less. HideSpecialOffer also stops this
            // coroutine.
            if (timeRemaining.TotalSeconds <= 0)
            {
                HideSpecialOffer();
            }
        }
    }

}
