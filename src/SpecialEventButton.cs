/*
 * Drives the main-menu button for the special event. InitializeButton dresses it from
 * SpecialEventManager's data and state: the featured loot icon, then either the event name or a
 * localized update or ended notice. Pressing it calls ShowSpecialEventMenu. For outdated events,
 * that shows a prompt to update the app. Otherwise it fetches event content and, in
 * OnContentRetrieved, opens the event menu, shop or leaderboard according to event type and state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;
using Google2u;


public class SpecialEventButton : ButtonBehaviour
{
	public Image lootIcon;
	public Text eventName;
	public Image eventBanner;
	public Sprite eventActiveSprite;
	public Sprite eventEndSprite;
	public Sprite eventUpdateSprite;

	public SpriteAtlas lootAtlas;

	public void InitializeButton()
	{
		// If the event contains a featured Loot, display that in this button
		if(SpecialEventManager.Instance.eventData.eventLoot != Loot.None)
		{
			// Loot sprites are looked up in the atlas by the loot's enum name; Loot.None hides the
			// icon and clears its sprite.
			lootIcon.sprite = lootAtlas.GetSprite(SpecialEventManager.Instance.eventData.eventLoot.ToString());
			lootIcon.enabled = true;
		}
		else
		{
			lootIcon.sprite = null;
			lootIcon.enabled = false;
		}

		switch(SpecialEventManager.Instance.state)
		{
			case SpecialEventStatus.Active:
				eventName.text = SpecialEventManager.Instance.eventData.eventName.ToUpper();
				eventBanner.sprite = eventActiveSprite;	
                break;

            // Outdated and PostGame share the update banner and differ only in their localized
            // text.
            case SpecialEventStatus.Outdated:
                eventName.text = UIDB.Instance.GetRow(UIDB.rowIds.UpdateNow).GetStringDataByIndex(GameManager.language);
                eventBanner.sprite = eventUpdateSprite;
                break;
            case SpecialEventStatus.PostGame:
                eventName.text = UIDB.Instance.GetRow(UIDB.rowIds.EventEnded).GetStringDataByIndex(GameManager.language);
                eventBanner.sprite = eventUpdateSprite;
                break;

            // Inactive leaves the text and banner untouched and logs an error;
            // SpecialEventAccessManager hides the button in that state.
            case SpecialEventStatus.Inactive:
                Debug.LogError("This shouldn't show");
                break;
          
		}

    }

    public void ShowSpecialEventMenu()
    {
        if(SpecialEventManager.Instance.state == SpecialEventStatus.Outdated)
        {
            Debug.LogWarning("Event not available. This shouldn't even show");
            ShowErrorPrompt();
        }
        else
        {
            // The busy screen covers the wait; OnContentRetrieved hides it on failure and in the
            // loot-farming branch.
            BusyScreen.Instance.Show();
            SpecialEventManager.Instance.GetAllEventContent(OnContentRetrieved);
        }
    }

    void OnContentRetrieved(bool isSuccessful)
    {
        if(isSuccessful)
        {
            switch(SpecialEventManager.Instance.eventData.eventType)
            {
                case SpecialEventType.LootFarming:
                    BusyScreen.Instance.Hide();

                    // Active opens the event menu and PostGame opens the shop; any other state
                    // shows nothing.
                    if(SpecialEventManager.Instance.state == SpecialEventStatus.Active)
                    {
                        SpecialEventMenuManager.Instance.InitializeMenu();
                    }
                    else if(SpecialEventManager.Instance.state == SpecialEventStatus.PostGame)
                    {
                        MenuEventManager.Instance.ShowMenu("EventShopMenu");
                    }
                    break;

                case SpecialEventType.CompetitiveLeaderboard:
                    LeaderboardManager.Instance.StartRequestLeaderboard();
                    break;

                default:
                    Debug.Log("<color=yellow>UNDEFINED CASE</color>");
                    break;
            }   
        }
        else
        {
            // On failure, the busy screen is removed and the hub view is reported.
            BusyScreen.Instance.Hide();
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
        }
    }


    void ShowErrorPrompt()
    {
        AudioManager.Instance.Play("event:/UI/Error");


        string promptMessage = PromptsDB.Instance.GetRow(PromptsDB.rowIds.UpdateApp).GetStringDataByIndex(GameManager.language);
        // The localized text stores literal backslash-n sequences, which become real line breaks.
        promptMessage = promptMessage.Replace("\\n", System.Environment.NewLine);

        GenericPromptData genericPromptData = new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                                                                promptMessage,
                                                                null, null, PopUpColor.TEAL, ButtonOption.DOUBLE, PromptCallback);

        GenericPromptManager.Instance.ShowGenericPromptMenu(genericPromptData);
    }

    /// <summary>
    /// Reports the hub view for either answer and opens the store page only when the player
    /// confirms.
    /// </summary>
    void PromptCallback(bool result)
    {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);

        if(result)
        {
            Application.OpenURL(GameSettings.googleStorePage);
        }
    }
}
