/// <summary>
/// Six crystal graphic choices from Handful to Vault; Handful is the zero default.
/// </summary>
public enum HexCrystalGraphic
{
    Handful,
    Bag,
    Bucket,
    Crate,
    Chest,
    Vault
}
