/// <summary>
/// Serializable prize row: a rank number plus coin, crystal and medal amounts.
/// </summary>
[System.Serializable]
public struct PrizeData {
    public int rankDescription;
    public int hexCoin;
    public int hexCrystal;
    public int medal;
}
