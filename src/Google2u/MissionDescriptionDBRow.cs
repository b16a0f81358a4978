/*
 * Holds one mission description in nine languages, readable by column position, by language name,
 * or as a single printed line. Texts are trimmed once when the row is built, and every reader then
 * returns the stored value. Reading by index goes through the indexer to the position switch, with
 * Length bounding the valid positions 0 to 8. A position or name that matches no case yields an
 * empty string rather than an exception.
 */
namespace Google2u {
    using System;
    using System.Collections.Generic;
    
    
    #region Rows
    
    /// <summary>
    /// Serializable so Unity can save and load the public language fields with the object that
    /// holds this row.
    /// </summary>
    [System.SerializableAttribute()]
    public class MissionDescriptionDBRow : IGoogle2uRow {
        
        /// <summary>
        /// Field order, English through Portuguese, is the same order that the constructor
        /// parameters, the index numbers and the printed line use.
        /// </summary>
        public string _English;
        
        public string _Japanese;
        
        public string _German;
        
        public string _Spanish;
        
        public string _Chinese;
        
        public string _Italian;
        
        public string _French;
        
        public string _Korean;
        
        public string _Portuguese;
        
        private static Dictionary<string, int> _StringTable = null;
        
        /// <summary>
        /// Each language argument must be non-null because Trim is called on it; a value such as "
        /// Collect coins " is kept as "Collect coins".
        /// </summary>
        public MissionDescriptionDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese) {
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
        /// Always 9, one per language field, which keeps loops over the indexer inside the cases 0
        /// to 8 handled below.
        /// </summary>
        public int Length {
            get {
                return 9;
            }
        }
        
        public string this[int i] {
            get {
                return this.GetStringDataByIndex(i);
            }
        }
        
        /// <summary>
        /// Index 0 is English, 1 Japanese, and so on up to 8 for Portuguese; an index outside 0 to
        /// 8 falls through the switch and the empty string is returned.
        /// </summary>
        public string GetStringDataByIndex(int index) {
            string result = string.Empty;
            switch (index) {
                case 0:
                    result = _English.ToString();
                    break;
                case 1:
                    result = _Japanese.ToString();
                    break;
                case 2:
                    result = _German.ToString();
                    break;
                case 3:
                    result = _Spanish.ToString();
                    break;
                case 4:
                    result = _Chinese.ToString();
                    break;
                case 5:
                    result = _Italian.ToString();
                    break;
                case 6:
                    result = _French.ToString();
                    break;
                case 7:
                    result = _Korean.ToString();
                    break;
                case 8:
                    result = _Portuguese.ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// The language name is compared exactly and with case, so "Korean" gives the Korean text
        /// while "KOREAN" or an unknown name gives the empty string.
        /// </summary>
        public string GetStringData(string colID) {
            string result = string.Empty;
            switch (colID) {
                case "English":
                    result = _English.ToString();
                    break;
                case "Japanese":
                    result = _Japanese.ToString();
                    break;
                case "German":
                    result = _German.ToString();
                    break;
                case "Spanish":
                    result = _Spanish.ToString();
                    break;
                case "Chinese":
                    result = _Chinese.ToString();
                    break;
                case "Italian":
                    result = _Italian.ToString();
                    break;
                case "French":
                    result = _French.ToString();
                    break;
                case "Korean":
                    result = _Korean.ToString();
                    break;
                case "Portuguese":
                    result = _Portuguese.ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Builds the line by adding "{Name : text} " for each language in field order, so the
        /// output ends with a trailing space; for English text "Find the key" it starts "{English :
        /// Find the key} ".
        /// </summary>
        public override string ToString() {
            string ostr = string.Empty;
            ostr = ostr + "{English : " + _English.ToString() + "} ";
            ostr = ostr + "{Japanese : " + _Japanese.ToString() + "} ";
            ostr = ostr + "{German : " + _German.ToString() + "} ";
            ostr = ostr + "{Spanish : " + _Spanish.ToString() + "} ";
            ostr = ostr + "{Chinese : " + _Chinese.ToString() + "} ";
            ostr = ostr + "{Italian : " + _Italian.ToString() + "} ";
            ostr = ostr + "{French : " + _French.ToString() + "} ";
            ostr = ostr + "{Korean : " + _Korean.ToString() + "} ";
            ostr = ostr + "{Portuguese : " + _Portuguese.ToString() + "} ";
            return ostr;
        }
    }
    #endregion
}
