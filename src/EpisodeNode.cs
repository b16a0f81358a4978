/*
 * Draws one episode button in a chapter view and starts combat setup when it is chosen.
 * InitializeNode stores the chapter and index, looks up that episode's level data and renders the
 * node. A locked episode shows gray stars and a disabled button. An unlocked one shows earned
 * stars, stamina cost, a preview reward icon and a quick-loot cooldown marker. SelectLevel saves
 * the scroll position, reports the selection and hands the level data to combat setup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class EpisodeNode : MonoBehaviour
{
    private ChapterNode chapterNode;
    private LevelData levelData;
    private int index;

    public GameObject activeImage;
    public GameObject inactiveImage;

    public Button button;

    public Text episodeLabel;
    public Text staminaLabel;

    public GameObject[] stars;

    public GameObject[] grayStars;

    public Image lootIcon;
    public Image heroIcon;

    [Header("Icons")]
    public Sprite expIcon;
    public Sprite goldIcon;
    public SpriteAtlas heroAtlas;
    public SpriteAtlas lootAtlas;

    public GameObject cooldownIcon;

    public EpisodeSelectManager episodeSelectManager;

    /// <summary>
    /// Must run before SelectLevel, since levelData is only set here. The index must be valid for
    /// both levelDatas and minProgress of the chapter.
    /// </summary>
    public void InitializeNode(ChapterNode _chapterNode, int _index)
    {
        chapterNode = _chapterNode;
        index = _index;
        levelData = chapterNode.chapter.levelDatas[index];

        RenderNode();
    }

    void RenderNode()
    {
        // Set Number
        episodeLabel.text = (index + 1).ToString();
        
        // The episode unlocks once player progress reaches its minimum progress; for example,
        // progress 5 against a minimum of 5 unlocks it.
        if (PlayerDataManager.Instance.GetPlayerProgress() >= chapterNode.chapter.minProgress[index])
        {
            button.interactable = true;
            activeImage.SetActive(true);
            inactiveImage.SetActive(false);

            // Assumes stars and grayStars each hold at least three entries. Clearing them first
            // lets each slot show only one of the two.
            for (int i = 0; i < 3; i++)
            {
                stars[i].SetActive(false);
                grayStars[i].SetActive(false);
            }

            int starsAchieved = PlayerDataManager.Instance.GetPlayerStarsForLevel(levelData.chapterIndex, levelData.levelIndex);
            
            // With 2 stars achieved, slots 0 and 1 show gold and slot 2 shows gray; with 0, all
            // three show gray.
            for (int i = 0; i < 3; i++)
            {
                if (i < starsAchieved && starsAchieved > 0)
                {
                    stars[i].SetActive(true);
                }
                else
                {
                    grayStars[i].SetActive(true);
                }
            }

            // Set Stamina
            staminaLabel.text = levelData.staminaCost.ToString();

            Reward selectedReward;

            // The preview reads starsAchieved from the level data, not the saved stars above. An
            // uncleared level shows the last entry of its normal rewards, and a cleared one shows
            // the last quick-loot reward.
            if (levelData.starsAchieved == 0)
            {
                selectedReward = levelData.rewards[levelData.rewards.Count - 1];
            }
            else
            {
                List<Reward> quickLootRewards = QuickLootRewardDataManager.Instance.GetQuickLootRewardForLevel(levelData.chapterIndex, levelData.levelIndex);
                selectedReward = quickLootRewards[quickLootRewards.Count - 1];
            }

            Sprite sprite = null;

            switch (selectedReward.rewardType)
            {
                case RewardType.COIN:
                    sprite = goldIcon;
                    break;

                case RewardType.EXP:
                    sprite = expIcon;
                    break;

                case RewardType.HERO:
                    sprite = heroAtlas.GetSprite(selectedReward.heroName.ToString());
                    break;

                case RewardType.LOOT:
                    sprite = lootAtlas.GetSprite(selectedReward.loot.ToString());
                    break;
            }

            if (selectedReward.rewardType == RewardType.HERO)
            {
                lootIcon.gameObject.SetActive(false);
                heroIcon.gameObject.SetActive(true);

                heroIcon.sprite = sprite;
            }
            else
            {
                lootIcon.gameObject.SetActive(true);
                heroIcon.gameObject.SetActive(false);

                lootIcon.sprite = sprite;
            }

            // Hours elapsed since the level's stored quick-loot time, measured with the unbiased
            // clock. The marker stays visible until more than 6 hours have passed, so 5.5 hours
            // shows it and 6.5 hides it.
            double hours = (UnbiasedTime.Instance.Now() - QuickLootTimeDataManager.Instance.GetQuickLootCooldownForLevel(levelData.chapterIndex, levelData.levelIndex)).TotalHours;

            if (hours > 6)
            {
                cooldownIcon.SetActive(false);
            }
            else
            {
                cooldownIcon.SetActive(true);
            }

        }
        else
        {
            button.interactable = false;
            activeImage.SetActive(false);
            inactiveImage.SetActive(true);

            for (int i = 0; i < 3; i++)
            {
                stars[i].SetActive(false);
                grayStars[i].SetActive(true);
            }
        }
    }
    
    public void SelectLevel()
    {
        episodeSelectManager.SaveScrollMemory();

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnEpisodeSelect);

        CombatSetupManager.Instance.InitializeCombatSetup(levelData);
    }
}
