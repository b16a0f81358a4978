/*
 * Picks and remembers one quick loot reward per chapter and level per day. Each reward is stored
 * in PlayerPrefs under QLR_C{chapter}L{level} as type.item@dayOfYear, for example
 * LOOT.GlowyStuff@45, where type is HERO, LOOT or RSRC. GetQuickLootRewardForLevel regenerates the
 * stored entry when it is missing, has no @, or carries a day of year different from the one
 * UnbiasedTime reports, then parses it back into a list of Reward objects. The same Awake
 * singleton pattern keeps the manager unique.
 */
using UnityEngine;
using System.Collections.Generic;

using Google2u;
using System.Linq;

public class QuickLootRewardDataManager : MonoBehaviour
{


    #region Variable Declaration
    static QuickLootRewardDataManager _instance;
    #endregion

    #region Properties
    public static QuickLootRewardDataManager Instance
    {
        get
        {
            return _instance;
        }
    }
    #endregion

    #region Unity Defaults
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    #endregion

    #region Methods
    public void GenerateQuickLootReward(int chapterIndex, int levelIndex)
    {
        string key = string.Format("QLR_C{0}L{1}", chapterIndex, levelIndex);
        // Overwrites any earlier reward stored for the same level.
        PlayerPrefs.SetString(key, RandomizeReward(chapterIndex, levelIndex));
    }

    string RandomizeReward(int _chapterIndex, int _levelIndex)
    {
        string type = string.Empty;
        string targetItem = string.Empty;

        string result = "{0}.{1}@{2}";

        // Random.value lies in 0 to 1 inclusive, so about 70% of rolls pick the item type: even
        // level indexes give HERO, odd ones give LOOT, and the rest give RSRC. Level 4 with a roll
        // of 0.5 gives HERO; level 3 with a roll of 0.8 gives RSRC.
        float val = Random.value;
        if (_levelIndex % 2 == 0)
        {
            if (val <= 0.7f)
            {
                type = "HERO";
            }
            else type = "RSRC";
        }
        else
        {
            if (val <= 0.7f)
            {
                type = "LOOT";
            }
            else type = "RSRC";
        }

        if (type == "HERO")
        {
            //Generate Hero
            bool unlockedCardExists = false;
            // Keeps drawing common cards until one is unlocked, so it needs at least one unlocked
            // common card to finish.
            while (!unlockedCardExists)
            {
                targetItem = GameSettings.commonCards[Random.Range(0, GameSettings.commonCards.Count)].ToString();
                if (CharacterDataManager.Instance.IsUnlocked(targetItem))
                    unlockedCardExists = true;
            }//End of while loop

            result = string.Format(result, type, targetItem, UnbiasedTime.Instance.Now().DayOfYear);
        }//End of if (type == "HERO")
        else if (type == "LOOT")
        {
            //Generate Loot
            List<Loot> list = ChapterManager.Instance.GetPotentialLoots(_chapterIndex);
            // Assumes the chapter has at least one potential loot; with an empty list,
            // Random.Range returns index 0 and the indexer throws.
            targetItem = list[Random.Range(0, list.Count)].ToString();

            result = string.Format(result, type, targetItem, UnbiasedTime.Instance.Now().DayOfYear);
        }//End of else if (type == "LOOT")
        else if (type == "RSRC")
        {
            //Generate Resource
            targetItem = "Coin";
            // Resources are always coins; the amount is set when the reward is read, not here.
            result = string.Format(result, type, targetItem, UnbiasedTime.Instance.Now().DayOfYear);
        }//End of else if (type == "RSRC")
        else
        {
            Debug.LogError("Type does not exist");
        }//End of else

        return result;
    }



