/*
 * Shows details for one tech block and handles its upgrade and its selection.
 * InitializeTechInspector copies the block's level, tier, type, labels and icon, shows costs and a
 * blinking power delta when the block's level-up arrow is on, then opens the menu. Loot and gold
 * updates re-run it after a short delay while the canvas is active. UpgradeRoutine spends the
 * costs, levels the tech, refreshes the tech panel, then re-initializes from the same block a
 * frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TechInspectorManager : MonoBehaviour
{
	// REFERENCES
	public Text techNameLabel;

	public GameObject canvas;

	public Text techLevelLabel;

	public Image techImage;

	public Text powerLabel;

	public Text valueLabel;

	public LevelUpDeltaRenderer levelUpDeltaRenderer;

	public Text description;

	public GameObject requirementGroup;

	public TechRequirementRenderer hexcoinRequirementRenderer;

	public TechRequirementRenderer loot0RequirementRenderer;

	public TechRequirementRenderer loot1RequirementRenderer;

	public Button upgradeButton;

	public Tweener upgradeBounce;

	public Tweener upgradeFlash;

	public Button selectButton;

	public Text selectButtonLabel;

	public Color levelUpDeltaLabelColor;

	public Color levelUpDeltaSkrimColor;

	[Header("Max Level Feedback")]

	public Image[] maxedLevelTechImages;

	// CACHE
	private static TechInspectorManager _instance;

	public static TechInspectorManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private TechBlock techBlock;

	private int techLevel;

	private int techTierIndex;

	private TechType techType;

	// UNITY BUILT-IN
	private void Awake()
	{
		// The first instance to wake registers itself as the static Instance.
		if (_instance == null)
		{
			_instance = this;
		}
		else if (_instance == this)
		{
			Destroy(gameObject);
		}
	}

	private void OnEnable()
	{
		// The subscription exists only while enabled, so loot and gold changes refresh the
		// inspector only then.
		PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
	}

	private void OnDisable()
	{
		PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
	}
	
	/// <summary>
	/// This reads labels, icon and markers straight from the block, so the block must already be
	/// initialized for its current level.
	/// </summary>
	public void InitializeTechInspector(TechBlock _techBlock)
	{
		techBlock = _techBlock;
		techLevel = techBlock.currentLevel;
		techTierIndex = techBlock.tierIndex;
		techType = techBlock.techType;

		techNameLabel.text = TechDataManager.Instance.GetDisplayName(techTierIndex, techType).ToUpper();
		techLevelLabel.text = string.Format("LV {0}", techLevel);

		techImage.sprite = techBlock.icon.sprite;

		powerLabel.text = techBlock.powerLabel.text;
		valueLabel.text = techBlock.powerValueLabel.text;

		// An active selected marker on the block means this tech is already equipped, so the
		// select button is disabled.
		if (techBlock.selected.activeSelf)
		{
			selectButton.interactable = false;
			selectButtonLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Selected).GetStringDataByIndex(GameManager.language).ToUpper();
		}
		else
		{
			selectButton.interactable = true;
			selectButtonLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Select).GetStringDataByIndex(GameManager.language).ToUpper();
		}

		// The arrow is on only when the block can level up. The delta is next-level power minus
		// current power, so 120 minus 100 shows 20, and the blink coroutine starts.
		if (techBlock.levelUpArrow.activeSelf)
		{
			int _nextLevelRawPower = TechDataManager.Instance.GetRawPowerValue(techBlock.tierIndex, techBlock.techType, techBlock.currentLevel + 1);
			int _currentLevelRawPower = TechDataManager.Instance.GetRawPowerValue(techBlock.tierIndex, techBlock.techType, techBlock.currentLevel);
			int _difference = _nextLevelRawPower - _currentLevelRawPower;

			levelUpDeltaRenderer.Initialize(_difference);
			levelUpDeltaRenderer.gameObject.SetActive(true);

			StartCoroutine(OscillateLevelUpDeltaVisibility());
		}
		else
		{
			levelUpDeltaRenderer.gameObject.SetActive(false);
		}

		description.text = TechDataManager.Instance.GetTechDescription(techType, techTierIndex);

		// Below level 20 the requirement renderers show costs for techLevel + 1; at 20 the whole
		// group is hidden.
		if (techLevel < 20)
		{
			requirementGroup.SetActive(true);

			hexcoinRequirementRenderer.InitializeRenderer(TechRequirementType.HEXCOIN, techTierIndex, techType, techLevel, 0);
			loot0RequirementRenderer.InitializeRenderer(TechRequirementType.LOOT, techTierIndex, techType, techLevel, 0);
			loot1RequirementRenderer.InitializeRenderer(TechRequirementType.LOOT, techTierIndex, techType, techLevel, 1);
		}
		else
		{
			requirementGroup.SetActive(false);
		}

		upgradeButton.interactable = techBlock.canLevelUp;

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewTechDetailsPage);

		MenuEventManager.Instance.ShowMenu("TechInspectorMenu");
	}

	public void RefreshTechInspector()
	{
		if (canvas.activeSelf)
		{
			// LateRefresh is invoked by name after 0.1 seconds, so renaming that method breaks
			// this call.
			Invoke("LateRefresh", 0.1f);
		}
	}

	public void LateRefresh()
	{
		InitializeTechInspector(techBlock);
	}
	
	/// <summary>
	/// Alpha follows sin(unscaledTime × 4), which repeats about every 1.57 seconds and ignores time
	/// scale. The loop runs until StopAllCoroutines is called in UpgradeTech or
	/// HideTechInspectorManager.
	/// </summary>
	private IEnumerator OscillateLevelUpDeltaVisibility()
	{
		while (true)
		{
			levelUpDeltaLabelColor.a = Mathf.Sin(Time.unscaledTime * 4);
			levelUpDeltaSkrimColor.a = levelUpDeltaLabelColor.a;
			
			levelUpDeltaRenderer.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

			yield return null;
		}
	}

	// PLAYER ACTIONS
	public void HandlePlayerAction(PlayerAction action, params string[] param)
	{
		switch (action)
		{
			case PlayerAction.OnUpdateLoot:
			{
				RefreshTechInspector();
				break;
			}
		
			case PlayerAction.OnUpdateGold:
			{
				RefreshTechInspector();
				break;
			}
		}
	}

	// METHODS
	public void UpgradeTech()
	{
		// canLevelUp is checked again here; stopping all coroutines also ends the blink before the
		// upgrade runs.
		if (techBlock.canLevelUp)
		{
			StopAllCoroutines();
			StartCoroutine(UpgradeRoutine());
		}
	}

	private IEnumerator UpgradeRoutine()
	{
		// Costs are read before LevelUpAndSaveData, because they depend on the level the tech has
		// before upgrading.
		int _hexcoinCost = TechDataManager.Instance.GetHexCost(techTierIndex, techType, techBlock.currentLevel + 1);
		int _loot0Cost = TechDataManager.Instance.GetLootCost(techTierIndex, techType, techBlock.currentLevel + 1, 0);
		int _loot1Cost = TechDataManager.Instance.GetLootCost(techTierIndex, techType, techBlock.currentLevel + 1, 1);
		Loot _loot0 = TechDataManager.Instance.GetLootRequired(techTierIndex, techType, 0);
		Loot _loot1 = TechDataManager.Instance.GetLootRequired(techTierIndex, techType, 1);

		// A negative amount is passed so that the cost is deducted from the player's gold.
		PlayerDataManager.Instance.SavePlayerGold(-_hexcoinCost, false);

		if (_loot0 != Loot.None)
		{
			LootDataManager.Instance.SaveNewLootData(_loot0, -_loot0Cost);
		}

		if (_loot1 != Loot.None)
		{
			LootDataManager.Instance.SaveNewLootData(_loot1, -_loot1Cost);
		}

		LootPanelManager.Instance.RefreshAllLoot();

		TechDataManager.Instance.LevelUpAndSaveData(techType, techTierIndex);
		// Refreshing the panel re-initializes its tech blocks, so techBlock's level reflects the
		// upgrade before the re-initialization below.
		TechPanelManager.Instance.RefreshTechPanelManager();

		// A level below 20 plays the normal upgrade feedback; reaching 20 plays the max-level
		// feedback instead.
		if (TechDataManager.Instance.GetCurrentLevel(techTierIndex, techType) < 20)
		{
			PlayUpgradeFeedback();
		}
		else
		{
			PlayMaxLevelFeedback();
		}

		yield return null;

		InitializeTechInspector(techBlock);
	}

	[ContextMenu("PlayUpgradeFeedback")]
	private void PlayUpgradeFeedback()
	{
		AudioManager.Instance.Play("event:/Stingers/TechUpgrade", 1.5f);

		upgradeBounce.DoTween();
		
		// The flash object is activated first so its tween can play.
		upgradeFlash.gameObject.SetActive(true);
		upgradeFlash.DoTween();

		RippleEffect.Instance.EmitRipple(upgradeBounce.transform.position, DimensionSpace.World);

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUpgradeTech);
	}

	[ContextMenu("PlayMaxLevelFeedback")]
	private void PlayMaxLevelFeedback()
	{
		AudioManager.Instance.Play("event:/Stingers/HeroLevelUp", 1.5f);

		// Every max-level image gets the upgraded tech's icon before the feedback menu opens.
		for (int i = 0 ; i < maxedLevelTechImages.Length ; i++)
		{
			maxedLevelTechImages[i].sprite = techBlock.icon.sprite;
		}

		MenuEventManager.Instance.ShowMenu("TechMaxLevelFeedback");
	}

	public void SelectTech()
	{
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSelectTech);
		
		// The panel is refreshed after saving so the selected markers move to the new tier.
		TechDataManager.Instance.SetSelectionAndSaveData(techType, techTierIndex);
		TechPanelManager.Instance.RefreshTechPanelManager();

		AudioManager.Instance.Play("event:/UI/EquipTech", 0f);

		GenericPromptManager.Instance.ShowGenericPromptMenu(
			new GenericPromptData(
				Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.Awesome).GetStringDataByIndex(GameManager.language).ToUpper(),
				Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.EquippedTech).GetStringDataByIndex(GameManager.language),
				techNameLabel.text,
				PopUpColor.TEAL,
				techImage.sprite,
				ButtonOption.SINGLE
			)
		);

		HideTechInspectorManager();
	}

	public void HideTechInspectorManager()
	{
		StopAllCoroutines();

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewTechMenu);
		
		MenuEventManager.Instance.HideMenu("TechInspectorMenu");
	}
}
