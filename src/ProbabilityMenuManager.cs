using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

/// <summary>
/// Show the drop probability of heroes from each rarity. Only summons for now, no blueprints.
/// </summary>
public class ProbabilityMenuManager : MonoBehaviour
{
    #region Variables & Properties

    [SerializeField] GameObject entryTemplate;
    [SerializeField] RectTransform contentPanel;

    bool isInitialized = false;

    #endregion
    #region Unity Defaults

    private void OnEnable()
    {
        SetupProbabilityMenu();
    }

    #endregion
    #region Functions & Coroutines

    /// <summary>
    /// Creates and populates cards for the probability list.
    /// </summary>
    private void SetupProbabilityMenu()
    {
        // set up list only if first enable
        if (!isInitialized)
        {
            entryTemplate.SetActive(false);
            CreateProbabilityEntriesFromList(Rarity.COMMON);
            CreateProbabilityEntriesFromList(Rarity.RARE);
            CreateProbabilityEntriesFromList(Rarity.EPIC);
            CreateProbabilityEntriesFromList(Rarity.LEGENDARY);

            // rebuild the layout
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentPanel);
            isInitialized = true;
        }
    }

    /// <summary>
    /// Create and Fill up the content panel based on hero list
    /// </summary>
    private void CreateProbabilityEntriesFromList(Rarity rarity)
    {
        List<Google2u.CharacterNameDB.rowIds> heroList = new List<Google2u.CharacterNameDB.rowIds>();

        switch(rarity)
        {
            case Rarity.COMMON:
                heroList = GameSettings.commonCards;
                break;
            case Rarity.RARE:
                heroList = GameSettings.rareCards;
                break;
            case Rarity.EPIC:
                heroList = GameSettings.epicCards;
                break;
            case Rarity.LEGENDARY:
                heroList = GameSettings.legendaryCards;
                break;
        }

        // iterate through each and copy it over
        for (int i = 0; i < heroList.Count; i++)
        {
            GameObject item = Instantiate(entryTemplate, contentPanel.transform);
            item.GetComponent<ProbabilityEntry>().Initialize(heroList[i], rarity, 100f/heroList.Count);
            item.SetActive(true);
        }
    }

    #endregion
}
