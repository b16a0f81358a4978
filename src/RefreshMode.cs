/// <summary>
/// Refresh everything, or only what differs; ALL is the zero default.
/// </summary>
public enum RefreshMode {
    ALL,
    DIFFERENCE_ONLY
}
