/*
 * Holds one row of a localized text table as nine trimmed strings, one per language, and hands
 * them out by position or by column name. The constructor fills every field once. The indexer,
 * GetStringDataByIndex and GetStringData then only read those fields, and ToString joins all nine
 * into one line. Column positions run from English at 0 to Portuguese at 8, the same order used by
 * the constructor parameters, both switches and the printed output.
 */
using UnityEngine;
using System;
using Google2u;

namespace Google2u
{
[Serializable]
public class MissionLogDBRow : IGoogle2uRow
{
    /// <summary>
    /// These fields are public and the class is Serializable, so Unity can store and show each
    /// language text. Their order is the column order used everywhere below.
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
/// <summary>
/// __ID is accepted but never stored, so a row does not keep its own key. Every text is trimmed, so
/// " Hello " becomes "Hello", and a null argument makes Trim throw.
/// </summary>
public MissionLogDBRow(string                  __ID
            , string                   __English
            , string                   __Japanese
            , string                   __German
            , string                   __Spanish
            , string                   __Chinese
            , string                   __Italian
            , string                   __French
            , string                   __Korean
            , string                   __Portuguese
            )
    {
        _English = __English.Trim(); _Japanese = __Japanese.Trim(); _German = __German.Trim(); _Spanish = __Spanish.Trim(); _Chinese = __Chinese.Trim(); _Italian = __Italian.Trim(); _French = __French.Trim(); _Korean = __Korean.Trim(); _Portuguese = __Portuguese.Trim(); 

    }

    /// <summary>
    /// Always 9, one per language field, so valid indices run from 0 to 8.
    /// </summary>
    public int Length
    {
       get
       {
            return 9;
       }
    }

    public string this[int i]
    {
        get
        {
            return GetStringDataByIndex(i);
        }
    }

    /// <summary>
    /// Any index outside 0 to 8, such as -1 or 9, matches no case and returns an empty string
    /// instead of throwing.
    /// </summary>
    public string GetStringDataByIndex(int index)
    {
       string returnValue = string.Empty;

       switch (index)
       {
            case 0:
               returnValue = ((_English)).ToString();
               break;
            case 1:
               returnValue = ((_Japanese)).ToString();
               break;
            case 2:
               returnValue = ((_German)).ToString();
               break;
            case 3:
               returnValue = ((_Spanish)).ToString();
               break;
            case 4:
               returnValue = ((_Chinese)).ToString();
               break;
            case 5:
               returnValue = ((_Italian)).ToString();
               break;
            case 6:
               returnValue = ((_French)).ToString();
               break;
            case 7:
               returnValue = ((_Korean)).ToString();
               break;
            case 8:
               returnValue = ((_Portuguese)).ToString();
               break;
       }

       return returnValue;
    }

    /// <summary>
    /// Matching is exact and case-sensitive: "French" returns the French text, while "french" or
    /// "FR" match no case and return an empty string.
    /// </summary>
    public string GetStringData(string colID)
    {
       string returnValue = string.Empty;

       switch (colID)
       {
            case "English":
               returnValue = ((_English)).ToString();
               break;
            case "Japanese":
               returnValue = ((_Japanese)).ToString();
               break;
            case "German":
               returnValue = ((_German)).ToString();
               break;
            case "Spanish":
               returnValue = ((_Spanish)).ToString();
               break;
            case "Chinese":
               returnValue = ((_Chinese)).ToString();
               break;
            case "Italian":
               returnValue = ((_Italian)).ToString();
               break;
            case "French":
               returnValue = ((_French)).ToString();
               break;
            case "Korean":
               returnValue = ((_Korean)).ToString();
               break;
            case "Portuguese":
               returnValue = ((_Portuguese)).ToString();
               break;
       }

       return returnValue;
    }

    /// <summary>
    /// Builds a line such as "{English : Start} {Japanese : ...} ... {Portuguese : Iniciar} ", in
    /// column order, with a trailing space after the last brace.
    /// </summary>
    public override string ToString()
    {
       string returnValue = string.Empty;

       returnValue += "{English : " + ((_English)).ToString() + "} ";
       returnValue += "{Japanese : " + ((_Japanese)).ToString() + "} ";
       returnValue += "{German : " + ((_German)).ToString() + "} ";
       returnValue += "{Spanish : " + ((_Spanish)).ToString() + "} ";
       returnValue += "{Chinese : " + ((_Chinese)).ToString() + "} ";
       returnValue += "{Italian : " + ((_Italian)).ToString() + "} ";
       returnValue += "{French : " + ((_French)).ToString() + "} ";
       returnValue += "{Korean : " + ((_Korean)).ToString() + "} ";
       returnValue += "{Portuguese : " + ((_Portuguese)).ToString() + "} ";

       return returnValue;
    }


}
}
