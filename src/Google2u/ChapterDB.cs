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
	public sealed class ChapterDB : IGoogle2uDB
	{
		public enum rowIds
		{
			Null = 0,
			Chapter0 = 1,
		}
		public string[] rowNames = {
			"Null",
			"Chapter0"
		};

		public List<ChapterDBRow> Rows = new List<ChapterDBRow>();

		class NestedChapterDB
		{
			internal static readonly ChapterDB instance = new ChapterDB();
		}

		private ChapterDB ()
		{
			Rows.Add(new ChapterDBRow ( "Null"	// ID=Null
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
			Rows.Add(new ChapterDBRow ( "Chapter0"	// ID=Chapter0
										, "Puff Plains"		//English 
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
		public static ChapterDB Instance { get { return ChapterDB.NestedChapterDB.instance; } }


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
		
		public ChapterDBRow GetRow(rowIds in_RowID) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			ChapterDBRow rowResult = null;
			try {
				rowResult = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rowResult;
		}
		
		public ChapterDBRow GetRow(string in_RowString) 	// NOTE: This function returns a READ-ONLY ROW object, NOT the DB ITSELF!!!
		{
			ChapterDBRow rowResult = null;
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
