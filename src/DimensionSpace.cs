/// <summary>
/// Whether a position is in World or Screen space; World is the default.
/// </summary>
public enum DimensionSpace {
    World,
    Screen
}
