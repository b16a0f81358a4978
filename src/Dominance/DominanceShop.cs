/*
 * Runs the Endless-mode shop: it offers three distinct bonuses, takes coins for a purchase, shows
 * a feedback panel, and then hands the bonus to DominanceManager. Per-bonus purchase counts live
 * here and are read by BonusData.GetCost to price offers. On enable, the counts are seeded and a
 * new set of offers is rolled. Shop items call ReportSelectItem when chosen, and Purchase acts on
 * that selection. ActivateBonus then applies whatever Purchase last recorded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google2u;

namespace Dominance
{
	public class DominanceShop : MonoBehaviour
	{
		private static DominanceShop _instance;
		/// <summary>
		/// True between ShowDominanceShop and HideDominanceShop.
		/// </summary>
		private bool _isActive;

		[HeaderAttribute("Shop Data & Records")]
		[SerializeField]
		private BonusData bonusData;
		/// <summary>
		/// Each Bonus key is seeded with 0 on enable, so GetCost can read any bonus without a
		/// missing key.
		/// </summary>
		private Dictionary<Bonus, int> _bonusPurchased = new Dictionary<Bonus, int>();
		/// <summary>
		/// The bonus ActivateBonus applies if no purchase has been made yet.
		/// </summary>
		private Bonus lastPurchasedBonus = Bonus.ClearBlocks;
		public delegate void SelectItem(DominanceShopItem go);
		public static event SelectItem OnSelectItem;

		[HeaderAttribute("Shop Panel")]
		[SerializeField]
		private GameObject shopPanel;
		public Text shiftyCoinQuantityLabel;
		public Text infoLabel;
		[SerializeField]
		private DominanceShopItem[] items;
		private DominanceShopItem selectedItem;
		public Button purchaseButton;
		public Sprite[] bonusIcons;

		[HeaderAttribute("Feedback Panel")]
		[SerializeField]
		private GameObject feedbackPanel;
		[SerializeField]
		private Image feedbackBonusIcon;
		[SerializeField]
		private Text feedbackBonusEffectsLabel;
		[SerializeField]
		private Animator feedbackAnim;

		#region GETTERS
		public bool isActive { get { return _isActive; } }
		public Dictionary<Bonus, int> bonusPurchased { get { return _bonusPurchased; } }
		#endregion

		#region SINGLETON
		/// <summary>
		/// Gets the single instance that is present during the game
		/// </summary>
		public static DominanceShop Instance
		{
			get
			{
				return _instance;
			}
		}
		#endregion

		private void Awake()
		{
			//If an instance doesn't exist, make this the one
			if (_instance == null)
			{
				_instance = this;
			}
			//If an instance already exists, destroy itself
			if (_instance != this)
			{
				Destroy(gameObject);
			}
		}

		void OnEnable()
		{
			// Counts must be seeded first, because GenerateNewItems prices each offer through
			// bonusData.GetCost, which reads this dictionary.
			InitializeBonusPurchasedPool();
			GenerateNewItems();
		}

		private void InitializeBonusPurchasedPool()
		{
			// Keys that already exist keep their counts, so re-enabling the shop does not reset
			// purchases.
			string[] names = System.Enum.GetNames(typeof(Bonus));

			for (int i = 0; i < names.Length; i++)
			{
				Bonus bonus = (Bonus)System.Enum.Parse(typeof(Bonus), names[i]);
				if (!_bonusPurchased.ContainsKey(bonus))
				{
					_bonusPurchased.Add(bonus, 0);
				}
			}
		}

		#region SHOP VISIBILITY
		public void ShowDominanceShop()
		{
			_isActive = true;
			Targeter.Instance.DeactivateCursor();
			// Shows the balance over the cap, for example "40/100".
			shiftyCoinQuantityLabel.text = DominanceManager.Instance.shiftyCoins + "/" + DominanceManager.Instance.shiftyCoinCap;

			// Reset Label
            infoLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.ShiftyShopInfo).GetStringDataByIndex(GameManager.language);

			//deselect all and panel handling
			selectedItem = null;
			for (int i = 0; i < 3; i++)
			{
				items[i].DisableHighlights();
			}
			// Stays disabled until ReportSelectItem records a choice.
			purchaseButton.interactable = false;
			TogglePanel(Panel.Shop);

			//Force shift down
			MenuEventManager.Instance.ShowMenu("DominanceShop");
			// DominanceManager hides the new-items banner on this action.
			PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewDominationShop);
		}

		public void HideDominanceShop()
		{
			_isActive = false;
			MenuEventManager.Instance.HideMenu("DominanceShop");
		}

		#endregion

		#region SHOP MAIN PANEL METHODS

		public void ReportSelectItem(DominanceShopItem item)
		{
			selectedItem = item;
			purchaseButton.interactable = true;
			OnSelectItem(item);

			infoLabel.text = GetBonusDescription(item.bonusItem);
		}

		public void Purchase()
		{
			// Affordability is checked first, then targets. Neither failure path changes the coins
			// or the counts.
			if (DominanceManager.Instance.shiftyCoins >= selectedItem.itemCost)
			{
				// If item is an offense type, make sure enemy is present before allowing purchase. Stop if no enemies on the field.
				if (selectedItem.itemType == ItemType.Offensive && SpawnManager.Instance.enemyList.Count == 0)
				{
					AudioManager.Instance.Play("event:/UI/Error", 0f);
					GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), CombatDB.Instance.GetRow(CombatDB.rowIds.NoTarget).GetStringDataByIndex(GameManager.language), null, null, PopUpColor.PURPLE, ButtonOption.SINGLE, null));
				}
				else
				{
					// Perform purchase
					AudioManager.Instance.Play("event:/UI/Confirm", 0f);
					DominanceManager.Instance.UpdateShiftyCoins(-selectedItem.itemCost);
					// The higher count raises this bonus's GetCost the next time offers are
					// generated.
					bonusPurchased[selectedItem.bonusItem]++;
					selectedItem.Purchase();

					// Save for feedback
					lastPurchasedBonus = selectedItem.bonusItem;

					// Only the feedback is shown here; the effect waits for ActivateBonus.
					ShowFeedbackBonusEffect(lastPurchasedBonus);
				}
			}
			else
			{
				AudioManager.Instance.Play("event:/UI/Error", 0f);
				GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), "Not enough SHIFTY COINS!", null, null, PopUpColor.PURPLE, ButtonOption.SINGLE, null));
			}
		}

		#endregion

		#region FEEDBACK PANEL METHODS
		public void ShowFeedbackBonusEffect(Bonus b)
		{
			AudioManager.Instance.Play("event:/UI/EquipTech", 0f);
			feedbackBonusIcon.sprite = GetBonusIcon(b);
			feedbackBonusEffectsLabel.text = GetBonusDescription(b);
			TogglePanel(Panel.Feedback);
			// Plays the state on layer 1 from normalized time 0, so the animation restarts on
			// every purchase.
			feedbackAnim.Play("ShowFeedback", 1, 0f);
		}

		public void ActivateBonus()
		{
			// The coroutine runs on this shop component while DominanceManager supplies the
			// effect. The shop is hidden at once, while the effect plays out over the following
			// frames.
			StartCoroutine(DominanceManager.Instance.ExecuteBonusEffects(lastPurchasedBonus));
			HideDominanceShop();
		}
		#endregion

		private enum Panel
		{
			Shop, Feedback
		}
		/// <summary>
		/// Both panels are hidden first, so exactly one is visible afterwards.
		/// </summary>
		private void TogglePanel(Panel panel)
		{
			shopPanel.SetActive(false);
			feedbackPanel.SetActive(false);

			switch(panel)
			{
				case Panel.Shop:
					shopPanel.SetActive(true);
					break;

				case Panel.Feedback:
					feedbackPanel.SetActive(true);
					break;
			}
		}

		public Sprite GetBonusIcon(Bonus _bonus)
		{
			// The icon array must follow the Bonus enum's order.
			return bonusIcons[(int)_bonus];
		}

		public string GetBonusDescription(Bonus _bonus)
		{
			// Finds the text row with the same name as the bonus; Enum.Parse throws if no row id
			// has that name.
			DominanceItemDB.rowIds key = (DominanceItemDB.rowIds)System.Enum.Parse(typeof(DominanceItemDB.rowIds), _bonus.ToString());
			return DominanceItemDB.Instance.GetRow(key).GetStringDataByIndex(GameManager.language);
		}

		public void GenerateNewItems()
		{
			// The int overload of Random.Range excludes its maximum, so rolls fall between 0 and
			// the count minus 1. These are cast to Bonus on the assumption that the values run
			// from 0.
			int maxRange = System.Enum.GetNames(typeof(Bonus)).Length;
			int randomizedValue = -1;
			List<int> usedBonusList = new List<int>();

			for (int i = 0; i < 3; i++)
			{
				// Re-rolls until the value is unused, so the three offers differ; this needs at
				// least three bonuses.
				do
				{
					randomizedValue = UnityEngine.Random.Range(0, maxRange);
				}	while (usedBonusList.Contains(randomizedValue));

				// Make sure the Gem Cap bonus shows if player's coins are at their cap.
				if (DominanceManager.Instance && DominanceManager.Instance.shiftyCoins == DominanceManager.Instance.shiftyCoinCap)
				{
					// With coins at the cap, the first slot that comes through takes GemCap. Later
					// slots then skip it because it is already in the used list.
					if(!usedBonusList.Contains((int)Bonus.GemCap))
					{
						randomizedValue = (int)Bonus.GemCap;
					}
				}

				Bonus randomizedBonus = (Bonus)randomizedValue;
				items[i].InitializeItem(randomizedBonus, bonusData.GetCost(randomizedBonus));

				// Register used item
				usedBonusList.Add(randomizedValue);
			}
		}
	}
}
