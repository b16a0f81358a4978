using Google2u;
using System;
using System.Collections.Generic;

/// <summary>
/// One tier of a tech line: its name, and per tech level (index level-1) its power and costs.
/// </summary>
[Serializable]
public class TierData
{
    public TechDB.rowIds name;
    public List<int> power = new List<int>();
    public List<int> hexCoinCost = new List<int>();
    public Loot loot0;
    public Loot loot1;
    public List<int> loot0Cost = new List<int>();
    public List<int> loot1Cost = new List<int>();
    public TechDescriptionDB.rowIds descript1;
    public TechDescriptionDB.rowIds descript2;
}
