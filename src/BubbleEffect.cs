/// <summary>
/// Visual effect choices for a speech bubble; Normal is first and so the zero default.
/// </summary>
public enum BubbleEffect
{
    Normal,
    Wobbly,
    Chromatic
}
