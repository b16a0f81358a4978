/*
 * Shows the starter pack button with a 48-hour countdown from the player's promo start time and
 * copies the label text to StarterPackManager each second. It hides the button once the window has
 * passed.
 */
using System;
using System.Collections;

using Google2u;

using UnityEngine;
using UnityEngine.UI;

public class StarterPackButtonHandler : MonoBehaviour
{
    TimeSpan timeSpan;
    public Text timerLabel;

    [SerializeField]
    private DateTime lastEvent = new DateTime();
    private WaitForSeconds delay = new WaitForSeconds(1f);
    private bool _isClaimable = true;

    public void Initialize()
    {
        gameObject.SetActive(true);
        StartCoroutine(TimerRoutine());
    }

    public void DisableAndHideButton()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    IEnumerator TimerRoutine()
    {
        // Waits one second before reading the promo start time.
        yield return delay;
        lastEvent = PlayerDataManager.Instance.GetPromoStartTime();
        while (true)
        {
            timeSpan = UnbiasedTime.Instance.Now() - lastEvent;
            if (timeSpan.TotalHours > 48)
            {
                _isClaimable = false;
            }
            else
            {
                _isClaimable = true;
            }
            if (_isClaimable)
            {
                // 172800 seconds is 48 hours, so the label counts down what is left of the window.
                // For example, at 47 hours elapsed it formats the remaining 3600 seconds.
                timerLabel.text = TimeTools.ConvertSecondsToStringFormat((172800) - timeSpan.TotalSeconds, "{0}:{1}:{2}", "00");
                StarterPackManager.Instance.SetTimer(timerLabel.text);
            }
            else
            {
                timerLabel.text = "-";
                StarterPackManager.Instance.SetTimer(timerLabel.text);
                DisableAndHideButton();
            }
            yield return delay;
        }
    }
}
