/// <summary>
/// Serializable currency kinds; HEXCOIN is first and therefore the zero default.
/// </summary>
[System.Serializable]
public enum Currency
{
    HEXCOIN,
    HEXCRYSTAL,
    LOOT,
    CASH
}
