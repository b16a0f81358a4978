/*
 * Holds one row of the character-name text table as nine language strings, trimmed once by the
 * constructor. The texts are read by position through the indexer or GetStringDataByIndex, by
 * language name through GetStringData, or all at once through ToString. Every path shares one
 * column order, English at 0 through Portuguese at 8.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class CharacterNameDBRow : IGoogle2uRow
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
		public CharacterNameDBRow(   string __ID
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
			// Trimming here keeps whitespace around sheet cells from reaching callers; a null
			// argument makes Trim throw, so every text must be supplied.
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
		/// Fixed at 9 to match cases 0 to 8 below; adding a language means changing this, both
		/// switches and ToString together.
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
			// Index 4 gives the Chinese text, while an index outside 0 to 8, such as -1 or 9,
			// matches no case and returns string.Empty rather than throwing.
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
			// Names match exactly and case-sensitively: "French" works, but "french", an unknown
			// name or null falls through and returns string.Empty.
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
			// The result reads "{English : a} {Japanese : b} " and so on in column order, ending
			// with a trailing space.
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
