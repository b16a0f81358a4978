/*
 * Keeps one special-event text in nine languages, each trimmed on construction, and serves it by
 * position or by language name. The indexer is a shortcut to GetStringDataByIndex. GetStringData
 * reaches the same fields through a name switch, and ToString lists them all. The numeric order, 0
 * English to 8 Portuguese, is shared by Length, the index switch and ToString. Requests that match
 * no column give back an empty string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class SpecialEventDBRow : IGoogle2uRow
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
		/// All nine language values pass through Trim before storage, so " Festival " becomes
		/// "Festival". Any null argument throws NullReferenceException at its Trim call.
		/// </summary>
		public SpecialEventDBRow( string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese )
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
		/// The value nine mirrors the cases 0 to 8 handled by GetStringDataByIndex. Callers looping
		/// from 0 to Length - 1 therefore reach every language.
		/// </summary>
		public int Length { get { return 9; } }
		public string this[int i]  { get { return GetStringDataByIndex(i); } }
		
		/// <summary>
		/// Index 8, for example, returns the Portuguese text. Any index outside 0 to 8 leaves ret
		/// at string.Empty and returns it.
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
		/// The column name is compared exactly and case-sensitively. "Italian" returns the Italian
		/// text, while "ITALIAN" or an unknown name returns string.Empty.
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
		/// Appends a "{Language : text} " block for each column in index order. The finished string
		/// therefore ends with a trailing space.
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
