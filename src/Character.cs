/*
 * Holds one hero's or enemy's full stat sheet on top of the saved Entity fields, and turns its
 * database row ids into localized text, prefabs and sprites. Text lookups read a row from the
 * generated Google2u tables and pick the column by language index, and the name, title and race
 * lookups also store their result in the display fields. Rank helpers work out a rank from the
 * level in steps of 20 and compare it with the per-character limits in CharacterDataUtility's
 * metadata list, which must be loaded before they are called.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Character : Entity {

    public string displayName;
    public string displayTitle;
    public string displayRace;

    public Google2u.TitleDB.rowIds title;
    public Google2u.RaceDB.rowIds race;
    public int hp;
    public int shieldPower;
    public int defense;
    public float energy;
    public int power;
    public int shots;
    public ColorType colorType;

    public int burn;
    public int cryo;
    public int shock;
    public int acid;

    public float burnResist;
    public float cryoResist;
    public float shockResist;
    public float acidResist;
    public float stasisResist;
    public float decayResist;
    public float panicResist;
    public float hackResist;

    public int combat;
    public int intel;
    public int support;
    public int medic;

    [Tooltip("Turn starts at 1")]
    public int specialAttackTurn = 2;
    public Google2u.SuperDB.rowIds super;
    public float superValue;

    public Google2u.AbilityDB.rowIds ability;
    public float abilityValue;
    public int abilityLimit;				// this is to make sure the ability can be used only X times during battle

    public Google2u.MissionLogDB.rowIds missionLog;
    public float missionLogValue;
    public Google2u.ShoutoutDB.rowIds shoutout;

    /// <summary>
    /// Builds a field-by-field copy covering every Character field and the four Entity fields, so
    /// callers can change the copy without touching the stat asset it came from; a field added to
    /// either class must also be added here, or clones will keep its default value.
    /// </summary>
    public Character CloneCharacter() {
        return new Character {
            // base
            name = this.name,
            level = this.level,
            quantity = this.quantity,
            unlocked = this.unlocked,

            // detailed
            displayName = this.displayName,
            title = this.title,
            displayTitle = this.displayTitle,

            race = this.race,
            displayRace = this.displayRace,

            hp = this.hp,
            shieldPower = this.shieldPower,
            defense = this.defense,
            energy = this.energy,
            power = this.power,
            shots = this.shots,
            colorType = this.colorType,

            burn = this.burn,
            cryo = this.cryo,
            shock = this.shock,
            acid = this.acid,

            burnResist = this.burnResist,
            cryoResist = this.cryoResist,
            shockResist = this.shockResist,
            acidResist = this.acidResist,
            stasisResist = this.stasisResist,
            hackResist = this.hackResist,
            decayResist = this.decayResist,
            panicResist = this.panicResist,

            combat = this.combat,
            intel = this.intel,
            support = this.support,
            medic = this.medic,

            super = this.super,
            superValue = this.superValue,

            ability = this.ability,
            abilityValue = this.abilityValue,
            abilityLimit = this.abilityLimit,

            missionLog = this.missionLog,
            missionLogValue = this.missionLogValue,

            shoutout = this.shoutout,

            specialAttackTurn = this.specialAttackTurn
        };
    }
    
    /// <summary>
    /// Looks the internal name up in the hero or the enemy name table depending on entityType and
    /// stores the localized result in displayName; for any other entityType the stored displayName
    /// is returned unchanged. System.Enum.Parse throws if name is not a member of the chosen row
    /// enum, and PlayerPrefs.GetInt returns 0 when no "Language" key is stored.
    /// </summary>
    public string GetEntityDisplayName(EntityType entityType) {
        switch(entityType) {
            case EntityType.PUFF:
                Google2u.CharacterNameDB.rowIds rowId = (Google2u.CharacterNameDB.rowIds)System.Enum.Parse(typeof(Google2u.CharacterNameDB.rowIds), name);
                displayName = Google2u.CharacterNameDB.Instance.GetRow(rowId).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
                break;

            case EntityType.ENEMY:
                Google2u.EnemyNameDB.rowIds enemyRowId = (Google2u.EnemyNameDB.rowIds)System.Enum.Parse(typeof(Google2u.EnemyNameDB.rowIds), name);
                displayName = Google2u.EnemyNameDB.Instance.GetRow(enemyRowId).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
                break;
        }
        return displayName;
    }

    /// <summary>
    /// Refreshes displayTitle from TitleDB in the stored language before returning it;
    /// GetEntityRace does the same for displayRace.
    /// </summary>
    public string GetEntityTitle() {
        displayTitle = Google2u.TitleDB.Instance.GetRow(title).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
        return displayTitle;
    }

    public string GetEntityRace() {
        displayRace = Google2u.RaceDB.Instance.GetRow(race).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
        return displayRace;
    }

    /// <summary>
    /// Picks the column with GameManager.language, unlike the PlayerPrefs lookups around it.
    /// </summary>
    public string GetShoutOut() {
        return Google2u.ShoutoutDB.Instance.GetRow(shoutout).GetStringDataByIndex(GameManager.language);
    }

    /// <summary>
    /// Counts the thresholds 20, 40, 60 and so on that lie strictly below level, which gives (level
    /// - 1) / 20 for positive levels: level 20 gives 0, 21 gives 1, 40 gives 1 and 45 gives 2.
    /// </summary>
    public int GetRank() {
        int rank = 0;
        
        for(int i=20; i<level; i+=20) {
            if(level >= i) {
                rank += 1;
            }
        }

        return rank;
    }

    /// <summary>
    /// Scans the whole metadata list and keeps the maxRank of the last entry whose name matches;
    /// returns 0 when no entry matches.
    /// </summary>
    public int GetMaxRank() {
        int maxRank = 0;
        for(int i=0; i<CharacterDataUtility.Instance.characterMetadata.list.Count; i++) {
            if(CharacterDataUtility.Instance.characterMetadata.list[i].name == this.name) {
                maxRank = CharacterDataUtility.Instance.characterMetadata.list[i].maxRank;
            }
        }

        return maxRank;
	}

	/// <summary>
	/// True when the next rank would reach maxRank: with maxRank 3, levels 41 to 60 give rank 2,
	/// and 2 + 1 == 3.
	/// </summary>
	public bool isMaxedRank {
		get {
			if(this.GetRank() + 1 == this.GetMaxRank()) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True only at exactly maxRank * 20, such as level 60 when maxRank is 3; any other level gives
	/// false.
	/// </summary>
	public bool isMaxedProgress {
		get {
			if(this.level == this.GetMaxRank() * 20) {
				return true;
			}
			return false;
		}
	}

    /// <summary>
    /// Returns the requirement list for the current rank, so rank 0 reads rankRequirements[0]. The
    /// last matching metadata entry wins, an empty list comes back when no entry matches, and the
    /// rank must be a valid index into rankRequirements.
    /// </summary>
    public List<LootData> GetRankUpRequirements() {
        List<LootData> temp = new List<LootData>();

        for (int i = 0; i < CharacterDataUtility.Instance.characterMetadata.list.Count; i++) {
            if (CharacterDataUtility.Instance.characterMetadata.list[i].name == this.name) {
                temp = CharacterDataUtility.Instance.characterMetadata.list[i].rankRequirements[GetRank()].list;
            }
        }

        return temp;
    }



    public string GetSuperName() {
        return Google2u.SuperDB.Instance.GetRow(super).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
    }

    /// <summary>
    /// Finds the description row by converting the super's enum name into a SuperDescriptionDB row
    /// id, so both tables must share member names. A {0} placeholder in the text is filled with
    /// superValue, for example "Heals {0}" with 1.5 becomes "Heals 1.5".
    /// </summary>
    public string GetSuperDescription() {
        string superDescription = Google2u.SuperDescriptionDB.Instance.GetRow((Google2u.SuperDescriptionDB.rowIds)System.Enum.Parse(typeof(Google2u.SuperDescriptionDB.rowIds), super.ToString())).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));

        if (superDescription.Contains("{0}")) {
            superDescription = string.Format(superDescription, superValue);
        }
        return superDescription;
    }

    public string GetAbilityName() {
        return Google2u.AbilityDB.Instance.GetRow(ability).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
    }

    /// <summary>
    /// Same lookup and {0} substitution as GetSuperDescription, using AbilityDescriptionDB and
    /// abilityValue.
    /// </summary>
    public string GetAbilityDescription() {
        string abilityDescription = Google2u.AbilityDescriptionDB.Instance.GetRow((Google2u.AbilityDescriptionDB.rowIds)System.Enum.Parse(typeof(Google2u.AbilityDescriptionDB.rowIds), ability.ToString())).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));

        if (abilityDescription.Contains("{0}")) {
            abilityDescription = string.Format(abilityDescription, abilityValue);
        }
        return abilityDescription;
    }

    /// <summary>
    /// Loads the prefab at Pods/&lt;name&gt;Pod and calls InitializeStats with this character and 0
    /// on the CombatCharacter of the loaded asset itself, not on a scene copy.
    /// </summary>
    public GameObject GetPod() {
        string podPath = string.Format("Pods/{0}Pod", name);
        GameObject podPrefab = Resources.Load(podPath) as GameObject;
        podPrefab.GetComponent<CombatCharacter>().InitializeStats(this, 0);
        return podPrefab;
    }

    /// <summary>
    /// Unlike GetPod, returns the prefab at Enemies/&lt;name&gt; without any stat setup.
    /// </summary>
    public GameObject GetEnemy() {
        string enemyPath = "Enemies/" + name;
        GameObject enemyPrefab = Resources.Load(enemyPath) as GameObject;
        return enemyPrefab;
    }

    public Sprite GetCard() {
        return CharacterDataUtility.Instance.GetCard(name);
    }

    /// <summary>
    /// Recomputed on every read from the rarity lists through CharacterDataUtility; nothing is
    /// stored on the character.
    /// </summary>
    public int rarity {
        get { return CharacterDataUtility.Instance.GetCharacterRarity(this.name); }
    }

    public Sprite GetSuperIcon() {
        return CharacterDataUtility.Instance.GetSuperIcon(super);
    }

	/// <summary>
	/// True when either the race or the color type matches the current special event's bonus;
	/// SpecialEventManager.Instance and its eventData must exist.
	/// </summary>
	public bool hasEventBonus {
		get {
			if(this.race == SpecialEventManager.Instance.eventData.raceBonus || this.colorType == SpecialEventManager.Instance.eventData.colorBonus) {
				return true;
			}
			return false;
		}
	}
}
