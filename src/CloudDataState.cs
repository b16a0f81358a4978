/// <summary>
/// Cloud data states, from Neutral and Offline through Downloading and Resolving to Done or Failed.
/// </summary>
public enum CloudDataState
{
    Neutral, Offline, Downloading, Resolving, Done, Failed
}
