/*
 * Renders one event episode button from a LevelData and opens combat setup for that level when
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialEventEpisodeNode : ButtonBehaviour
{
	LevelData levelData;
	int episodeIndex;

	public Text episodeLabel;
	public Text staminaLabel;

	public GameObject[] difficultyBG;

	public void InitializeNode(LevelData _levelData)
    {
		if(button == null)
		{
			button = GetComponent<Button>();
		}

        levelData = _levelData;

        RenderNode();
    }

	void RenderNode()
	{
		// Only the background whose index equals chapterIndex is shown; chapterIndex 3 also
		// switches the label to the challenge-level text.
		for (int i = 0; i < difficultyBG.Length; i++)
		{
			if(i == levelData.chapterIndex)
			{
				difficultyBG[i].SetActive(true);
			}
			else
			{
				difficultyBG[i].SetActive(false);
			}
		}

		Google2u.UIDB.rowIds episodeRowID = Google2u.UIDB.rowIds.Episode;

		if(levelData.chapterIndex == 3) // Challenge Levels
		{
			episodeRowID = Google2u.UIDB.rowIds.ChallengeLevel;
		}

		// The episode number is one-based, so levelIndex 0 shows 1.
		episodeLabel.text = Google2u.UIDB.Instance.GetRow(episodeRowID).GetStringDataByIndex(GameManager.language).ToUpper() + " " + (levelData.levelIndex + 1).ToString();

		// A node becomes selectable once event progress reaches its index; for example, progress 2
		// unlocks levels 0 to 2. The stamina cost is shown either way.
		if(PlayerDataManager.Instance.GetEventProgress() >= levelData.levelIndex)
		{
			button.interactable = true;
			staminaLabel.text =  levelData.staminaCost.ToString();
		}
		else
		{
			button.interactable = false;
			staminaLabel.text =  levelData.staminaCost.ToString();
		}

		
	}
	public void SelectLevel()
	{
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnEpisodeSelect);
		EventCombatSetupManager.Instance.InitializeCombatSetup(levelData);
	}
}
