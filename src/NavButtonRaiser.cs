/*
 * Swaps a nav button between a raised look and a normal look based on player actions. On each
 * action that PlayerActionTracker broadcasts, a match with raiseAction scales the button to
 * raiseTarget and sets the highlight sprite. Any other action restores scale one and the normal
 * sprite, so only the latest action counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavButtonRaiser : MonoBehaviour {

	public PlayerAction raiseAction;
	public Vector3 raiseTarget;
	public Image image;
	public Sprite normalSprite;
	public Sprite highlightSprite;

	#region MonoBehaviour

	void OnEnable () {
		PlayerActionTracker.OnPlayerAction += HandleEvent;
	}

	void OnDisable () {
		PlayerActionTracker.OnPlayerAction -= HandleEvent;
	}

	void OnDestroy () {
		PlayerActionTracker.OnPlayerAction -= HandleEvent;
	}
	#endregion

	void HandleEvent (PlayerAction action, params string [] param )  {
		if (action == raiseAction) {
			DoRaise ();
		}else {
			Reset ();
		}
	}

	void DoRaise () {
		this.transform.localScale = raiseTarget;
		image.sprite = highlightSprite;
	}

	void Reset () {
		this.transform.localScale = Vector3.one;
		image.sprite = normalSprite;
	}

}
