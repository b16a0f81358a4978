/*
 * Labels a tier with the localized tier word plus a 1-based number, so index 0 shows as 1. Each
 * tech block is initialized with its array position cast to TechType, and then the row is
 * activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class TechTierRenderer : MonoBehaviour
{
	public Text tierLabel;

	public TechBlock[] techBlocks;

	public void InitializeTechTier(int tierIndex)
	{
		string _tierText = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Tier).GetStringDataByIndex(GameManager.language);

		tierLabel.text = string.Format("{0} {1}", _tierText, tierIndex + 1);

		for (int i = 0 ; i < techBlocks.Length ; i++)
		{
			techBlocks[i].InitializeTechBlock((TechType)i, tierIndex);
		}

		gameObject.SetActive(true);
	}
}
