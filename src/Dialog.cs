/*
 * Holds one line of dialog with a translation per supported language. Reading dialogText returns
 * the translation for the current GameManager.language, so switching languages takes effect the
 * next time the text is read.
 */
using UnityEngine;

[System.Serializable]
public struct Dialog {

    public string ID;
    public string English;
    public string Japanese;
    public string German;
    public string Spanish;
    public string Chinese;
    public string Italian;
    public string French;
    public string Korean;
    public string Portuguese;

    public string dialogText {
        get {
            string dialogText = string.Empty;

            // Codes 0 to 8 map to English, Japanese, German, Spanish, Chinese, Italian, French,
            // Portuguese and Korean in that order; the last two are reversed relative to the field
            // order. Any other code, negative ones included, falls back to English.
            switch (GameManager.language) {
                case 0:
                    dialogText = English;
                    break;
                case 1:
                    dialogText = Japanese;
                    break;
                case 2:
                    dialogText = German;
                    break;
                case 3:
                    dialogText = Spanish;
                    break;
                case 4:
                    dialogText = Chinese;
                    break;
                case 5:
                    dialogText = Italian;
                    break;
                case 6:
                    dialogText = French;
                    break;
                case 7:
                    dialogText = Portuguese;
                    break;
                case 8:
                    dialogText = Korean;
                    break;
                default:
                    dialogText = English;
                    break;
            }

            return dialogText;
        }
    }
}
