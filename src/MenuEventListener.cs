/*
 * Shows or hides one menu object when MenuEventManager broadcasts a matching menu ID. It
 * subscribes to the manager's static events shortly after being enabled and unsubscribes when
 * disabled or destroyed. Every listener hears every ID and acts only when it equals its own
 * menuID, so each menu needs a distinct ID.
 */
using UnityEngine;

public class MenuEventListener : MonoBehaviour {

	[SerializeField]
	public Animator anim;

	public string menuID = string.Empty;
	public bool debugOnStart;

	[SerializeField]
	public CanvasGroup canvasGroup;

	#region MonoBehaviour

	void OnEnable () {

		//subscribe after a little time so that the singleton
		//menu manager will be available
		Invoke ("SubscribeToManager", 0.1f);
	}

	void OnDisable () {
		UnsubscribeToManager ();
	}

	void OnDestroy () {
		UnsubscribeToManager ();
	}

	void Start () {
		if (debugOnStart) {
			// Plays the show animation directly, without an event or any CanvasGroup change.
			Invoke ("ForceShowMenu", 0.5f);
		}
	}
	#endregion

	/// <summary>
	/// Retries every 0.1 seconds, with no limit, until Instance exists.
	/// </summary>
	void SubscribeToManager () {
		//if the manager has been initialized, subscribe to events
		if (MenuEventManager.Instance) {
			MenuEventManager.EventShowMenu += ShowMenu;
			MenuEventManager.EventHideMenu += HideMenu;
		} else {
			//wait another tick and try to subscribe
			Invoke ("SubscribeToManager", 0.1f);
		}
	}

	void UnsubscribeToManager () {
		MenuEventManager.EventShowMenu	-= ShowMenu;
		MenuEventManager.EventHideMenu -= HideMenu;
	}

	[ContextMenu("ForceShowMenu")]
	void ForceShowMenu () {
		anim.Play ("ShowMenu");
	}

	void ShowMenu (string ID) {
		if ( menuID == ID ) {
			// Without a CanvasGroup only the animation runs. With one, alpha 1 plus interactable
			// and blocksRaycasts also make the menu visible and able to take input.
			if (canvasGroup == null) {
				anim.Play ("ShowMenu");
			} else if (canvasGroup) {
				anim.Play ("ShowMenu");
				canvasGroup.alpha = 1;
				canvasGroup.interactable = true;
				canvasGroup.blocksRaycasts = true;
			}
		}
	}

	void HideMenu (string ID) {
		if (menuID == ID) {
			if (canvasGroup == null) {
				anim.Play ("HideMenu");
			} else if (canvasGroup) {
				anim.Play ("HideMenu");
				// Alpha 0 with interaction and raycasts off makes the menu invisible and lets
				// clicks pass through to whatever lies beneath.
				canvasGroup.alpha = 0;
				canvasGroup.interactable = false;
				canvasGroup.blocksRaycasts = false;
			}
		}
	}

}
