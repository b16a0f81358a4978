/*
 * Forwards each call unchanged to the MenuEventManager singleton, so a UI button can show, stack
 * or hide menus by ID string; the manager must already exist when a call arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButton : ButtonBehaviour {

	public void ShowMenu (string menuID) {
		MenuEventManager.Instance.ShowMenu (menuID); 
	}

	public void ShowMenuAndStack (string menuID) {
		MenuEventManager.Instance.ShowMenuAndStack (menuID); 
	}

	public void HideMenu (string menuID) {
		MenuEventManager.Instance.HideMenu (menuID); 
	}

	public void HideAllMenusInStack (string exception) {
		MenuEventManager.Instance.HideAllMenusInStack (exception); 
	}

	public void HideCurrentMenu () {
		MenuEventManager.Instance.HideCurrentMenu (); 
	}
}
