/*
 * Shows or hides a CanvasGroup by setting its alpha to 1 or 0 when PlayerActionTracker reports an
 * action listed in showOnEvents or hideOnEvents.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasGroupController : MonoBehaviour 
{
    [SerializeField]
    private CanvasGroup canvasGroup;
    public PlayerAction[] showOnEvents;
    public PlayerAction[] hideOnEvents;

    private void OnEnable()
	{
		PlayerActionTracker.OnPlayerAction += HandleEvents;
	}

	private void OnDisable()
	{
		PlayerActionTracker.OnPlayerAction -= HandleEvents;
	}

	private void OnDestroy()
	{
		PlayerActionTracker.OnPlayerAction -= HandleEvents;
	}

	private void HandleEvents(PlayerAction action, params string[] param)
	{
		// The show list is checked first, so an action listed in both lists shows the group.
		for (int i = 0; i < showOnEvents.Length; i++)
		{
			if(showOnEvents[i] == action)
			{
				ShowGroup();
				return;
			}
		}
		for (int i = 0; i < hideOnEvents.Length; i++)
		{
			if(hideOnEvents[i] == action)
			{
				HideGroup();
				return;
			}
		}
	}
	
	private void ShowGroup()
	{
		// Only alpha changes; interactable and raycast settings are left as they are.
		canvasGroup.alpha = 1;
	}

	private void HideGroup()
	{
		canvasGroup.alpha = 0;
	}
}
