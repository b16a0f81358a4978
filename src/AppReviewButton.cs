using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Google2u;

/// <summary>
/// Handles the request from the game for the player to provide a positive review of the game
/// </summary>
public class AppReviewButton : ButtonBehaviour {

    /// <summary>
    /// Decides on whether there is an internet connection. Redirects to default app review prompt if there's internet.
    /// Otherwise, shows a notification to the player that they must have an internet connection to rate the game.
    /// </summary>
    public void RequestReview() {

        // Only send the prompt if the player has internet connection
        if(Application.internetReachability != NetworkReachability.NotReachable) {
            AppReviewer.RequestReview();
        } else {
            // Player is requesting to review the game without internet connection
            // Notify player that they cannot rate the game without internet connection
            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
        PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoInternet).GetStringDataByIndex(GameManager.language), null,null, PopUpColor.VIOLET, ButtonOption.SINGLE));
        }
    }
}
