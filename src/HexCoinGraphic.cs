/// <summary>
/// Coin graphic choices, Handful, Chest or Vault; Handful is the zero default.
/// </summary>
public enum HexCoinGraphic
{
    Handful,
    Chest,
    Vault
}
