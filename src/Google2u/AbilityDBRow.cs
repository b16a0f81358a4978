/*
 * Holds rows of game text in nine languages, one public string per language, in three row types
 * with the same layout. Each row trims its raw cell strings once when it is built. After that,
 * text is read either by numeric language index, through GetStringDataByIndex or the indexer, or
 * by language name through GetStringData. The index order is fixed: English 0, Japanese 1, German
 * 2, Spanish 3, Chinese 4, Italian 5, French 6, Korean 7, Portuguese 8. Any caller that picks a
 * column by number must use that order. An unknown index or name yields an empty string rather
 * than an error.
 */
using Google2u;
namespace Google2u
{
	/// <summary>
	/// Serializable lets Unity serialize the public language fields, so their names and types are
	/// part of any stored row data.
	/// </summary>
	[System.Serializable]
	public class AbilityDBRow : IGoogle2uRow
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
		/// Every language argument must be non-null, because Trim is called on each and a null cell
		/// throws NullReferenceException before the row exists. Trimming here means leading and
		/// trailing whitespace from a cell is never stored.
		/// </summary>
		public AbilityDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese)
		{
			this._English = __English.Trim();
			this._Japanese = __Japanese.Trim();
			this._German = __German.Trim();
			this._Spanish = __Spanish.Trim();
			this._Chinese = __Chinese.Trim();
			this._Italian = __Italian.Trim();
			this._French = __French.Trim();
			this._Korean = __Korean.Trim();
			this._Portuguese = __Portuguese.Trim();
		}
        /// <summary>
        /// Fixed at 9, the number of language fields, so valid indices run from 0 through 8.
        /// </summary>
        public int Length
        {
            get { return 9; }
        }
        /// <summary>
        /// Forwards to GetStringDataByIndex, so row[2] gives the German text and row[9] gives an
        /// empty string.
        /// </summary>
        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }
		/// <summary>
		/// Maps the index to a language through the switch. An index outside 0 to 8, such as -1 or
		/// 9, matches no case and returns string.Empty instead of throwing. For example, index 7
		/// returns the trimmed Korean text.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string __ret = string.Empty;
			switch(index)
			{
				case 0:
					__ret = this._English.ToString();
					break;
				case 1:
					__ret = this._Japanese.ToString();
					break;
				case 2:
					__ret = this._German.ToString();
					break;
				case 3:
					__ret = this._Spanish.ToString();
					break;
				case 4:
					__ret = this._Chinese.ToString();
					break;
				case 5:
					__ret = this._Italian.ToString();
					break;
				case 6:
					__ret = this._French.ToString();
					break;
				case 7:
					__ret = this._Korean.ToString();
					break;
				case 8:
					__ret = this._Portuguese.ToString();
					break;
			}
			return __ret;
		}
		/// <summary>
		/// Matches the language name exactly and case-sensitively. "French" returns the French
		/// text, while "french" or "FR" returns string.Empty.
		/// </summary>
		public string GetStringData(string colID)
		{
			string __ret = string.Empty;
			switch(colID)
			{
				case "English":
					__ret = this._English.ToString();
					break;
				case "Japanese":
					__ret = this._Japanese.ToString();
					break;
				case "German":
					__ret = this._German.ToString();
					break;
				case "Spanish":
					__ret = this._Spanish.ToString();
					break;
				case "Chinese":
					__ret = this._Chinese.ToString();
					break;
				case "Italian":
					__ret = this._Italian.ToString();
					break;
				case "French":
					__ret = this._French.ToString();
					break;
				case "Korean":
					__ret = this._Korean.ToString();
					break;
				case "Portuguese":
					__ret = this._Portuguese.ToString();
					break;
			}
			return __ret;
		}
		/// <summary>
		/// Builds a one-line dump in column order. A row whose English cell is Hi starts with
		/// "{English : Hi} ", and the output ends with a trailing space after the Portuguese brace.
		/// </summary>
		public override string ToString()
		{
			string outputString = string.Empty;
			outputString += "{" + "English" + " : " + this._English.ToString() + "} ";
			outputString += "{" + "Japanese" + " : " + this._Japanese.ToString() + "} ";
			outputString += "{" + "German" + " : " + this._German.ToString() + "} ";
			outputString += "{" + "Spanish" + " : " + this._Spanish.ToString() + "} ";
			outputString += "{" + "Chinese" + " : " + this._Chinese.ToString() + "} ";
			outputString += "{" + "Italian" + " : " + this._Italian.ToString() + "} ";
			outputString += "{" + "French" + " : " + this._French.ToString() + "} ";
			outputString += "{" + "Korean" + " : " + this._Korean.ToString() + "} ";
			outputString += "{" + "Portuguese" + " : " + this._Portuguese.ToString() + "} ";
			return outputString;
		}
	}
}
