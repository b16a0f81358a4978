/// <summary>
/// Pop-up colors with explicit values zero through seven, RED first.
/// </summary>
public enum PopUpColor
{
    RED = 0,
    GREEN = 1,
    BLUE = 2,
    YELLOW = 3,
    PURPLE = 4,
    VIOLET = 5,
    TEAL = 6,
    PINK = 7
}
