/*
 * Stores one shout-out phrase as nine trimmed translations, readable either by column number or by
 * language name. The constructor sets every field once. The int indexer and GetStringDataByIndex
 * share one position order, English at 0 through Portuguese at 8, and Length reports that count.
 * GetStringData maps names onto the same fields, and ToString joins all nine for debugging. Any
 * position or name that is not recognised yields string.Empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class ShoutoutDBRow : IGoogle2uRow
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
		/// Leading and trailing whitespace is stripped from every translation, so "  Go!  " is
		/// stored as "Go!". A null argument fails at its Trim call with NullReferenceException.
		/// </summary>
		public ShoutoutDBRow( string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese )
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
		/// Always nine, the number of cases in GetStringDataByIndex. The two must change together
		/// if a column is added.
		/// </summary>
		public int Length { get { return 9; } }
		public string this[int i]  { get { return GetStringDataByIndex(i); } }
		
		/// <summary>
		/// Positions map in declaration order. For example, 6 returns the French text. Values below
		/// 0 or above 8 hit no case and return an empty string instead of throwing.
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
		/// The name must equal one of the nine case labels exactly, including capitals. "Korean"
		/// returns the Korean text, but "korean" returns string.Empty.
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
		/// Concatenates "{Language : text} " for all nine columns in index order. Each block is
		/// followed by a space, so the string ends in a space.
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
