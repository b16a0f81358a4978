namespace Google2u
{
	/// <summary>
	/// Third row type with the same nine-language layout. The three classes share only the
	/// IGoogle2uRow interface and no common code, so a change to one must be repeated in the others
	/// to keep indices and names aligned.
	/// </summary>
	[System.Serializable]
	public class ChapterDBRow : IGoogle2uRow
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
		/// Each argument is trimmed in the same order as the fields are declared. A swapped
		/// argument would put one language's text under another's index with no error.
		/// </summary>
		public ChapterDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese)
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
        public int Length
        {
            get { return 9; }
        }
        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }
		/// <summary>
		/// Index order here must match the other two row types. Callers pick the language by one
		/// shared number, and the validator reads the prompt title by that same number.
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
		/// Name lookup is independent of the index switch, so both must be kept in step when a
		/// column is renamed.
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
		/// Reads every field, so a row whose fields were never set would throw here on the first
		/// null.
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
