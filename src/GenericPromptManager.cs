/*
 * Shows a single pop-up prompt and hands the player's answer back to the caller. A
 * GenericPromptData value is copied into the manager, and its text, image, background and buttons
 * are applied before the show animation plays. The stored callback is later invoked with true from
 * the yes button, and with false from the no button or a plain dismiss. Callers reach the manager
 * through the static Instance, which Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Describes one prompt. The two constructors differ in argument order and in how the image is
/// given, and each sets the other image field to null so the display step only uses the one
/// supplied.
/// </summary>
public struct GenericPromptData {
	public string title;
	public string body;
	public string value;
	public string promptSpriteName;
	public Sprite promptSprite;
	public PopUpColor popUpColor;
	public ButtonOption buttonOption;
	public PromptDelegate PromptCallback;

	public GenericPromptData (string _title, string _body, string _value = null, string _promptSpriteName = null, PopUpColor _popUpColor = PopUpColor.RED, ButtonOption _buttonOption = ButtonOption.SINGLE, PromptDelegate _PromptCallback = null) {
		title = _title;
		body = _body;
		value = _value;
		promptSpriteName = _promptSpriteName;
		promptSprite = null;
		popUpColor = _popUpColor;
		buttonOption = _buttonOption;
		PromptCallback = _PromptCallback;
	}

	public GenericPromptData (string _title, string _body, string _value, PopUpColor _popUpColor, Sprite _promptSprite, ButtonOption _buttonOption = ButtonOption.SINGLE, PromptDelegate _PromptCallback = null) {
		title = _title;
		body = _body;
		value = _value;
		promptSpriteName = null;
		promptSprite = _promptSprite;
		popUpColor = _popUpColor;
		buttonOption = _buttonOption;
		PromptCallback = _PromptCallback;
	}
}

public class GenericPromptManager : MonoBehaviour {
	private static GenericPromptManager _instance;

	[Header ("Prompt Components")]
	public Animator anim;
	public Text titleText;
	public Text bodyText;
	public Image promptImage;
	public GameObject[] backgrounds;
	public GameObject okButton;
	public GameObject yesButton;
	public GameObject noButton;

	[Header ("Test Data")]
	public GenericPromptData promptData;
	#region Properties
	public static GenericPromptManager Instance {
		get {
			return _instance;
		}
	}
	#endregion

	#region MonoBehaviour

	/// <summary>
	/// Keeps the first instance as the singleton and destroys the game object of any later one, so
	/// Instance is null until this Awake has run.
	/// </summary>
	void Awake () {
		if (_instance == null) {
			_instance = this;
		}

		if (_instance != this) {
			Destroy (this.gameObject);
		}

	}
	#endregion

	#region Generic Prompt
	[ContextMenu ("ShowMenu")]
	public void ShowGenericPromptMenu (GenericPromptData _promptData) {
		promptData = _promptData;
		titleText.text = promptData.title;
		bodyText.text = promptData.body;

		//if body has "{0}" in it, need to replace with value
		if (bodyText.text.Contains ("{0}")) {
			bodyText.text = string.Format (bodyText.text, promptData.value);
		}

		//if we have an image to show, show it, otherwise turn it off
		if (promptData.promptSpriteName != string.Empty && promptData.promptSpriteName != null) {
			string fileName = "GenericPromptImages/" + promptData.promptSpriteName;
			Debug.Log (fileName);
			promptImage.sprite = Resources.Load <Sprite> (fileName);
			promptImage.gameObject.SetActive (true);
		} else if (promptData.promptSprite != null) {
			promptImage.sprite = promptData.promptSprite;
			promptImage.gameObject.SetActive (true);
		} else {
			promptImage.gameObject.SetActive (false);
			promptImage.sprite = null;
		}

		//which background to use, turn off all of them
		for (int i = 0; i < backgrounds.Length; i++) {
			backgrounds[i].SetActive (false);
		}
		//turn on the one we want
		backgrounds[(int)_promptData.popUpColor].SetActive (true);

		//how many buttons to show
		ShowButton (promptData.buttonOption);
		anim.Play ("ShowMenu");

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewGenericPrompt);
	}

	/// <summary>
	/// Hides all three buttons first so no button carries over from the previous prompt. SINGLE
	/// shows OK, DOUBLE shows yes and no, and any other value leaves none visible.
	/// </summary>
	private void ShowButton (ButtonOption buttonOption) {
		okButton.SetActive (false);
		yesButton.SetActive (false);
		noButton.SetActive (false);

		switch (buttonOption) {
			case ButtonOption.SINGLE:
				okButton.SetActive (true);
				break;
			case ButtonOption.DOUBLE:
				yesButton.SetActive (true);
				noButton.SetActive (true);
				break;
		}
	}

	[ContextMenu ("HideMenu")]
	public void HideGenericPromptMenu () {
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDismissGenericPrompt);
		//trigger the delegate function
		if (promptData.PromptCallback != null) {
			promptData.PromptCallback (false);
		}
		//play the animation
		anim.Play ("HideMenu");
	}

	//this is to just close the menu without triggering the callback
	public void HideGenericPromptMenuWithoutCallback () {
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDismissGenericPrompt);
		//play the animation
		anim.Play ("HideMenu");
	}

	//yes button has been clicked
	public void RespondYes () {
		// The hide is played before the callback runs, so if the callback opens a new prompt, its
		// ShowMenu play comes after this HideMenu play.
		HideGenericPromptMenuWithoutCallback ();
		//trigger the delegate function
		if (promptData.PromptCallback != null) {
			promptData.PromptCallback (true);
		}
	}

	//no button has been clicked
	public void RespondNo () {
		HideGenericPromptMenuWithoutCallback ();
		//trigger the delegate function
		if (promptData.PromptCallback != null) {
			promptData.PromptCallback (false);
		}
	}
	#endregion
}
