/*
 * Serializable description of one special event: its type, level scaling, featured loot, bonuses
 * and special-stamina rules. The constructor sets every field to fixed defaults, taking the active
 * flag from its argument and the minimum app version from the running Application.version.
 */
using UnityEngine;
using Google2u;

[System.Serializable]
public struct SpecialEventData
{
   public bool eventActive;
   public string minAppVersion;
   /// <summary>
   /// GetLevelName in EndGameManager uses its first three characters, so it must be at least three
   /// long.
   /// </summary>
   public string eventName;
   public SpecialEventType eventType;
   public int leaderboardVersion;
   public int levelCount;
   public int enemyStartLevel;
   public int blockStartLevel;
   public int enemyLevelScaling;
   public int blockLevelScaling;
   public Loot eventLoot;
   public ColorType colorBonus;
   public RaceDB.rowIds raceBonus;
   public int maxSpecialStamina;
   public float secondsPerSpecialStaminaGain;
   public int staminaRefillCrystalCost;
   public string endDate;

   public SpecialEventData(bool _eventActive)
   {
       this.eventActive = _eventActive;
       this.minAppVersion = Application.version;
       this.eventName = "Test Event";
       this.eventType = SpecialEventType.CompetitiveLeaderboard;
       this.leaderboardVersion = 0;
       this.levelCount = 1;
       this.enemyStartLevel = 1;
       this.blockStartLevel = 1;
       this.enemyLevelScaling = 1;
       this.blockLevelScaling = 1;
       this.eventLoot = Loot.StickyStuff;
       this.colorBonus = ColorType.Red;
       this.raceBonus = RaceDB.rowIds.Puff;
       this.maxSpecialStamina = 1;
       this.secondsPerSpecialStaminaGain = 999f;
       this.staminaRefillCrystalCost = 10;
       this.endDate = "01/01/2100 12:00:00";
   }
}
