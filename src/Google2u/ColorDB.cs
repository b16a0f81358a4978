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
	public sealed class ColorDB : IGoogle2uDB
	{
		public enum rowIds
		{
			None = 0,
			Red = 1,
			Green = 2,
			Blue = 3,
			Yellow = 4,
			Purple = 5,
		}
		public string[] rowNames = {
			"None",
			"Red",
			"Green",
			"Blue",
			"Yellow",
			"Purple"
		};

		public List<ColorDBRow> Rows = new List<ColorDBRow>();

		class NestedColorDB
		{
			internal static readonly ColorDB instance = new ColorDB();
		}

		private ColorDB ()
		{
			Rows.Add(new ColorDBRow ( "None"	// ID=None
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
			Rows.Add(new ColorDBRow ( "Red"	// ID=Red
										, "Red"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new ColorDBRow ( "Green"	// ID=Green
										, "Green"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new ColorDBRow ( "Blue"	// ID=Blue
										, "Blue"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new ColorDBRow ( "Yellow"	// ID=Yellow
										, "Yellow"		//English 
										, string.Empty		//Japanese 
										, string.Empty		//German 
										, string.Empty		//Spanish 
										, string.Empty		//Chinese 
										, string.Empty		//Italian 
										, string.Empty		//French 
										, string.Empty		//Korean 
										, string.Empty		//Portuguese 
						));
			Rows.Add(new ColorDBRow ( "Purple"	// ID=Purple
										, "Purple"		//English 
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
		public static ColorDB Instance { get { return ColorDB.NestedColorDB.instance; } }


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
		
		public ColorDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			ColorDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public ColorDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			ColorDBRow rowResult = null;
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
