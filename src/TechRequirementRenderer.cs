/*
 * Shows one upgrade requirement as "owned/required" for the next level. Loot requirements take
 * their icon from the loot type and hide themselves when the cost is 0. Hexcoin requirements
 * compare against player gold and are never hidden here.
 */
using UnityEngine;
using UnityEngine.UI;

public class TechRequirementRenderer : MonoBehaviour
{
	public Image icon;

	public Text quantityLabel;

	public void InitializeRenderer(TechRequirementType _type, int _techTierIndex, TechType _techType, int _curLevel, int _lootIndex)
	{
		if (_type == TechRequirementType.LOOT)
		{
			Loot _loot = TechDataManager.Instance.GetLootRequired(_techTierIndex, _techType, _lootIndex);

			icon.sprite = LootDataUtility.Instance.GetIcon(_loot);

			int _playerLootData = LootDataManager.Instance.GetLootQuantity(_loot);
			int _requiredLootData = TechDataManager.Instance.GetLootCost(_techTierIndex, _techType, _curLevel + 1, _lootIndex);

			// A shortfall colors the owned amount red with rich-text tags, so 3 of 5 reads as
			// "<color=red>3</color>/5".
			if (_playerLootData >= _requiredLootData)
			{
				quantityLabel.text = string.Format("{0}/{1}", _playerLootData, _requiredLootData);
			}
			else
			{
				quantityLabel.text = string.Format("<color=red>{0}</color>/{1}", _playerLootData, _requiredLootData);
			}

			if (_requiredLootData == 0)
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.SetActive(true);
			}
		}
		else if (_type == TechRequirementType.HEXCOIN)
		{
			int _playerHexcoinData = PlayerDataManager.Instance.GetPlayerGold();
			int _requiredHexcoinData = TechDataManager.Instance.GetHexCost(_techTierIndex, _techType, _curLevel + 1);

			if (_playerHexcoinData >= _requiredHexcoinData)
			{
				quantityLabel.text = string.Format("{0}/{1}", _playerHexcoinData, _requiredHexcoinData);
			}
			else
			{
				quantityLabel.text = string.Format("<color=red>{0}</color>/{1}", _playerHexcoinData, _requiredHexcoinData);
			}
		}
	}
}
