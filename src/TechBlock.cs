/*
 * Renders one tech in a tier from TechDataManager data: the level text, the max-level background,
 * the icon tint, the power label and value, the selected marker and the level-up arrow. It caches
 * the two loot types the tech needs, which canLevelUp uses to check gold and loot against the next
 * level's costs. A block at level 0 is treated as locked: its icon is black, it shows no power,
 * and inspecting it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TechBlock : MonoBehaviour
{
	[HideInInspector]
	public TechType techType;

	public Text levelLabel;

	public Image icon;

	public GameObject[] backgrounds;

	public Text powerLabel;

	public Text powerValueLabel;

	public GameObject levelUpArrow;

	public GameObject selected;

	[HideInInspector]
	public int tierIndex;

	private Loot _loot0;

	[HideInInspector]
	public Loot loot0
	{
		get
		{
			return _loot0;
		}
	}

	private Loot _loot1;

	[HideInInspector]
	public Loot loot1
	{
		get
		{
			return _loot1;
		}
	}

	private int _currentLevel;

	[HideInInspector]
	public int currentLevel
	{
		get
		{
			return _currentLevel;
		}
	}

	public void InitializeTechBlock(TechType _techType, int _tierIndex)
	{
		techType = _techType;
		tierIndex = _tierIndex;

		_currentLevel = TechDataManager.Instance.GetCurrentLevel(tierIndex, techType);

		// Level 20 shows the localized maxed text, any positive level shows "LV n", and 0 shows
		// the localized unknown text.
		if (_currentLevel == 20)
		{
			levelLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language);
		}
		else if (_currentLevel > 0)
		{
			levelLabel.text = string.Format("LV {0}", _currentLevel);
		}
		else
		{
			levelLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Unknown).GetStringDataByIndex(GameManager.language);
		}

		// Backgrounds are indexed by TechType. Only at maxTechLevel is the background that matches
		// this type turned on; all the others stay off.
		for (int i = 0 ; i < backgrounds.Length ; i++)
		{
			if (_currentLevel == TechDataManager.Instance.maxTechLevel)
			{
				if (i == (int)techType)
				{
					backgrounds[i].SetActive(true);
				}
				else
				{
					backgrounds[i].SetActive(false);
				}
			}
			else
			{
				backgrounds[i].SetActive(false);
			}
		}

		icon.sprite = TechDataManager.Instance.GetIcon(tierIndex, techType);

		if (_currentLevel > 0)
		{
			icon.color = Color.white;
		}
		else
		{
			icon.color = Color.black;
		}

		// Locked techs get an empty power label here and "???" as the value below.
		if (_currentLevel > 0)
		{
			switch (techType)
			{
				case TechType.LIFE:
				{
					powerLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TechHeal).GetStringDataByIndex(GameManager.language);
					break;
				}

				case TechType.BOOM:
				{
					powerLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TechBoom).GetStringDataByIndex(GameManager.language);
					break;
				}

				case TechType.PLASMA:
				{
					powerLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TechPlasma).GetStringDataByIndex(GameManager.language);
					break;
				}
			}
		}
		else
		{
			powerLabel.text = string.Empty;
		}

		if (_currentLevel > 0)
		{
			powerValueLabel.text = TechDataManager.Instance.GetRawPowerValue(tierIndex, techType, _currentLevel).ToString();
		}
		else
		{
			powerValueLabel.text = "???";
		}

		// The marker is shown when this tier is the one selected for this tech type.
		if (tierIndex == TechDataManager.Instance.GetSelectedTechTier(techType))
		{
			selected.SetActive(true);
		}
		else
		{
			selected.SetActive(false);
		}

		// The loot types for slots 0 and 1 are cached for canLevelUp and for the inspector's
		// requirement display.
		_loot0 = TechDataManager.Instance.GetLootRequired(tierIndex, techType, 0);
		_loot1 = TechDataManager.Instance.GetLootRequired(tierIndex, techType, 1);

		// The arrow is hidden at max level and when locked; otherwise it follows canLevelUp.
		if (_currentLevel == TechDataManager.Instance.maxTechLevel || _currentLevel == 0)
		{
			levelUpArrow.SetActive(false);
		}
		else
		{
			if (canLevelUp)
			{
				levelUpArrow.SetActive(true);
			}
			else
			{
				levelUpArrow.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Checks costs for currentLevel + 1: for example, at level 3 it checks level 4's gold cost,
	/// slot 0 loot cost, and slot 1 loot cost. Slot 1 counts as met when it is Loot.None.
	/// </summary>
	public bool canLevelUp
	{
		get
		{
			if (PlayerDataManager.Instance.GetPlayerGold() >= TechDataManager.Instance.GetHexCost(tierIndex, techType, _currentLevel + 1))
			{
				if (
					LootDataManager.Instance.GetLootQuantity(_loot0) >= 
					TechDataManager.Instance.GetLootCost(tierIndex, techType, _currentLevel + 1, 0)
				)
				{
					if (
						(_loot1 == Loot.None) ||
						(
							_loot1 != Loot.None && 
							LootDataManager.Instance.GetLootQuantity(_loot1) >= TechDataManager.Instance.GetLootCost(tierIndex, techType, _currentLevel + 1, 1)
						)
					)
					{
						return true;
					}
				}
			}

			return false;
		}
	}

	// METHODS
	public void InspectTech()
	{
		if (_currentLevel > 0)
		{
			TechInspectorManager.Instance.InitializeTechInspector(this);
		}
	}
}
