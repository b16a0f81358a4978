// WARNING: Do not modify! Generated file.

namespace Google2u {
	using System;
	using System.Collections.Generic;
	using UnityEngine;

		[System.Serializable]
	public class TechDBRow : IGoogle2uRow {
		public TechDBRow (
			string __ID, 
			string __English, 
			string __Japanese, 
			string __German, 
			string __Spanish, 
			string __Chinese, 
			string __Italian, 
			string __French, 
			string __Korean, 
			string __Portuguese) {
			// Every language argument must be non-null, because Trim is called on each one.
			// Leading and trailing whitespace is dropped, so " Boom " is stored as "Boom".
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
		// English
		public string _English;
		// Japanese
		public string _Japanese;
		// German
		public string _German;
		// Spanish
		public string _Spanish;
		// Chinese
		public string _Chinese;
		// Italian
		public string _Italian;
		// French
		public string _French;
		// Korean
		public string _Korean;
		// Portuguese
		public string _Portuguese;
			/// <summary>
			/// This is the fixed count of language columns and matches the cases 0 through 8 in
			/// GetStringDataByIndex, so a loop from 0 to Length - 1 reaches every column.
			/// </summary>
			public int Length
		{
			get
			{
				return 9;
			}
		}

		/// <summary>
		/// This passes straight to GetStringDataByIndex, so row[2] yields the German text.
		/// </summary>
		public string this [int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Index order follows the constructor's language order, where 0 is English and 8 is
		/// Portuguese. Any index outside 0 to 8, such as 9 or -1, falls through the switch and
		/// returns an empty string instead of throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			switch(index){
				case 0 :			{
				ret = _English.ToString();
				break;
			}
			case 1 :			{
				ret = _Japanese.ToString();
				break;
			}
			case 2 :			{
				ret = _German.ToString();
				break;
			}
			case 3 :			{
				ret = _Spanish.ToString();
				break;
			}
			case 4 :			{
				ret = _Chinese.ToString();
				break;
			}
			case 5 :			{
				ret = _Italian.ToString();
				break;
			}
			case 6 :			{
				ret = _French.ToString();
				break;
			}
			case 7 :			{
				ret = _Korean.ToString();
				break;
			}
			case 8 :			{
				ret = _Portuguese.ToString();
				break;
			}
			}
			return ret;
		}
		static Dictionary<string, int> s_fieldID;
		/// <summary>
		/// Column names match exactly and case-sensitively, so "english" or an unknown name returns
		/// an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			switch(colID){
				case "English" :			{
				ret = _English.ToString();
				break;
			}
			case "Japanese" :			{
				ret = _Japanese.ToString();
				break;
			}
			case "German" :			{
				ret = _German.ToString();
				break;
			}
			case "Spanish" :			{
				ret = _Spanish.ToString();
				break;
			}
			case "Chinese" :			{
				ret = _Chinese.ToString();
				break;
			}
			case "Italian" :			{
				ret = _Italian.ToString();
				break;
			}
			case "French" :			{
				ret = _French.ToString();
				break;
			}
			case "Korean" :			{
				ret = _Korean.ToString();
				break;
			}
			case "Portuguese" :			{
				ret = _Portuguese.ToString();
				break;
			}
			}
			return ret;
		}

		/// <summary>
		/// Each language is appended as "{Name : value} " in column order, so the result ends with
		/// a trailing space.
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
