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
	public sealed class AbilityDB : IGoogle2uDB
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

		public List<AbilityDBRow> Rows = new List<AbilityDBRow>();

		class NestedAbilityDB
		{
			internal static readonly AbilityDB instance = new AbilityDB();
		}

		private AbilityDB ()
		{
			Rows.Add(new AbilityDBRow ( "Null"	// ID=Null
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
			Rows.Add(new AbilityDBRow ( "CHEERLEADER"	// ID=CHEERLEADER
										, "Cheerleader"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "BATTLETHEME"	// ID=BATTLETHEME
										, "Battle Theme"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "SHOCKPROOF"	// ID=SHOCKPROOF
										, "Shockproof"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "BURNPROOF"	// ID=BURNPROOF
										, "Burnproof"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "CRYOPROOF"	// ID=CRYOPROOF
										, "Cryoproof"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "ACIDPROOF"	// ID=ACIDPROOF
										, "Acidproof"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "FREEFLOW"	// ID=FREEFLOW
										, "Free Flow"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "ANTIVIRUS"	// ID=ANTIVIRUS
										, "Antivirus"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "MAINTENANCE"	// ID=MAINTENANCE
										, "Maintenance"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "TRANQUILITY"	// ID=TRANQUILITY
										, "Tranquility"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "MARKSMAN"	// ID=MARKSMAN
										, "Marksman"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "SUPERHERO"	// ID=SUPERHERO
										, "Superhero"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "BOUNCER"	// ID=BOUNCER
										, "Bouncer"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "TOUGHGUY"	// ID=TOUGHGUY
										, "Tough Guy"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "SUPPLIER"	// ID=SUPPLIER
										, "Supplier"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "SUPERCHARGER"	// ID=SUPERCHARGER
										, "Supercharger"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new AbilityDBRow ( "LOOTER"	// ID=LOOTER
										, "Looter"		//English 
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
		public static AbilityDB Instance { get { return AbilityDB.NestedAbilityDB.instance; } }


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
		
		public AbilityDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			AbilityDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public AbilityDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			AbilityDBRow rowResult = null;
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
