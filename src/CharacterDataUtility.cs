/*
 * Serves static character data: rarity from the GameSettings card lists, level cost and card
 * curves and skill rating thresholds read from text assets, metadata from a CharacterMetadataList
 * asset, and sprites from two sprite atlases. Awake registers the singleton and parses the text
 * assets once. After that, the lookup methods read only those parsed lists and the metadata.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using System.Linq;

public class CharacterDataUtility : MonoBehaviour {

    private static CharacterDataUtility _instance;
    public static CharacterDataUtility Instance { get { return _instance; } }

    [SerializeField]
    private SpriteAtlas heroCardAtlas;

    [SerializeField]
    private SpriteAtlas superIconAtlas;

    public CharacterMetadataList characterMetadata;

    private string[] _roster;

    List<int> costToLevelData;
    List<int> cardQuantityToLevelData;
    List<int> skillLevelData;
    List<string> skillRatingData;
    
    void Awake() {
        if (_instance == null) {
            _instance = this;
        }
        if (_instance != this) {
            Destroy(gameObject);
        }

        LoadData();
    }

    /// <summary>
    /// Each text asset has two lines. The first comma-separated line of _LevelCostCurve becomes the
    /// level costs and everything after it the card quantities; _SkillRating's first line gives
    /// rating strings and the rest gives their level thresholds. Both files need a newline, or
    /// IndexOf returns -1 and Substring throws.
    /// </summary>
    void LoadData() {
        costToLevelData = new List<int>();
        cardQuantityToLevelData = new List<int>();

        skillLevelData = new List<int>();
        skillRatingData = new List<string>();

        TextAsset costToLevel = Resources.Load("CharacterData/_LevelCostCurve") as TextAsset;
        TextAsset skillRating = Resources.Load("CharacterData/_SkillRating") as TextAsset;
        // roster copies the metadata names in list order.
        _roster = new string[characterMetadata.list.Count];
        for(int i = 0; i < characterMetadata.list.Count; ++i) {
            _roster[i] = characterMetadata.list[i].name;
        }

        string costToLevelString = costToLevel.text.Substring(0, costToLevel.text.IndexOf("\n"));
        string[] costTemp = costToLevelString.Split(',');
        for(int i = 0; i < costTemp.Length; ++i) {
            costToLevelData.Add(int.Parse(costTemp[i]));
        }

        // This substring starts at the newline itself; int.Parse accepts leading and trailing
        // whitespace, so the first value still parses.
        string cardQuantityString = costToLevel.text.Substring(costToLevel.text.IndexOf("\n"));
        string[] cardTemp = cardQuantityString.Split(',');
        for (int i = 0; i < cardTemp.Length; ++i) {
            cardQuantityToLevelData.Add(int.Parse(cardTemp[i]));
        }

        string skillStringTemp = skillRating.text.Substring(0, skillRating.text.IndexOf("\n"));
        string[] skillStringArrayTemp = skillStringTemp.Split(',');
        for(int i = 0; i < skillStringArrayTemp.Length; ++i) {
            skillRatingData.Add(skillStringArrayTemp[i]);
        }

        string skillLevelTemp = skillRating.text.Substring(skillRating.text.IndexOf("\n"));
        string[] skillLevelArrayTemp = skillLevelTemp.Split(',');
        for(int i = 0; i < skillLevelArrayTemp.Length; ++i) {
            skillLevelData.Add(int.Parse(skillLevelArrayTemp[i]));
        }
    }

    public string[] roster {
        get { return _roster; }
    }

    /// <summary>
    /// Indexed directly by level, so level 0 reads the first value; a level at or past the end of
    /// the list gives 0.
    /// </summary>
    public int GetCostToLevel(int level) {  // get cost
        if (level < costToLevelData.Count) {
            return costToLevelData[level];
        }
        return 0;
    }

    public int GetCardQuantityToLevel(int level) {  // get card quantity
        if (level < cardQuantityToLevelData.Count) {
            return cardQuantityToLevelData[level];
        }
        return 0;
    }
    
    /// <summary>
    /// Returns cardsToUnlock of the first entry with that name; an unknown name logs an error and
    /// returns 0.
    /// </summary>
    public int GetCardQuantityToUnlock(string heroName) {

		for(int i = 0; i < characterMetadata.list.Count; i++) {
			if(characterMetadata.list[i].name == heroName) {
				return characterMetadata.list[i].cardsToUnlock;
			}
		}

		Debug.LogError("Character Name does not exist");
		return 0;
	}

    /// <summary>
    /// Checks the common, rare, epic and legendary lists in that order, and the first list that
    /// contains the name decides; a name in none of them returns 0. Enum.Parse throws for a name
    /// that is not a CharacterNameDB row id.
    /// </summary>
    public int GetCharacterRarity(string _name) {
        int rarity = 0;

        Google2u.CharacterNameDB.rowIds temp = (Google2u.CharacterNameDB.rowIds)System.Enum.Parse(typeof(Google2u.CharacterNameDB.rowIds), _name);
        
        if(GameSettings.commonCards.Contains(temp)) {
            rarity = (int)Rarity.COMMON;
        } else if(GameSettings.rareCards.Contains(temp)) {
            rarity = (int)Rarity.RARE;
        } else if(GameSettings.epicCards.Contains(temp)) {
            rarity = (int)Rarity.EPIC;
        } else if(GameSettings.legendaryCards.Contains(temp)) {
            rarity = (int)Rarity.LEGENDARY;
        }

        return rarity;
    }

    /// <summary>
    /// Returns the rating paired with the first threshold that level meets, so thresholds must run
    /// from highest to lowest. With thresholds 90, 70, 50 and ratings S, A, B, level 75 skips 90
    /// and gets A. A level below every threshold gets "E".
    /// </summary>
    public string GetRatingOfSkillLevel(int level) {
        string rating = "E";
        for (int i = 0; i < skillLevelData.Count; ++i) {
            if (level >= skillLevelData[i]) {
                return skillRatingData[i];
            }
        }

        return rating;
    }

    public Sprite GetCard(string _name) {
        return heroCardAtlas.GetSprite(_name);
    }

    /// <summary>
    /// Only loads the prefab at Pods/&lt;name&gt;Pod, without the stat setup that Character.GetPod
    /// does.
    /// </summary>
    public GameObject GetJustPodPrefab(Google2u.CharacterNameDB.rowIds heroName) {
        string podPath = string.Format("Pods/{0}Pod", heroName.ToString());
        GameObject podPrefab = Resources.Load(podPath) as GameObject;
        return podPrefab;
    }

    public GameObject GetJustPodPrefab(string heroName) {
        string podPath = string.Format("Pods/{0}Pod", heroName);
        GameObject podPrefab = Resources.Load(podPath) as GameObject;
        return podPrefab;
    }

    public Sprite GetCard(Google2u.CharacterNameDB.rowIds _name) {
        return heroCardAtlas.GetSprite(_name.ToString());
    }
    
    public Sprite GetSuperIcon(Google2u.SuperDB.rowIds _superName) {
        return superIconAtlas.GetSprite(_superName.ToString());
    }

    public string GetCharacterDisplayName(string entityName) {
        string displayName = string.Empty;
        Google2u.CharacterNameDB.rowIds rowId = (Google2u.CharacterNameDB.rowIds)System.Enum.Parse(typeof(Google2u.CharacterNameDB.rowIds), entityName);
        displayName = Google2u.CharacterNameDB.Instance.GetRow(rowId).GetStringDataByIndex(GameManager.language);
        return displayName;
    }

	/// <summary>
	/// Passes level 0 so that the character's saved level is used.
	/// </summary>
	public bool isMaxedProgress(string characterName) {
		Character c = CharacterDataManager.Instance.GetCharacterData(characterName, 0);

		return c.isMaxedProgress;
    }
}
