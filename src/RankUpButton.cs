/*
 * Sets up the rank-up button on a hero card and, when pressed, asks LevelUpRankUpManager to open
 * the rank-up dialog for that card.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RankUpButton : ButtonBehaviour {
	private HeroCard heroCard;
	[SerializeField]
	private GameObject flasher;
	[SerializeField]
	private LevelUpRankUpManager levelUpRankUpManager;

	public void SetupRankUpButton(HeroCard _heroCard) {
		//prevents from running start more than once
		if (!button) { button = GetComponent<Button>(); }

		heroCard = _heroCard;

		//the first time we load, force it off, then later render it on
		flasher.SetActive(false);

		if (SceneManager.GetActiveScene().name == "Menu" && heroCard.heroStatus != HeroStatus.MISSION) {
			if (CharacterDataManager.Instance.IsUnlocked(heroCard.characterData.name)) {
				button.interactable = true;
			}
			else {
				button.interactable = false;
			}
		}
		else {
			button.interactable = false;
		}

		// Max rank disables the button whatever the scene check decided. Otherwise the button
		// flashes when the level sits on a multiple of 20 and the button is usable.
		if (heroCard.characterData.isMaxedRank) {
			button.interactable = false;
		}
		else if (heroCard.characterData.level % 20 == 0 && button.interactable) {
			flasher.SetActive(true);
		}
	}

	public void OnButtonPress() {
		levelUpRankUpManager.LevelUpRankUp(heroCard, true);
	}
}
