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
	public sealed class CharacterNameDB : IGoogle2uDB
	{
		public enum rowIds
		{
			Null = 0,
			Buddy = 1,
			Chloe = 2,
			Sparky = 3,
			Cluck = 4,
			Hurg = 5,
			Scorch = 6,
			Boaris = 7,
			Bubbles = 8,
		}
		public string[] rowNames = {
			"Null",
			"Buddy",
			"Chloe",
			"Sparky",
			"Cluck",
			"Hurg",
			"Scorch",
			"Boaris",
			"Bubbles"
		};

		public List<CharacterNameDBRow> Rows = new List<CharacterNameDBRow>();

		class NestedCharacterNameDB
		{
			internal static readonly CharacterNameDB instance = new CharacterNameDB();
		}

		private CharacterNameDB ()
		{
			Rows.Add(new CharacterNameDBRow ( "Null"	// ID=Null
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
			Rows.Add(new CharacterNameDBRow ( "Buddy"	// ID=Buddy
										, "Buddy"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Chloe"	// ID=Chloe
										, "Chloe"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Sparky"	// ID=Sparky
										, "Sparky"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Cluck"	// ID=Cluck
										, "Cluck"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Hurg"	// ID=Hurg
										, "Hurg"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Scorch"	// ID=Scorch
										, "Scorch"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Boaris"	// ID=Boaris
										, "Boaris"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new CharacterNameDBRow ( "Bubbles"	// ID=Bubbles
										, "Bubbles"		//English 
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
		public static CharacterNameDB Instance { get { return CharacterNameDB.NestedCharacterNameDB.instance; } }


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
		
		public CharacterNameDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			CharacterNameDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public CharacterNameDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			CharacterNameDBRow rowResult = null;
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
