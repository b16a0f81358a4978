/*
 * Coordinates menus by ID: it raises static show and hide events that every MenuEventListener
 * hears, and keeps menuStack, the IDs of menus opened with ShowMenuAndStack. The stack is replayed
 * as show events 0.2 seconds after this component is enabled and 0.1 seconds after the scene with
 * build index 1 loads, so stacked menus reappear then.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuEventManager : MonoBehaviour {

	private static MenuEventManager _instance;

	public List <string> menuStack = new List<string> ();
	public List <string> backButtonStack = new List<string> ();

	#region Properties

	public static MenuEventManager Instance {
		get {
			return _instance;
		}
	}
	#endregion

	#region MonoBehaviour
	void Awake () {
		if (_instance == null) {
			_instance = this;
		}

		if (_instance != this) {
			Destroy (this.gameObject);
		}

		UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnEnable () {
		Invoke ("ShowAllMenusInStack", 0.2f);
	}
	#endregion

	//show a menu
	public delegate void DelShowMenu (string menuID);
	public static event DelShowMenu EventShowMenu;
	//hide a menu
	public delegate void DelHideMenu (string menuID);
	public static event DelHideMenu EventHideMenu;

	public void ShowMenu (string menuID) {
		EventShowMenu?.Invoke (menuID);
	}

	public void ShowMenuAndStack (string menuID) {
		EventShowMenu?.Invoke (menuID);
		menuStack.Add (menuID);
	}

	public void HideMenu (string menuID) {
		if (EventHideMenu != null) {
			EventHideMenu (menuID);
		}
		// List.Remove drops only the first match, so an ID stacked twice stays in the list once;
		// nothing happens if the ID is absent.
		menuStack.Remove (menuID);
	}

	public void HideAllMenusInStack (string exception) {

		for (int i = 0; i < menuStack.Count; i++) {
			// The exception is matched as a substring, so one string can spare several menus:
			// "Shop|Map" keeps both Shop and Map. HideMenu removes the entry, and i-- keeps the
			// index on the element that slid into its place.
			if ( ! exception.Contains (menuStack[i])) {
				Debug.Log ("Hiding " + menuStack [i]);
				HideMenu (menuStack[i]);
				i--;
			}
		}
	}

	public void ShowAllMenusInStack () {
		for (int i = 0; i < menuStack.Count; i++) {
			if (EventShowMenu != null) {
				EventShowMenu (menuStack [i]);
			}
		}
	}

	public void ClearMenuStack () {
		// No hide events are raised, so menus already shown stay on screen; only the record of
		// them is dropped.
		menuStack = new List <string> ();
	}

	public void AddToMenuStack (string menuStackString) {
		menuStack.Add (menuStackString);
	}

	public void RemoveFromMenuStack (string menuStackString) {
		menuStack.Remove (menuStackString);
	}

	public void HideCurrentMenu () {
		// Reads the last stacked ID and only raises the hide event. The ID stays in menuStack, and
		// an empty stack makes the index throw.
		EventHideMenu?.Invoke (menuStack [menuStack.Count - 1]);
	}

	void OnSceneLoaded (UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode loadSceneMode ) {
		if(scene.buildIndex == 1 ) {
			Invoke ("ShowAllMenusInStack", 0.1f);
		}
	}
}
