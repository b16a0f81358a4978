/*
 * Serializable wrapper holding one list of PrizeData rows for a prize table.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct PrizeTableDataList {
    public List<PrizeData> prizes;
}
