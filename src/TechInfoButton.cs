/*
 * Shows the tech info prompt. Literal "\n" sequences in the localized text become real line
 * breaks, then placeholders 0 to 3 are filled with the per-max-level bonus and the LIFE, BOOM and
 * PLASMA totals, each multiplied by 100 to read as a percent, so 0.05 becomes 5.
 */
using UnityEngine;

public class TechInfoButton : ButtonBehaviour
{
	public void ShowTechInfo()
	{
		string _text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TechInfoDetails).GetStringDataByIndex(GameManager.language);
		
		_text = _text.Replace(@"\n", System.Environment.NewLine);

		_text = string.Format
		(
			_text,
			GameSettings.techBonusPerMaxLevel * 100,
			TechDataManager.Instance.GetTotalTechBonusPercentage(TechType.LIFE) * 100,
			TechDataManager.Instance.GetTotalTechBonusPercentage(TechType.BOOM) * 100,
			TechDataManager.Instance.GetTotalTechBonusPercentage(TechType.PLASMA) * 100
		);
		
		GenericPromptManager.Instance.ShowGenericPromptMenu(
			new GenericPromptData(
				Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.TechInfo).GetStringDataByIndex(GameManager.language),
				_text,
				null,
				null,
				PopUpColor.TEAL,
				ButtonOption.SINGLE,
				null
			)
		);
	}
}
