/*
 * Keeps the daily-task text of one table row in nine languages, trimmed on construction and only
 * read afterwards. Lookups by number and by language name go through two parallel switches with
 * the same column order, English at 0 to Portuguese at 8. Both return string.Empty for anything
 * they do not recognise. ToString joins all nine into one labelled line.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class DailyTaskDBRow : IGoogle2uRow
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
		public DailyTaskDBRow(   string __ID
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
			// Trim strips whitespace around each cell, so " Task " is stored as "Task"; a null
			// argument throws here.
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
		/// Constant 9 is the count of language columns, which is also one past the highest index
		/// GetStringDataByIndex accepts.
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
			// For example, index 7 returns the Korean text, while 12 hits no case and returns
			// string.Empty.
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
			// colID must exactly match a name below, including case: "Korean" returns the Korean
			// text, but "KOREAN" returns string.Empty.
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
			// Output starts "{English : ...} {Japanese : ...} " and continues through Portuguese,
			// with a trailing space after the last brace.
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
