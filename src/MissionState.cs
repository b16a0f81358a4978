/// <summary>
/// Mission states INACTIVE, ACTIVE, COMPLETE or LOCKED; INACTIVE is the zero default.
/// </summary>
public enum MissionState {
    INACTIVE, ACTIVE, COMPLETE, LOCKED
}
