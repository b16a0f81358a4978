using UnityEngine;
using Google2u;

/// <summary>
/// Specialized button that opens a KTPlay topic
/// </summary>
public class KTPlayTopicLoader : ButtonBehaviour
{
    /// <summary>
    /// Opens a KTPlay topic
    ///</summary>
    ///<param name="topicID"> Topic to load </param>
    public void LoadTopic(string topicID)
    {
        // Only switch to KTPlay if an internet connection exists
        if (Application.internetReachability != NetworkReachability.NotReachable && KTPlay.IsEnabled())
        {
            // Repurpose this PlayConfirmSFX sound to sound like a link being opened
            // This button will redirect the player to the KTPlay screen
            PlayConfirmSFX();
            string openDeepLink = "ktplay://" + "topic?topic_id=" + topicID;
            KTPlay.OpenDeepLink(openDeepLink);
        } else {
            // Player is requesting to load a topic without internet connection
            // Play error sound
            AudioManager.Instance.Play("event:/UI/Error", 0f);
            // Notify player that they cannot read topics without internet connection
            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
        PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoInternet).GetStringDataByIndex(GameManager.language), null, null, PopUpColor.RED, ButtonOption.SINGLE));
        }
    }
}
