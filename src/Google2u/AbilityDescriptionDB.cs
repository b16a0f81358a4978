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
	public sealed class AbilityDescriptionDB : IGoogle2uDB
	{
		public enum rowIds
		{
			Null = 0,
			CHEERLEADER = 1,
			BATTLETHEME = 2,
			SHOCKPROOF = 3,
			BURNPROOF = 4,
			CRYOPROOF = 5,
			ACIDPROOF = 6,
			FREEFLOW = 7,
			ANTIVIRUS = 8,
			MAINTENANCE = 9,
			TRANQUILITY = 10,
			MARKSMAN = 11,
			SUPERHERO = 12,
			BOUNCER = 13,
			TOUGHGUY = 14,
			SUPPLIER = 15,
			SUPERCHARGER = 16,
			LOOTER = 17,
		}
		public string[] rowNames = {
			"Null",
			"CHEERLEADER",
			"BATTLETHEME",
			"SHOCKPROOF",
			"BURNPROOF",
			"CRYOPROOF",
			"ACIDPROOF",
			"FREEFLOW",
			"ANTIVIRUS",
			"MAINTENANCE",
			"TRANQUILITY",
			"MARKSMAN",
			"SUPERHERO",
			"BOUNCER",
			"TOUGHGUY",
			"SUPPLIER",
			"SUPERCHARGER",
			"LOOTER"
		};

		public List<AbilityDescriptionDBRow> Rows = new List<AbilityDescriptionDBRow>();

		class NestedAbilityDescriptionDB
		{
			internal static readonly AbilityDescriptionDB instance = new AbilityDescriptionDB();
		}

		private AbilityDescriptionDB ()
		{
			Rows.Add(new AbilityDescriptionDBRow ( "Null"	// ID=Null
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
			Rows.Add(new AbilityDescriptionDBRow ( "CHEERLEADER"	// ID=CHEERLEADER
										, "The team starts each battle with {0}% more health."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "BATTLETHEME"	// ID=BATTLETHEME
										, "Below half health, the team gains {0}% power."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "SHOCKPROOF"	// ID=SHOCKPROOF
										, "The team gains {0} shock resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "BURNPROOF"	// ID=BURNPROOF
										, "The team gains {0} burn resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "CRYOPROOF"	// ID=CRYOPROOF
										, "The team gains {0} cryo resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "ACIDPROOF"	// ID=ACIDPROOF
										, "The team gains {0} acid resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "FREEFLOW"	// ID=FREEFLOW
										, "The team gains {0} stasis resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "ANTIVIRUS"	// ID=ANTIVIRUS
										, "The team gains {0} hack resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "MAINTENANCE"	// ID=MAINTENANCE
										, "The team gains {0} decay resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "TRANQUILITY"	// ID=TRANQUILITY
										, "The team gains {0} panic resistance."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "MARKSMAN"	// ID=MARKSMAN
										, "The team gains {0}% power."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "SUPERHERO"	// ID=SUPERHERO
										, "Below half health, supers are {0}% stronger."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "BOUNCER"	// ID=BOUNCER
										, "Shots bounce {0} more times."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "TOUGHGUY"	// ID=TOUGHGUY
										, "Below half health, the team gains {0} defense."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "SUPPLIER"	// ID=SUPPLIER
										, "Below half health, the team gains {0} extra shots."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "SUPERCHARGER"	// ID=SUPERCHARGER
										, "The team gains {0}% more energy."		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDescriptionDBRow ( "LOOTER"	// ID=LOOTER
										, "Coin rewards are {0}% bigger."		//English 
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
		public static AbilityDescriptionDB Instance { get { return AbilityDescriptionDB.NestedAbilityDescriptionDB.instance; } }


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
		
		public AbilityDescriptionDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			AbilityDescriptionDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public AbilityDescriptionDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			AbilityDescriptionDBRow rowResult = null;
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
