/*
 * Stores one mission text in nine languages and lets callers read it by column position or by
 * language name, or print the whole row as one line. The constructor trims every text once, so the
 * readers return the stored values without further work. The indexer forwards to the position
 * lookup, and Length gives the count, so a loop from 0 to Length - 1 visits every language in
 * constructor order. Both lookups return an empty string, not an error, for an unknown position or
 * name.
 */
namespace Google2u {
    using System;
    using System.Collections.Generic;
    
    
    #region Rows
    
    /// <summary>
    /// The attribute lets Unity's serializer save and restore the public text fields.
    /// </summary>
    [System.SerializableAttribute()]
    public class MissionDBRow : IGoogle2uRow {
        
        /// <summary>
        /// The nine language fields keep one fixed order, English first and Portuguese last, which
        /// the constructor, the index lookup and ToString all follow.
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
        /// Every language argument must be non-null, because Trim is called on each one;
        /// surrounding whitespace is dropped, so " Go " is stored as "Go".
        /// </summary>
        public MissionDBRow(string __ID, string __English, string __Japanese, string __German, string __Spanish, string __Chinese, string __Italian, string __French, string __Korean, string __Portuguese) {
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
        /// Fixed at 9 to match index cases 0 through 8; adding a language means changing this count
        /// and both switches together.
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
        /// Maps 0 to English through 8 to Portuguese, so index 4 gives the Chinese text; any other
        /// index, such as -1 or 9, matches no case and returns the empty string.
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
        /// The name must match exactly, including case: "French" returns the French text, while
        /// "french" or an unknown name returns the empty string.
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
        /// Adds each language as "{Name : text} " in field order, so the result always ends with a
        /// space; a row whose English text is "Start" begins "{English : Start} {Japanese : ".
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
