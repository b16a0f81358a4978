/*
 * Runs a time-limited starter pack offer. InitializeStarterPack stores that the promo began and
 * when it began, opens the menu, and builds the reward cards; the offer stays available for 48
 * hours from that start. Each enable re-checks availability after a short delay and then either
 * sets up the promo button or hides it. Purchase callbacks from the IAP button first match the
 * product id, then pass the product to purchase validation, whose callback grants the rewards,
 * ends the promo and returns to the hub.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class StarterPackManager : MonoBehaviour
{
	// REFERENCES
	public StarterPackButtonHandler starterPackButtonHandler;

	public StarterPackCard starterPackCardTemplate;

	public RectTransform contentRow0;

	public RectTransform contentRow1;

	[SerializeField]
	private Text timerLabel;

	// CACHE
	private static StarterPackManager _instance;

	public static StarterPackManager Instance
	{
		get 
		{
			return _instance;
		}
	}

	private bool hasInitialized;

	// UNITY BUILT-IN
	private void Awake()
	{
		// The first instance to wake becomes Instance; any later instance destroys its own
		// GameObject.
		if (_instance == null)
		{
			_instance = this;
		}

		if (_instance != this)
		{
			Destroy(gameObject);
		}
	}

	[ContextMenu("Force Initialize")]
	public void InitializeStarterPack()
	{
		// save promo began flow
		PlayerDataManager.Instance.SavePromoBegan(true);

		// Unbiased time is stored here and read again by isAvailable to measure the 48-hour
		// window.
		PlayerDataManager.Instance.SavePromoStartTime(UnbiasedTime.Instance.Now());

		// show starter pack menu
		MenuEventManager.Instance.ShowMenu("StarterPackMenu");

		SetupStarterPackUI();
	}
	
	private void OnEnable()
	{
		// SetupStarterPackUI is invoked by name after 0.2 seconds, so renaming that method breaks
		// this call.
		Invoke("SetupStarterPackUI", 0.2f);
	}

	private void SetupStarterPackUI()
	{
		if (isAvailable)
		{
			starterPackButtonHandler.Initialize();

			// initialize the contents
			if (!hasInitialized)
			{
				RectTransform contentRow = contentRow0;

				for (int i = 0 ; i < GameSettings.starterPackRewards.Count ; i++)
				{
					// Indexes 0 to 3 go to row 0 and index 4 onward go to row 1, so 6 rewards
					// split 4 and 2.
					if (i > 3)
					{
						contentRow = contentRow1;
					}

					GameObject newStarterPackCard = Instantiate(starterPackCardTemplate.gameObject, contentRow);
					newStarterPackCard.GetComponent<StarterPackCard>().RenderCard(GameSettings.starterPackRewards[i]);
				}

				LayoutRebuilder.ForceRebuildLayoutImmediate(contentRow0);
				LayoutRebuilder.ForceRebuildLayoutImmediate(contentRow1);

				hasInitialized = true;
			}
		}
		else
		{
			starterPackButtonHandler.DisableAndHideButton();
		}
	}

	public void SetTimer(string time)
	{
		timerLabel.text = time;
	}

	public IAPButton iapButton;

	// METHODS
	public void ShowBusyScreen()
	{
		BusyScreen.Instance.Show();
	}

	public void OnPurchaseStarterPackSuccess(UnityEngine.Purchasing.Product product)
	{
		// A purchase is validated only when the product id matches this button's id; anything else
		// is just logged.
		if (product.definition.id == iapButton.productId)
		{
			PurchaseValidator.Instance.ValidateProduct(product, iapButton.productId, OnValidateCallback);
		}
		else
		{
			Debug.Log(
				string.Format(
					"Product ID not matched on {0}. Product Definition: {1} - Button Product ID: {2}",
					name,
					product.definition.id,
					iapButton.productId
				)
			);	
		}
	}

	/// <summary>
	/// On failure the busy screen is hidden and a red single-button prompt shows the failure reason
	/// as text.
	/// </summary>
	public void OnPurchaseStarterPackFailed(UnityEngine.Purchasing.Product product, PurchaseFailureReason reason)
	{
		BusyScreen.Instance.Hide();

		GenericPromptManager.Instance.ShowGenericPromptMenu(
			new GenericPromptData(
				Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
				reason.ToString(),
				null,
				null,
				PopUpColor.RED,
				ButtonOption.SINGLE,
				null
			)
		);
	}

	private bool isAvailable
	{
		get
		{
			if (PlayerDataManager.Instance.GetPromoBegan())
			{
				// This is true only when more than 48 hours have not yet passed: 47.5 hours gives
				// true, exactly 48 gives true, and 48.1 gives false.
				if ((UnbiasedTime.Instance.Now() - PlayerDataManager.Instance.GetPromoStartTime()).TotalHours > 48)
				{
					return false;
				}
				else
				{
					return true;
				}
			}

			return false;
		}
	}

	private void OnValidateCallback(bool isValid)
	{
		if (isValid)
		{
			// Hide busy screen
			BusyScreen.Instance.Hide();

			// Stop the promotion
			PlayerDataManager.Instance.SavePromoBegan(false);

			// Reward the starter pack
			RewardManager.Instance.InitializeAndSaveRewards(GameSettings.starterPackRewards, Rarity.COMMON, true);
			RewardManager.Instance.ShowRewardMenu(true);

			// Kill the promo button anim
			starterPackButtonHandler.DisableAndHideButton();

			// go back to home
			MenuEventManager.Instance.HideMenu("StarterPackMenu");
			PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);

			// update stats
			AnalyticsManager.Instance.UpdateStatistics("PurchasedStarterPack", 1);
		}
	}
}
