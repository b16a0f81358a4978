/*
 * Configures and handles the level-up button on a hero card. It shows the gold cost of the next
 * level and decides whether the button can be pressed or should flash. On press it either explains
 * what is missing or hands the card to LevelUpRankUpManager for a level-up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Google2u;

public class LevelUpButton : ButtonBehaviour {
	private HeroCard heroCard;
	[SerializeField]
	private Text levelUpCostLabel;
	[SerializeField]
	private GameObject hexCoinIcon;
	[SerializeField]
	private LevelUpRankUpManager levelUpRankUpManager;
	[SerializeField]
	private GameObject flasher;
	private int costToLevel;

	public void SetupLevelUpButton(HeroCard _heroCard) {
		//prevents from running start more than once
		if (!button) { button = GetComponent<Button>(); }

		heroCard = _heroCard;

		flasher.SetActive(false);
		// The cost is for the level being reached, so a level 5 hero shows the cost of level 6.
		costToLevel = CharacterDataUtility.Instance.GetCostToLevel(heroCard.characterData.level + 1);
		levelUpCostLabel.text = costToLevel.ToString();

		// A level that is a multiple of 20 is the current rank's cap, so levelling waits for a
		// rank-up. The cost label and coin icon are hidden then, and also at max rank.
		if (heroCard.characterData.level % 20 == 0 || heroCard.characterData.GetRank() == heroCard.characterData.GetMaxRank()) {
			button.interactable = false;
			levelUpCostLabel.gameObject.SetActive(false);
			hexCoinIcon.SetActive(false);
		}
		else {
			if (SceneManager.GetActiveScene().name == "Menu" && heroCard.heroStatus != HeroStatus.MISSION) {
				if (CharacterDataManager.Instance.IsUnlocked(heroCard.characterData.name)) {
					button.interactable = true;
				}
				else {
					button.interactable = false;
				}

				//youre eligible to level up, flash the button
				if (heroCard.GetLevelProgressFillAmount() >= 1 && PlayerDataManager.Instance.GetPlayerGold() >= costToLevel) {
					flasher.SetActive(true);
				}
			}
			else {
				button.interactable = false;
			}

			levelUpCostLabel.gameObject.SetActive(true);
			hexCoinIcon.SetActive(true);
		}
	}

	public void OnButtonPress() {
		// Card progress is checked before gold, so a player short of both sees only the
		// missing-cards prompt.
		if (heroCard.GetLevelProgressFillAmount() < 1) {
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCards).GetStringDataByIndex(GameManager.language),
				heroCard.characterData.displayName,
				null,
				PopUpColor.VIOLET,
				ButtonOption.SINGLE,
				null));
		}
		else if (PlayerDataManager.Instance.GetPlayerGold() < costToLevel) {
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCoin).GetStringDataByIndex(GameManager.language),
				string.Empty,
				null,
				PopUpColor.VIOLET,
				ButtonOption.SINGLE,
				null));
		}
		else {
			levelUpRankUpManager.LevelUpRankUp(heroCard, false);
		}
	}
}
