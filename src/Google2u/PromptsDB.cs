using System;
using System.Collections.Generic;
using Google2u;
using UnityEngine;
using Google2u;
/// <summary>
/// Warning!!! WARING!!! WARNING!!!
/// THIS CODE IS AUTO GENERATED!
/// ANY CHANGES WILL GET OVERWRITTEN!!!
/// </summary>

namespace Google2u
{
	public sealed class PromptsDB : IGoogle2uDB
	{
		public enum rowIds
		{
			Null = 0,
			UhOh = 1,
			Awesome = 2,
			AdNotAvailable = 3,
			AdFailed = 4,
			AdSkipped = 5,
			CollectCard = 6,
			DeployedMission = 7,
			EquippedTech = 8,
			GuestAccount = 9,
			GuestInfo = 10,
			HeroUnlocked = 11,
			InsufficientCrystalDescription = 12,
			LevelToRankUp = 13,
			NoCards = 14,
			NoCoin = 15,
			NoCrystal = 16,
			NoFreeGift = 17,
			NoInternet = 18,
			NoItems = 19,
			NoLoot = 20,
			NoStamina = 21,
			NoSuper = 22,
			OneHeroRequired = 23,
			RateUs = 24,
			RateUsDescription = 25,
			Revive = 26,
			SpeedUpMissionDescription = 27,
			StaminaRefilled = 28,
			UpdateApp = 29,
			LevelLocked = 30,
			ProgressLocked = 31,
		}
		public string[] rowNames = {
			"Null",
			"UhOh",
			"Awesome",
			"AdNotAvailable",
			"AdFailed",
			"AdSkipped",
			"CollectCard",
			"DeployedMission",
			"EquippedTech",
			"GuestAccount",
			"GuestInfo",
			"HeroUnlocked",
			"InsufficientCrystalDescription",
			"LevelToRankUp",
			"NoCards",
			"NoCoin",
			"NoCrystal",
			"NoFreeGift",
			"NoInternet",
			"NoItems",
			"NoLoot",
			"NoStamina",
			"NoSuper",
			"OneHeroRequired",
			"RateUs",
			"RateUsDescription",
			"Revive",
			"SpeedUpMissionDescription",
			"StaminaRefilled",
			"UpdateApp",
			"LevelLocked",
			"ProgressLocked"
		};

		public List<PromptsDBRow> Rows = new List<PromptsDBRow>();

		class NestedPromptsDB
		{
			internal static readonly PromptsDB instance = new PromptsDB();
		}

		private PromptsDB ()
		{
			Rows.Add(new PromptsDBRow ( "Null"	// ID=Null
										, string.Empty		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "UhOh"	// ID=UhOh
										, "Uh oh!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "Awesome"	// ID=Awesome
										, "Awesome!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "AdNotAvailable"	// ID=AdNotAvailable
										, "No video is available right now. Please try again later."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "AdFailed"	// ID=AdFailed
										, "The video could not be played. Please try again later."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "AdSkipped"	// ID=AdSkipped
										, "The video was skipped, so no reward was given."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "CollectCard"	// ID=CollectCard
										, "Collect more {0} cards\\nto unlock this hero!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "DeployedMission"	// ID=DeployedMission
										, "{0}, {1} and {2} are on their way!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "EquippedTech"	// ID=EquippedTech
										, "{0} is now equipped!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "GuestAccount"	// ID=GuestAccount
										, "Guest Account"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "GuestInfo"	// ID=GuestInfo
										, "Play as a guest?\\nYour progress is kept on this device only."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "HeroUnlocked"	// ID=HeroUnlocked
										, "{0} has joined your team!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "InsufficientCrystalDescription"	// ID=InsufficientCrystalDescription
										, "You do not have enough Hex Crystals."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "LevelToRankUp"	// ID=LevelToRankUp
										, "{0} must reach level {1} to rank up."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoCards"	// ID=NoCards
										, "You need more {0} cards."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoCoin"	// ID=NoCoin
										, "You do not have enough Hex Coins."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoCrystal"	// ID=NoCrystal
										, "You do not have enough Hex Crystals."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoFreeGift"	// ID=NoFreeGift
										, "Your free gift is not ready yet. Come back later!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoInternet"	// ID=NoInternet
										, "No internet connection. Please try again later."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoItems"	// ID=NoItems
										, "There are no more items to buy."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoLoot"	// ID=NoLoot
										, "You do not have enough loot."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoStamina"	// ID=NoStamina
										, "You are out of energy!\\nRefill it for {0} Hex Crystals?"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "NoSuper"	// ID=NoSuper
										, "{0} cannot use a super right now."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "OneHeroRequired"	// ID=OneHeroRequired
										, "Your team needs at least one hero."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "RateUs"	// ID=RateUs
										, "Rate Us"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "RateUsDescription"	// ID=RateUsDescription
										, "Enjoying the game? Please take a moment to rate it!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "Revive"	// ID=Revive
										, "Revive your team for {0} Hex Crystals?\\nYou have {1} Hex Crystals."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "SpeedUpMissionDescription"	// ID=SpeedUpMissionDescription
										, "Finish this mission now for {0} Hex Crystals?"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "StaminaRefilled"	// ID=StaminaRefilled
										, "Your energy is full again!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "UpdateApp"	// ID=UpdateApp
										, "A new version is available.\\nUpdate the game to join this event!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "LevelLocked"	// ID=LevelLocked
										, "Reach player level {0} to unlock this!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new PromptsDBRow ( "ProgressLocked"	// ID=ProgressLocked
										, "Clear {0} levels to unlock this!"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
		}

		// lazy ass accessors
		public static PromptsDB Instance { get { return PromptsDB.NestedPromptsDB.instance; } }


		// BEGIN implement IGoogle2uDBKRow<IGoogle2uRow>
		
		public IGoogle2uRow GetGenRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			IGoogle2uRow rowResult = null;
			try {
				rowResult = (IGoogle2uRow)Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return rowResult;
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			IGoogle2uRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID] as IGoogle2uRow;
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public PromptsDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			PromptsDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public PromptsDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			PromptsDBRow rowResult = null;
			try {
				rowResult = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return rowResult;
		}

		// END implement IGoogle2uDBKRow<IGoogle2uRow>
	}
}
