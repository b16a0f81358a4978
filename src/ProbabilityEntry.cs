/*
 * Fills one row of the probability list from a hero row id, a rarity and a percentage. It shows
 * the hero's card and its localized name in upper case, picks the localized rarity label and a
 * matching tag sprite from the atlas, and formats the chance as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

/// <summary>
/// A single probability entry that gets assigned into the Probability Menu list.
/// </summary>
public class ProbabilityEntry : MonoBehaviour
{
    #region Variables & Properties

    [SerializeField] SpriteAtlas tagAtlas;
    [SerializeField] Image heroImage;
    [SerializeField] Text heroNameLabel;
    [SerializeField] Image rarityTagImage;
    [SerializeField] Text rarityLabel;
    [SerializeField] Text percentageLabel;

    #endregion
    #region Functions & Coroutines

    /// <summary>
    /// Initializes the Probability Entry
    /// </summary>
    /// <param name="heroName">Name of the hero</param>
    /// <param name="rarity">Rarity of the hero</param>
    /// <param name="probability">Probability percentage of encountering this hero</param>
    public void Initialize(Google2u.CharacterNameDB.rowIds heroName, Rarity rarity, float probability)
    {
        heroImage.sprite = CharacterDataUtility.Instance.GetCard(heroName.ToString());
        heroNameLabel.text = Google2u.CharacterNameDB.Instance.GetRow(heroName).GetStringDataByIndex(GameManager.language).ToUpper();

        // A rarity not listed here leaves the label and tag unchanged.
        switch (rarity)
        {
            case Rarity.COMMON:
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language).ToUpper();
                rarityTagImage.sprite = tagAtlas.GetSprite("CommonTag");
                break;
            case Rarity.RARE:
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language).ToUpper();
                rarityTagImage.sprite = tagAtlas.GetSprite("RareTag");
                break;
            case Rarity.EPIC:
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language).ToUpper();
                rarityTagImage.sprite = tagAtlas.GetSprite("EpicTag");
                break;
            case Rarity.LEGENDARY:
                rarityLabel.text = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Legendary).GetStringDataByIndex(GameManager.language).ToUpper();
                rarityTagImage.sprite = tagAtlas.GetSprite("LegendaryTag");
                break;
        }

        // The format pads to two integer digits and two decimals: 12.5 becomes "12.50%", 5 becomes
        // "05.00%", and 100 stays "100.00%".
        percentageLabel.text = string.Format("{0:00.00}%", probability);
    }

    #endregion
}
