/// <summary>
/// Kinds of purchase: Hero, Loot, Coin, Crystal or Chest; Hero is default.
/// </summary>
public enum PurchaseType
{
    Hero,
    Loot,
    Coin,
    Crystal,
    Chest
}
