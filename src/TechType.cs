/// <summary>
/// Three tech kinds, serialized by their value, starting at zero.
/// </summary>
[System.Serializable]
public enum TechType { LIFE, BOOM, PLASMA }
