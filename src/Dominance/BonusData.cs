/*
 * Prices Dominance shop bonuses: base cost times one more than the purchases so far, and every
 * bonus except GemCap is also scaled up by 5% per player level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dominance
{
	public class BonusData : ScriptableObject
	{
		public List<int> bonusBaseCost = new List<int>(System.Enum.GetNames(typeof(Bonus)).Length);

		public int GetCost(Bonus b)
		{
			int basePrice = bonusBaseCost[(int)b];
			int purchases = DominanceShop.Instance.bonusPurchased[b];

			if ( b == Bonus.GemCap)
			{
				// Not affected by level
				return (purchases + 1) * basePrice;
			}
			else
			{
				// Affected by level
				float _levelModifier = 1f + PlayerDataManager.Instance.GetPlayerLevel() * 5 / 100f;
				// Example: level 4 gives 1 + 20/100 = 1.2; base 10 with one earlier purchase gives
				// CeilToInt(2 * 10 * 1.2) = 24.
				return Mathf.CeilToInt((purchases + 1) * basePrice * _levelModifier);
			}
		}
	}
}
