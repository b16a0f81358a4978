/*
 * Runs hero level-ups and rank-ups. LevelUpRankUp works out the target level and its gold and card
 * costs. A level-up is applied at once when both are affordable, while a rank-up opens a dialog
 * listing the card, gold and four material requirements. TryRankUp, pressed from that dialog,
 * spends the materials and runs the shared LevelUp step, or shows a prompt naming the first unmet
 * requirement. LevelUp spends gold, saves the hero's next level and remaining cards, and refreshes
 * the hero panels half a second later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class LevelUpRankUpManager : MonoBehaviour {
	[Header("Main Managers")]
	public LevelUpRankUpFeedback feedback;
	public HeroStatsManager heroStatsManager;
	[Header("Rank Up Elements")]
	public Image cardIconRequirement;
	public Image cardIconFeedback;
	public List<Image> lootIcons;
	public Text cardQuantityLabel;
	public Text goldQuantityLabel;
	public List<Text> lootQuantityLabel;
	public Button rankUpButton;
	public GameObject managedButtonFlash;
	public Text currentCapLabel;
	public Text nextCapLabel;
	public GameObject[] lootPanels;

	public HeroCard activeHeroCard {
		get { return heroCard; }
	}

	//private reference variable of selectedhero is kept
	private HeroCard heroCard;
	/// <summary>
	/// Both lists are filled by ShowRankUpDialogMenu and read by TryRankUp and isRankUpPossible, so
	/// the dialog must be shown first. The owned quantities are a snapshot taken when the dialog
	/// opens.
	/// </summary>
	private List<LootData> rankUpLootList;
	private List<LootData> playerPossessionLootList;
	private int goldRequired;
	private int quantityRequired;

	//singleton settings
	private static LevelUpRankUpManager _instance;
	public static LevelUpRankUpManager Instance {
		get {
			return _instance;
		}
	}
	private void Awake() {
		if (_instance == null) {
			_instance = this;
		}
		else if (_instance == this) {
			Destroy(gameObject);
		}
	}
	//singleton settings

	//public methods
	public void LevelUpRankUp(HeroCard _heroCard, bool isRankUp) {
		// The card is kept for the dialog, TryRankUp and the delayed refresh that follow.
		heroCard = _heroCard;
		int _level = 1;

		//get leveling cost value
		if (!isRankUp) {
			_level = heroCard.characterData.level + 1;
		}
		else {
			// A rank-up targets the first level past the current rank's cap: rank 0 gives
			// (0+1)*20+1 = 21, and rank 1 gives 41.
			_level = ((heroCard.characterData.GetRank() + 1) * 20) + 1;
		}

		goldRequired = CharacterDataUtility.Instance.GetCostToLevel(_level);
		quantityRequired = CharacterDataUtility.Instance.GetCardQuantityToLevel(_level);

		if (isRankUp) {
			ShowRankUpDialogMenu();
		}
		else {
			// A plain level-up happens only when affordable; otherwise nothing is shown here.
			if (PlayerDataManager.Instance.GetPlayerGold() >= goldRequired && heroCard.characterData.quantity >= quantityRequired) {
				PlayLevelUpSequence();
			}
		}
	}

	public void ShowRankUpDialogMenu() {
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewHeroRankUpPage);
		//update the content of roll icons, numbers
		cardIconRequirement.sprite = heroCard.cardImage.sprite;
		cardIconFeedback.sprite = heroCard.cardImage.sprite;
		cardQuantityLabel.text = string.Format("{0}/{1}", heroCard.characterData.quantity.ToString(), quantityRequired.ToString());
		goldQuantityLabel.text = string.Format("{0}/{1}", PlayerDataManager.Instance.GetPlayerGold().ToString(), goldRequired.ToString());

		//get the rank up, loot list from entity
		rankUpLootList = heroCard.characterData.GetRankUpRequirements();
		playerPossessionLootList = new List<LootData>();

		//get the stats
		for (int i = 0; i < 4; i++) {
			LootData temp = new LootData { lootType = rankUpLootList[i].lootType, quantity = LootDataManager.Instance.GetLootQuantity(rankUpLootList[i].lootType) };
			playerPossessionLootList.Add(temp);
		}

		//assign the stats to the existing UI logic
		for (int i = 0; i < 4; i++) {
			lootIcons[i].sprite = LootDataUtility.Instance.GetIcon(rankUpLootList[i].lootType);

			//hide the quantity below 0
			if (rankUpLootList[i].quantity > 0) {
				lootQuantityLabel[i].text = string.Format("{0}/{1}", playerPossessionLootList[i].quantity, rankUpLootList[i].quantity.ToString());
				lootPanels[i].SetActive(true);
			}
			else {
				lootQuantityLabel[i].text = string.Empty;
				lootPanels[i].SetActive(false);
			}
		}

		int _currentRank = heroCard.characterData.GetRank();
		//assign rank up targets
		currentCapLabel.text = ((_currentRank + 1) * 20).ToString();
		nextCapLabel.text = ((_currentRank + 2) * 20).ToString();

		// The dialog's button flashes only when every requirement is already met.
		managedButtonFlash.SetActive(isRankUpPossible);
		MenuEventManager.Instance.ShowMenu("RankUpDialogMenu");
	}

	public void TryRankUp() {
		//do actualy rank up sequence
		if (isRankUpPossible) {
			for (int i = 0; i < 4; i++) {
				// Materials are spent here with negative amounts; gold and cards are spent
				// afterwards in LevelUp.
				LootDataManager.Instance.SaveNewLootData(rankUpLootList[i].lootType, -rankUpLootList[i].quantity);
			}

			MenuEventManager.Instance.HideMenu("RankUpDialogMenu");
			PlayRankUpSequence();
		}

		//show pop up menu denied because of level
		else if (heroCard.characterData.level < (heroCard.characterData.GetRank() + 1) * 20) {
			string _words = string.Format(PromptsDB.Instance.GetRow(PromptsDB.rowIds.LevelToRankUp).GetStringDataByIndex(GameManager.language), heroCard.characterData.displayName, (heroCard.characterData.GetRank() + 1) * 20);
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
				_words,
				null,
				PopUpColor.VIOLET,
				heroCard.cardImage.sprite,
				ButtonOption.SINGLE,
				null));
		}

		//show pop up menu denied because of gold
		else if (PlayerDataManager.Instance.GetPlayerGold() < goldRequired) {
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCoin).GetStringDataByIndex(GameManager.language),
				goldRequired.ToString(),
				"HexCoin",
				PopUpColor.VIOLET,
				ButtonOption.SINGLE,
				null));
		}

		//show pop up menu denied because of card count
		else if (heroCard.characterData.quantity < quantityRequired) {
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
				PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCards).GetStringDataByIndex(GameManager.language),
				heroCard.characterData.displayName,
				PopUpColor.VIOLET,
				heroCard.cardImage.sprite,
				ButtonOption.SINGLE,
				null));
		}

		//print missing material
		else {
			// Only the first material that falls short is reported, and then the method returns.
			for (int i = 0; i < 4; i++) {
				if (playerPossessionLootList[i].quantity < rankUpLootList[i].quantity) {
					GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
						PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
						PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoLoot).GetStringDataByIndex(GameManager.language),
						LootDataUtility.Instance.GetLootDisplayName(rankUpLootList[i].lootType),
						PopUpColor.VIOLET,
						LootDataUtility.Instance.GetIcon(rankUpLootList[i].lootType),
						ButtonOption.SINGLE,
						null));
					return;
				}
			}
		}
	}
	//public methods


	////private vars
	//is everything enough?
	private bool isRankUpPossible {
		get {
			//is level enough
			if (heroCard.characterData.level == (heroCard.characterData.GetRank() + 1) * 20) {
				//is cash is enough
				if (PlayerDataManager.Instance.GetPlayerGold() >= goldRequired) {
					//is card count enough
					if (heroCard.characterData.quantity >= quantityRequired) {
						for (int i = 0; i < 4; i++) {
							//are materials enough

							if (playerPossessionLootList[i].quantity < rankUpLootList[i].quantity) {
								return false;
							}
						}
						return true;
					}
				}
			}

			return false;
		}
	}
	////private methods

	//do effects
	private void PlayRankUpSequence() {
		feedback.PlayRankUpFeedback(heroCard);
		LevelUp();
	}

	private void PlayLevelUpSequence() {
		feedback.PlayLevelUpFeedback(heroCard);
		LevelUp();
	}

	//save the money, level on server
	private void LevelUp() {
		PlayerDataManager.Instance.SavePlayerGold(-goldRequired, false);

		//save the level up onto server
		string _name = heroCard.characterData.name;
		// A rank-up needs the level to equal the cap, so level + 1 here equals the target from
		// LevelUpRankUp, and both paths raise the level by one. For example, a hero at level 20
		// with 10 cards, needing 4 for level 21, is saved at level 21 with 6 cards.
		int _level = heroCard.characterData.level + 1;
		int _quantity = heroCard.characterData.quantity - CharacterDataUtility.Instance.GetCardQuantityToLevel(_level);
		Entity _entity = new Entity { name = _name, level = _level, quantity = _quantity, unlocked = true };

		CharacterDataManager.Instance.SaveEntityData(_entity);

		Invoke("RefreshCharacterData", 0.5f);
	}

	/// <summary>
	/// Redraws the team and collection panels for changed entries only, reopens the stats view on
	/// the Profile tab, and refreshes the tech panel.
	/// </summary>
	private void RefreshCharacterData() {
		HeroPanelManager.Instance.RefreshTeam(RefreshMode.DIFFERENCE_ONLY);
		HeroPanelManager.Instance.RefreshCollection(RefreshMode.DIFFERENCE_ONLY);
		heroStatsManager.RenderInfo(heroCard, HeroStatTab.Profile);
		TechPanelManager.Instance.RefreshTechPanelManager();
	}
}
