/*
 * Stores one row of the colour-name text table: nine language texts, trimmed when the row is built
 * and read back by column number, by language name or as one summary string. The indexer forwards
 * to GetStringDataByIndex, and both lookups use the same order: English 0, Japanese 1, German 2,
 * Spanish 3, Chinese 4, Italian 5, French 6, Korean 7, Portuguese 8.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class ColorDBRow : IGoogle2uRow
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
		public ColorDBRow(   string __ID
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
			// Each cell is trimmed, so "  Red " is stored as "Red"; passing null throws before the
			// row exists.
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

		/// <summary>
		/// Callers can loop i from 0 to Length - 1 over the indexer to visit every language.
		/// </summary>
		public int Length { get { return 9; } }
		
		public string this[int i]
		{
			get
			{
				return this.GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex(int index)
		{
			string value = string.Empty;
			// An index with no case, for example 9, leaves value as string.Empty.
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
			// Unrecognised or differently cased names, like "english", return string.Empty, not an
			// error.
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
			// Pieces are joined in index order with a space after each closing brace, so the text
			// ends in a space.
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
