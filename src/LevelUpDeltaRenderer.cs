/*
 * Shows a "+value" stat increase over a background image and hides both when there is nothing to
 * show. UpdateRender later applies fade colours only to a shown delta.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelUpDeltaRenderer : MonoBehaviour {
	public Image skrim;
	public Text valueText;

	private bool updateRenderEnabled;

	public void Initialize(float _value, HeroCard _heroCard) {
		// The float version shows only when the card's level progress is full or the Game scene is
		// active.
		if (_heroCard.GetLevelProgressFillAmount() == 1 || SceneManager.GetActiveScene().name == "Game") {
			string _val = string.Format("{0:0.00}", _value);
			// Whole numbers drop the decimals: 3 formats as 3.00 and prints +3, while 2.5 prints
			// +2.50.
			if (_val.EndsWith("00")) {
				valueText.text = string.Format("+{0}", _value);
			}
			else {
				valueText.text = string.Format("+{0:0.00}", _value);
			}

			if (_value != 0) {
				updateRenderEnabled = true;
			}
			else {
				updateRenderEnabled = false;
			}
		}
		else {
			updateRenderEnabled = false;
		}
		valueText.enabled = updateRenderEnabled;
		skrim.enabled = updateRenderEnabled;
	}

	public void Initialize(int _value) {
		valueText.text = string.Format("+{0}", _value);

		if (_value != 0) {
			updateRenderEnabled = true;
		}
		else {
			updateRenderEnabled = false;
		}
		valueText.enabled = updateRenderEnabled;
		skrim.enabled = updateRenderEnabled;
	}

	public void UpdateRender(Color textOpacity, Color skrimOpacity) {
		if (updateRenderEnabled) {
			valueText.color = textOpacity;
			skrim.color = skrimOpacity;
		}
	}
}
