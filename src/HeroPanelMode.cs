/// <summary>
/// Hero panel modes, normal or one of two combat setups; NORMAL is the default.
/// </summary>
public enum HeroPanelMode
{
    NORMAL,
    EVENT_COMBAT_SETUP,
    COMBAT_SETUP
}
