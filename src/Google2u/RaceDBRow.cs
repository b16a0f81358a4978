/*
 * Holds one phrase in nine trimmed language strings and returns them by column position or by
 * exact language name. The constructor fills the fields once. The indexer forwards to
 * GetStringDataByIndex, while GetStringData and ToString read the same fields. The position order,
 * 0 English through 8 Portuguese, must stay in step with Length and with the name switch. A lookup
 * that matches nothing returns an empty string, not an error.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class RaceDBRow : IGoogle2uRow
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
		
		// Parameter Index Caching
		
		private static Dictionary<string, int> parameterIndices;
		
		/// <summary>
		/// Each language argument is trimmed before it is stored, so " Hola " is kept as "Hola".
		/// Trim is an instance call, so passing null for any language throws
		/// NullReferenceException.
		/// </summary>
		public RaceDBRow( string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese )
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
		/// The count is fixed at nine to match cases 0 to 8 in GetStringDataByIndex, so adding a
		/// language means updating both.
		/// </summary>
		public int Length { get { return 9; } }
		public string this[int i]  { get { return GetStringDataByIndex(i); } }
		
		/// <summary>
		/// An index outside 0 to 8, such as -1 or 9, matches no case and returns string.Empty.
		/// Index 3, for example, returns the Spanish text.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string ret = string.Empty;
			
			switch( index )
			{
				case 0:
					ret = _English.ToString();
					break;
				case 1:
					ret = _Japanese.ToString();
					break;
				case 2:
					ret = _German.ToString();
					break;
				case 3:
					ret = _Spanish.ToString();
					break;
				case 4:
					ret = _Chinese.ToString();
					break;
				case 5:
					ret = _Italian.ToString();
					break;
				case 6:
					ret = _French.ToString();
					break;
				case 7:
					ret = _Korean.ToString();
					break;
				case 8:
					ret = _Portuguese.ToString();
					break;
			}

			return ret;
		}

		/// <summary>
		/// Matching is exact and case-sensitive. "French" returns the French text, while "french"
		/// or "FR" falls through and returns string.Empty.
		/// </summary>
		public string GetStringData( string colID )
		{
			string ret = string.Empty;
			
			switch( colID )
			{
				case "English":
					ret = _English.ToString();
					break;
				case "Japanese":
					ret = _Japanese.ToString();
					break;
				case "German":
					ret = _German.ToString();
					break;
				case "Spanish":
					ret = _Spanish.ToString();
					break;
				case "Chinese":
					ret = _Chinese.ToString();
					break;
				case "Italian":
					ret = _Italian.ToString();
					break;
				case "French":
					ret = _French.ToString();
					break;
				case "Korean":
					ret = _Korean.ToString();
					break;
				case "Portuguese":
					ret = _Portuguese.ToString();
					break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Builds one "{Name : text} " block per language in index order, each ending with a space,
		/// so the result looks like "{English : Hello} {Japanese : ...} " with a trailing space.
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
	}
}
