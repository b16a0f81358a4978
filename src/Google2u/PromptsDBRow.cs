/*
 * Holds one prompt's text in nine language fields, each trimmed when the row is built. Callers
 * fetch a translation by position through the indexer or by exact language name, and both paths
 * return an empty string when nothing matches. Length gives the fixed column count so callers can
 * loop over positions 0 to 8.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	//Generated code. Do not modify!
	[Serializable]
	public class PromptsDBRow : IGoogle2uRow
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
		/// <summary>
		/// The first argument is accepted but not stored. Each text is trimmed of leading and
		/// trailing whitespace, so a null text argument throws.
		/// </summary>
		public PromptsDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese)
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

		/// <summary>
		/// This is fixed at 9 to match the positions 0 to 8 handled by GetStringDataByIndex.
		/// </summary>
		public int Length { get { return 9; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			// Position order is English, Japanese, German, Spanish, Chinese, Italian, French,
			// Korean, Portuguese. An index outside 0 to 8, such as 9 or -1, falls through and
			// returns an empty string instead of throwing.
			switch (index)
			{
				case 0 : ret = _English.ToString(); break;
				case 1 : ret = _Japanese.ToString(); break;
				case 2 : ret = _German.ToString(); break;
				case 3 : ret = _Spanish.ToString(); break;
				case 4 : ret = _Chinese.ToString(); break;
				case 5 : ret = _Italian.ToString(); break;
				case 6 : ret = _French.ToString(); break;
				case 7 : ret = _Korean.ToString(); break;
				case 8 : ret = _Portuguese.ToString(); break;
			}
			return ret;
		}
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			// Matching is exact and case-sensitive, so "english" or " English" returns an empty
			// string.
			switch (colID)
			{
				case "English" : ret = _English.ToString(); break;
				case "Japanese" : ret = _Japanese.ToString(); break;
				case "German" : ret = _German.ToString(); break;
				case "Spanish" : ret = _Spanish.ToString(); break;
				case "Chinese" : ret = _Chinese.ToString(); break;
				case "Italian" : ret = _Italian.ToString(); break;
				case "French" : ret = _French.ToString(); break;
				case "Korean" : ret = _Korean.ToString(); break;
				case "Portuguese" : ret = _Portuguese.ToString(); break;
			}
			return ret;
		}

		/// <summary>
		/// Produces braced name/value pairs in position order, each followed by a space, for
		/// example "{English : Hello} {Japanese : ...} ".
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			ret += "{English : " + _English.ToString() + "} ";
			ret += "{Japanese : " + _Japanese.ToString() + "} ";
			ret += "{German : " + _German.ToString() + "} ";
			ret += "{Spanish : " + _Spanish.ToString() + "} ";
			ret += "{Chinese : " + _Chinese.ToString() + "} ";
			ret += "{Italian : " + _Italian.ToString() + "} ";
			ret += "{French : " + _French.ToString() + "} ";
			ret += "{Korean : " + _Korean.ToString() + "} ";
			ret += "{Portuguese : " + _Portuguese.ToString() + "} ";
			return ret;
		}
		static Dictionary<string, int> pk = null;
	}
}
