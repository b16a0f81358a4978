/*
 * Holds one row of localized text as nine language strings, trimmed when the row is built. Values
 * are read by column position (0 to 8) or by exact column name, and an unknown position or name
 * gives an empty string. The shown database classes build these rows with an English string and an
 * empty string for every other language.
 */
using System;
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
	[System.Serializable]
	public class LootDBRow : IGoogle2uRow
	{
		public string _English; // RawName: "English"
		public string _Japanese; // RawName: "Japanese"
		public string _German; // RawName: "German"
		public string _Spanish; // RawName: "Spanish"
		public string _Chinese; // RawName: "Chinese"
		public string _Italian; // RawName: "Italian"
		public string _French; // RawName: "French"
		public string _Korean; // RawName: "Korean"
		public string _Portuguese; // RawName: "Portuguese"

		/// <summary>
		/// The ID argument is accepted but not stored, so a row does not know its own key and
		/// lookups depend on its position in the owning list. Every other argument must be non-null
		/// because Trim is called on each.
		/// </summary>
		public LootDBRow(	// ID=Null
									string __ID
									, string __English
									, string __Japanese
									, string __German
									, string __Spanish
									, string __Chinese
									, string __Italian
									, string __French
									, string __Korean
									, string __Portuguese
								)
		{
			_English = __English.Trim();
			_Japanese = __Japanese.Trim();
			_German = __German.Trim();
			_Spanish = __Spanish.Trim();
			_Chinese = __Chinese.Trim();
			_Italian = __Italian.Trim();
			_French = __French.Trim();
			_Korean = __Korean.Trim();
			_Portuguese = __Portuguese.Trim();
		}


		// BEGIN implement IGoogle2uRow
		public int Length { get { return 9; } }
		/// <summary>
		/// Positions run 0 to 8, matching the Length of 9.
		/// </summary>
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		public string GetStringDataByIndex (int index)
		{
			string result = string.Empty;
			// The case order follows the constructor's language order, from 0 = English to 8 =
			// Portuguese. An index outside that range, such as 9 or -1, matches no case and
			// returns the empty string instead of throwing.
			switch(index) {
				case 0:
					result = _English.ToString();
					break;
				case 1:
					result = _Japanese.ToString();
					break;
				case 2:
					result = _German.ToString();
					break;
				case 3:
					result = _Spanish.ToString();
					break;
				case 4:
					result = _Chinese.ToString();
					break;
				case 5:
					result = _Italian.ToString();
					break;
				case 6:
					result = _French.ToString();
					break;
				case 7:
					result = _Korean.ToString();
					break;
				case 8:
					result = _Portuguese.ToString();
					break;
			}
			return result;
		}

		public string GetStringData (string colID)
		{
			string result = string.Empty;
			// Matching is exact and case-sensitive, so "english" returns the empty string.
			switch(colID) {
				case "English":
					result = _English.ToString();
					break;
				case "Japanese":
					result = _Japanese.ToString();
					break;
				case "German":
					result = _German.ToString();
					break;
				case "Spanish":
					result = _Spanish.ToString();
					break;
				case "Chinese":
					result = _Chinese.ToString();
					break;
				case "Italian":
					result = _Italian.ToString();
					break;
				case "French":
					result = _French.ToString();
					break;
				case "Korean":
					result = _Korean.ToString();
					break;
				case "Portuguese":
					result = _Portuguese.ToString();
					break;
			}
			return result;
		}
		// END implement IGoogle2uRow

		public override string ToString ()
		{
			// For the StickyStuff row this gives "{English : Sticky Stuff} {Japanese : } " and so
			// on through Portuguese, with a trailing space.
			string output = string.Empty;
			output = output + "{English : " + _English.ToString() + "} ";
			output = output + "{Japanese : " + _Japanese.ToString() + "} ";
			output = output + "{German : " + _German.ToString() + "} ";
			output = output + "{Spanish : " + _Spanish.ToString() + "} ";
			output = output + "{Chinese : " + _Chinese.ToString() + "} ";
			output = output + "{Italian : " + _Italian.ToString() + "} ";
			output = output + "{French : " + _French.ToString() + "} ";
			output = output + "{Korean : " + _Korean.ToString() + "} ";
			output = output + "{Portuguese : " + _Portuguese.ToString() + "} ";
			return output;
		}
	}
}
