/*
 * Starting from the title first shows the player level-up screen when one is pending, then stacks
 * the main hub and navigation menus and hides the title.
 */
using UnityEngine;

public class TitleStartButton : ButtonBehaviour
{
	// METHODS
	public void StartGame()
	{
		if (LevelUpManager.Instance.canPlayerLevelUp)
		{
			LevelUpManager.Instance.ShowPlayerLevelUp();
		}

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
		
		MenuEventManager.Instance.ShowMenuAndStack("MainHubMenu");
		MenuEventManager.Instance.ShowMenuAndStack("NavigationMenu");
		MenuEventManager.Instance.HideMenu("TitleMenu");
	}
}
