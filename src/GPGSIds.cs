/// <summary>
/// Holds an achievement identifier as a compile-time string constant for code to reference.
/// </summary>
public static class GPGSIds {
    public const string achievement_master_of_bounce = "ACHIEVEMENT_ID_PLACEHOLDER"; 
}