    public List<Reward> GetQuickLootRewardForLevel(int chapterIndex, int levelIndex)
    {
        string key = string.Format("QLR_C{0}L{1}", chapterIndex, levelIndex);
        string type = string.Empty;
        string targetItem = string.Empty;
        string savedDay = string.Empty;

        #region Check if there is a currently stored reward or generate a new one
        if (!PlayerPrefs.HasKey(key))  //If a random reward has not yet been generated for this level.
        {
            GenerateQuickLootReward(chapterIndex, levelIndex);
        }//End of if (!PlayerPrefs.HasKey(key))
        else if (!PlayerPrefs.GetString(key).Contains("@")) //Generate new reward if the save does not end with @DOY
        {
            GenerateQuickLootReward(chapterIndex, levelIndex);

        }//End of else if (!PlayerPrefs.GetString(key).Contains("@"))
        else //If there is already a generated random reward
        {
            savedDay = PlayerPrefs.GetString(key);
            // Takes the text after the first @; int.Parse throws if that text is not a number.
            savedDay = savedDay.Substring(savedDay.IndexOf("@") + 1);
            //If current day is different from saved day then generate new rewards!
            if (int.Parse(savedDay) != UnbiasedTime.Instance.Now().DayOfYear)
            {
                GenerateQuickLootReward(chapterIndex, levelIndex);
            }
        }//End of else
        #endregion

        #region Parse the saved QLR string and get quick reward details from it
        // Parsing relies on the first . coming before the @: from LOOT.GlowyStuff@45 the type is
        // LOOT and the item is GlowyStuff.
        type = PlayerPrefs.GetString(key);
        type = type.Substring(0, type.IndexOf("."));

        targetItem = PlayerPrefs.GetString(key);
        targetItem = targetItem.Substring(targetItem.IndexOf(".") + 1);
        targetItem = targetItem.Substring(0, targetItem.IndexOf("@")); //Ignore @DOY 
        #endregion


        //Get the rewards
        List<Reward> rewards = new List<Reward>();
        // Every reward list starts with 50 EXP; RSRC adds 200 coins, while HERO and LOOT add 100
        // coins plus the item.
        rewards.Add(new Reward(RewardType.EXP, 50)); //add experience

        switch (type)
        {
            case "RSRC":
                rewards.Add(new Reward(RewardType.COIN, 200));
                break;

            case "HERO":
                // Enum.Parse throws if the stored name is not a CharacterNameDB row id.
                Google2u.CharacterNameDB.rowIds heroID = (Google2u.CharacterNameDB.rowIds)System.Enum.Parse(typeof(Google2u.CharacterNameDB.rowIds), targetItem);

                //UNLOCK EPIC & LEGENDARY THROUGH DEDICATED GAME MODES!
                if (GameSettings.epicCards.Contains(heroID) || GameSettings.legendaryCards.Contains(heroID))
                {
                    // Epic or legendary heroes are swapped for a random common card before being
                    // granted.
                    heroID = GameSettings.commonCards[Random.Range(0, GameSettings.commonCards.Count)];
                }

                rewards.Add(new Reward(RewardType.COIN, 100));
                rewards.Add(new Reward(heroID, 1, !CharacterDataManager.Instance.HasCharacter(heroID.ToString())));
                break;
            case "LOOT":
                Loot loot = (Loot)System.Enum.Parse(typeof(Loot), targetItem);
                // If the stored loot is no longer among the chapter's potential loots, a random
                // one from that list replaces it, and two units are granted.
                if (!ChapterManager.Instance.GetPotentialLoots(chapterIndex).Contains(loot))
                {
                    loot = ChapterManager.Instance.GetPotentialLoots(chapterIndex)[UnityEngine.Random.Range(0, ChapterManager.Instance.GetPotentialLoots(chapterIndex).Count)];
                }

                rewards.Add(new Reward(RewardType.COIN, 100));
                rewards.Add(new Reward(loot, 2, false));
                break;

            default:
                Debug.LogError("UNHANDLED CASE IN GETTING REWARD LIST");
                break;
        }

        return rewards;
    }
    #endregion
}
