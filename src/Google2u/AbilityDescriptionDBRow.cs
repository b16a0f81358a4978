namespace Google2u
{
	/// <summary>
	/// Same fields, index order and lookups as AbilityDBRow, so an index chosen for one row type
	/// picks the same language in this one.
	/// </summary>
	[System.Serializable]
	public class AbilityDescriptionDBRow : IGoogle2uRow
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
		/// Whitespace-only cells become empty strings after Trim, and lookups then return them
		/// unchanged.
		/// </summary>
		public AbilityDescriptionDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese)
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
		/// The switch has no default. Adding a tenth language means adding a field, a constructor
		/// argument, a case here and in GetStringData, and raising Length, all in step. Otherwise
		/// the new column can't be reached by index.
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
		/// A name outside the nine listed returns string.Empty. Callers can't tell that apart from
		/// a cell that was blank in the source.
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
		/// Each += makes a new string, so one call allocates once for every language line.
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
