/*
 * Represents one entry of the combat text table with its wording in nine languages. The
 * constructor trims and stores each text, and after that the row is only read.
 * GetStringDataByIndex and the indexer map a number to a language, GetStringData maps a language
 * name, and ToString lists every language with its text. Length tells callers how many positions
 * the index lookups accept.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class CombatDBRow : IGoogle2uRow
	{
		public string _English;
		public string _Japanese;
		public string _German;
		public string _Spanish;
		public string _Chinese;
		public string _Italian;
		public string _French;
		public string _Korean;
		public string _Portuguese;
		
		private static Dictionary<string, int> _columnStringToIntDictionary;
		public CombatDBRow(   string __ID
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
			// Stored text is trimmed, so surrounding spaces or line breaks from the sheet are
			// dropped; every argument must be non-null for Trim to succeed.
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

		public int Length { get { return 9; } }
		
		public string this[int i]
		{
			get
			{
				// Gives the same result as GetStringDataByIndex, so row[6] returns the French
				// text.
				return this.GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex(int index)
		{
			string value = string.Empty;
			// Only 0 through 8 are mapped, in the order English, Japanese, German, Spanish,
			// Chinese, Italian, French, Korean, Portuguese; any other number returns string.Empty.
			switch( index)
			{
				case 0:
					value = _English.ToString();
					break;
				case 1:
					value = _Japanese.ToString();
					break;
				case 2:
					value = _German.ToString();
					break;
				case 3:
					value = _Spanish.ToString();
					break;
				case 4:
					value = _Chinese.ToString();
					break;
				case 5:
					value = _Italian.ToString();
					break;
				case 6:
					value = _French.ToString();
					break;
				case 7:
					value = _Korean.ToString();
					break;
				case 8:
					value = _Portuguese.ToString();
					break;
			}
			return value;
		}
		
		public string GetStringData(string colID)
		{
			string value = string.Empty;
			// Lookup is by exact, case-sensitive name; a name not listed below, or null, returns
			// string.Empty.
			switch( colID)
			{
				case "English":
					value = _English.ToString();
					break;
				case "Japanese":
					value = _Japanese.ToString();
					break;
				case "German":
					value = _German.ToString();
					break;
				case "Spanish":
					value = _Spanish.ToString();
					break;
				case "Chinese":
					value = _Chinese.ToString();
					break;
				case "Italian":
					value = _Italian.ToString();
					break;
				case "French":
					value = _French.ToString();
					break;
				case "Korean":
					value = _Korean.ToString();
					break;
				case "Portuguese":
					value = _Portuguese.ToString();
					break;
			}
			return value;
		}
		
		public override string ToString()
		{
			// Each language adds "{Name : text} ", giving nine pieces in index order.
			string result = string.Empty;
			result += "{English : " + _English.ToString() + "} ";
			result += "{Japanese : " + _Japanese.ToString() + "} ";
			result += "{German : " + _German.ToString() + "} ";
			result += "{Spanish : " + _Spanish.ToString() + "} ";
			result += "{Chinese : " + _Chinese.ToString() + "} ";
			result += "{Italian : " + _Italian.ToString() + "} ";
			result += "{French : " + _French.ToString() + "} ";
			result += "{Korean : " + _Korean.ToString() + "} ";
			result += "{Portuguese : " + _Portuguese.ToString() + "} ";
			return result;
		}
	}
}
