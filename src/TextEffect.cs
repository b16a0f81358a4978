/// <summary>
/// Text effect; Normal is zero, so it is the default.
/// </summary>
[System.Serializable]
public enum TextEffect { Normal, Wobbly }
