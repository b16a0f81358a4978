/*
 * Draws one of the sixteen daily reward cards from the saved reward list and claim count, both
 * read fresh from PlayerDataManager on every call. RenderCard chooses the frame and rarity tag by
 * the card's position. It then shows either a tick for days already claimed or the reward's icon
 * and quantity, and lights a flash only on the next day to claim. DailyRewardsManager creates the
 * cards and calls RenderCard with each card's position whenever the rewards change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class DailyRewardCard : MonoBehaviour
{
    [Header("Data & Assets")]
    [SerializeField]
    SpriteAtlas dailyRewardsAtlas;

    [Header("UI Elements")]
    [SerializeField]
    Image frameImage;
    [SerializeField]
    Text dayLabel;
    [SerializeField]
    Text quantityLabel;
    [SerializeField]
    GameObject deboss;
    [SerializeField]
    Image heroImage;
    [SerializeField]
    Image itemImage;
    [SerializeField]
    Image tickImage;
    [SerializeField]
    GameObject tealFlash;
    [SerializeField]
    GameObject goldFlash;

    [Header("Rarity Elements")]
    [SerializeField]
    GameObject rarityPanel;
    [SerializeField]
    Image rarityImage;
    [SerializeField]
    SpriteAtlas rarityAtlas;
    [SerializeField]
    Text rarityLabel;
    [SerializeField]
    GameObject epicGlow;

    [SerializeField]
    Color coinLabelColor;
    [SerializeField]
    Color crystalLabelColor;
    [SerializeField]
    Color goldDayLabelColor;

    [SerializeField]
    DailyRewardsManager dailyRewardsManager;

    /// <summary>
    /// Index is zero-based and must fall within the saved reward list; the day label shows it plus
    /// one, so index 0 reads "Day 1".
    /// </summary>
    public void RenderCard(int index)
    {
        Reward _reward = PlayerDataManager.Instance.GetDailyRewardsData()[index];

        // Positions 3, 7, 11 and 15 are the gold milestone days, matching where
        // DailyRewardsManager places hero card rewards. On these days the day label is hidden and
        // a rarity tag is shown instead: common for 3 and 7, rare for 11 and epic for 15.
        if (index == 3 || index == 7 || index == 11 || index == 15)
        {
            frameImage.sprite = dailyRewardsAtlas.GetSprite("GoldFrame");
            dayLabel.color = goldDayLabelColor;

            deboss.SetActive(true);

            rarityPanel.SetActive(true);
            dayLabel.gameObject.SetActive(false);
            if (index == 3 || index == 7)
            {
                rarityImage.sprite = rarityAtlas.GetSprite("CommonTag");
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language).ToUpper();
            }
            else if (index == 11)
            {
                rarityImage.sprite = rarityAtlas.GetSprite("RareTag");
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language).ToUpper();
            }
            else if (index == 15)
            {
                epicGlow.SetActive(true);
                rarityImage.sprite = rarityAtlas.GetSprite("EpicTag");
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language).ToUpper();
            }
        }
        else
        {
            frameImage.sprite = dailyRewardsAtlas.GetSprite("TealFrame");
            dayLabel.color = Color.white;

            deboss.SetActive(false);
        }

        // The claim count is the number of days already taken, so with 5 claimed, indices 0 to 4
        // show the tick and hide every reward visual.
        if (index < PlayerDataManager.Instance.GetDailyRewardsClaimed())
        {
            tickImage.gameObject.SetActive(true);
            heroImage.gameObject.SetActive(false);
            itemImage.gameObject.SetActive(false);

            quantityLabel.gameObject.SetActive(false);
            goldFlash.SetActive(false);
            tealFlash.SetActive(false);
            dayLabel.text = string.Format("Day {0}", index + 1);
        }
        else
        {
            // Both reward images are hidden first so that only the one matching the reward type is
            // turned back on below; a type outside these four leaves both images off.
            tickImage.gameObject.SetActive(false);
            heroImage.gameObject.SetActive(false);
            itemImage.gameObject.SetActive(false);

            quantityLabel.gameObject.SetActive(true);

            if (_reward.rewardType == RewardType.HERO)
            {
                heroImage.gameObject.SetActive(true);
                // Hero rewards use the hero's card art looked up by name, loot uses its own icon,
                // and coins and crystals use sprites from the daily rewards atlas.
                heroImage.sprite = CharacterDataUtility.Instance.GetCard(_reward.heroName);
                quantityLabel.color = Color.white;
            }
            else if (_reward.rewardType == RewardType.LOOT)
            {
                itemImage.gameObject.SetActive(true);
                itemImage.sprite = LootDataUtility.Instance.GetIcon(_reward.loot);
                quantityLabel.color = Color.white;
            }
            else if (_reward.rewardType == RewardType.COIN)
            {
                itemImage.gameObject.SetActive(true);
                itemImage.sprite = dailyRewardsAtlas.GetSprite("HexCoin");
                quantityLabel.color = coinLabelColor;
            }
            else if (_reward.rewardType == RewardType.CRYSTAL)
            {
                itemImage.gameObject.SetActive(true);
                itemImage.sprite = dailyRewardsAtlas.GetSprite("HexCrystal");
                quantityLabel.color = crystalLabelColor;
            }

            dayLabel.text = string.Format("Day {0}", index + 1);
            quantityLabel.text = string.Format("x{0}", _reward.quantity);

            // The card at exactly the claim count is the next to collect, so only it flashes, gold
            // on milestone days and teal otherwise; with 3 claimed, the gold card at index 3
            // flashes.
            if (index == PlayerDataManager.Instance.GetDailyRewardsClaimed())
            {
                if (index == 3 || index == 7 || index == 11 || index == 15)
                {
                    goldFlash.SetActive(true);
                    tealFlash.SetActive(false);
                }
                else
                {
                    goldFlash.SetActive(false);
                    tealFlash.SetActive(true);
                }
            }
            else
            {
                goldFlash.SetActive(false);
                tealFlash.SetActive(false);
            }
        }
    }
}
