/*
 * Gates a store-rating prompt on network reachability: both isReviewable and RequestReview read
 * Application.internetReachability, and RequestReview hands AndroidCallback to the prompt so the
 * player's answer decides whether the store page opens.
 */
using UnityEngine;

public class AppReviewer
{
    static PromptDelegate lp;

    public static bool isReviewable
    {
        get
        {
            // Any state other than NotReachable counts as reviewable, whether carrier data or a
            // local network.
            if(Application.internetReachability != NetworkReachability.NotReachable)
                return true;
            else
                return false;
        }
    }

    public static void RequestReview()
    {
        // Returning here means no prompt is shown offline, so AndroidCallback is never registered.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.LogWarning("No network. Review request cancelled");
            return;
        }

        Debug.Log("Requesting Review");
        Debug.Log("Requesting Android store review");
        GenericPromptManager.Instance.ShowGenericPromptMenu(
            new GenericPromptData(
                Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.RateUs).GetStringDataByIndex(GameManager.language),
                Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.RateUsDescription).GetStringDataByIndex(GameManager.language),
                null,
                null,
                PopUpColor.VIOLET,
                ButtonOption.DOUBLE,
                AndroidCallback));
    }

    /// <summary>
    /// Receives the player's button choice from the prompt; false does nothing.
    /// </summary>
    public static void AndroidCallback(bool result)
    {
        if (result == true)
            Application.OpenURL(GameSettings.googleStorePage);
    }
}
