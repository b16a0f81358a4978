/// <summary>
/// Hero assignment states FREE, TEAM or MISSION; FREE is the zero default.
/// </summary>
public enum HeroStatus {
    FREE, TEAM, MISSION
}
