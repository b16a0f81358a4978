/// <summary>
/// Hero stat tabs, Profile or Stats; Profile is the zero default.
/// </summary>
public enum HeroStatTab
{
    Profile,
    Stats
}
