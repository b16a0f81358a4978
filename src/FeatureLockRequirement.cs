/// <summary>
/// Whether a feature lock checks Progress or Level; Progress is the zero default.
/// </summary>
public enum FeatureLockRequirement {
    Progress, Level
}
