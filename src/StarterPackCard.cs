/*
 * Fills one starter pack reward card from a Reward. RenderCard first hides every card variant and
 * quantity label. It then turns on only the parts that match the reward type, loading hero art and
 * a rarity tag from sprite atlases or the loot icon from loot data. Finally it activates the card
 * itself.
 */
using Google2u;

using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class StarterPackCard : MonoBehaviour
{
    [SerializeField]
    SpriteAtlas rarityAtlas;
    [SerializeField]
    SpriteAtlas heroAtlas;
    [SerializeField]
    Image heroCardImage;
    [SerializeField]
    GameObject coinCard;
    [SerializeField]
    GameObject crystalCard;
    [SerializeField]
    GameObject lootCard;
    [SerializeField]
    Image lootCardIcon;
    [SerializeField]
    GameObject rarityPanel;
    [SerializeField]
    Image rarityTag;
    [SerializeField]
    Text rarityLabel;
    [SerializeField]
    Text heroQuantityLabel;
    [SerializeField]
    Text coinQuantityLabel;
    [SerializeField]
    Text crystalQuantityLabel;
    [SerializeField]
    Text lootQuantityLabel;

    public void RenderCard(Reward r)
    {
        // Resetting everything first lets the same card be reused for a different reward type
        // without stale parts staying visible.
        heroCardImage.gameObject.SetActive(false);
        coinCard.SetActive(false);
        crystalCard.SetActive(false);
        lootCard.SetActive(false);
        rarityPanel.SetActive(false);
        heroQuantityLabel.gameObject.SetActive(false);
        coinQuantityLabel.gameObject.SetActive(false);
        crystalQuantityLabel.gameObject.SetActive(false);
        lootQuantityLabel.gameObject.SetActive(false);

        switch (r.rewardType)
        {
            case RewardType.COIN:
                coinCard.SetActive(true);
                coinQuantityLabel.gameObject.SetActive(true);
                // Coin and crystal counts show as a bare number, while hero and loot counts carry
                // an x prefix, so 5 becomes x5.
                coinQuantityLabel.text = string.Format("{0}", r.quantity);
                break;
            case RewardType.CRYSTAL:
                crystalCard.SetActive(true);
                crystalQuantityLabel.gameObject.SetActive(true);
                crystalQuantityLabel.text = string.Format("{0}", r.quantity);
                break;
            case RewardType.HERO:
                heroCardImage.gameObject.SetActive(true);
                // The hero sprite is looked up in the atlas by the string form of the hero name.
                heroCardImage.sprite = heroAtlas.GetSprite(r.heroName.ToString());
                
                heroQuantityLabel.gameObject.SetActive(true);
                heroQuantityLabel.text = string.Format("x{0}", r.quantity);
                rarityPanel.SetActive(true);
                // Rarity defaults to Common, so an unknown rarity logs an error but still renders
                // with the Common tag and text.
                UIDB.rowIds rarity = UIDB.rowIds.Common;
                switch (CharacterDataUtility.Instance.GetCharacterRarity(r.heroName.ToString()))
                {
                    case (int)Rarity.COMMON:
                        rarity = UIDB.rowIds.Common;
                        break;
                    case (int)Rarity.RARE:
                        rarity = UIDB.rowIds.Rare;
                        break;
                    case (int)Rarity.EPIC:
                        rarity = UIDB.rowIds.Epic;
                        break;
                    case (int)Rarity.LEGENDARY:
                        rarity = UIDB.rowIds.Legendary;
                        break;
                    default:
                        Debug.LogError("Rarity not supported");
                        break;
                }
                // Sprite names are the row id followed by Tag, so Epic gives EpicTag.
                rarityTag.sprite = rarityAtlas.GetSprite(string.Format("{0}Tag", rarity.ToString()));
                // The rarity label uses the same row id for its localized text, converted to upper
                // case.
                rarityLabel.text = UIDB.Instance.GetRow(rarity).GetStringDataByIndex(GameManager.language).ToUpper();
                break;
            case RewardType.LOOT:
                lootCard.gameObject.SetActive(true);
                lootCardIcon.sprite = LootDataUtility.Instance.GetIcon(r.loot);

                lootQuantityLabel.gameObject.SetActive(true);
                lootQuantityLabel.text = string.Format("x{0}", r.quantity);
                break;
            // An unsupported type only logs an error, and the card is still activated below with
            // all of its parts hidden.
            default:
                Debug.LogError(string.Format("Starter pack reward type: '{0}' not supported", r.rewardType));
                break;
        }
        gameObject.SetActive(true);
    }
}
