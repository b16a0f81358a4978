/// <summary>
/// Interaction modes EXAMINE, ASSIGN_MISSION or REMOVE; EXAMINE is the zero default.
/// </summary>
public enum InteractMode {
    EXAMINE, ASSIGN_MISSION, REMOVE
}
