/// <summary>
/// What a level spawns. Each name is also the prefab's name under Resources "Blocks\" (blocks) or
/// "Enemies\" (enemies).
/// </summary>
[System.Serializable]
public enum SpawnType
{
    RedBlock, GreenBlock, BlueBlock, YellowBlock, PurpleBlock,
    HealthBlock, BoomBlock, EnergyBlock, BeamBlock, ShiftyBlock,
    Grunt, Brute, Boss,
    KeyBlock, ShieldBlock
}
