/// <summary>
/// Special event statuses; Active is first and so the zero default.
/// </summary>
public enum SpecialEventStatus {
    Active, Inactive, Outdated, PostGame
}
