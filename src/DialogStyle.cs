/*
 * Look of one speaker's dialog lines: name, portrait, colors, text size, effects and facing side.
 */
using UnityEngine;

public struct DialogStyle {
    public string speakerName;
    public ColorType tagColor;
    public Sprite portrait;
    public Color textColor;
    public int textSize;
    public TextEffect textEffect;
    public BubbleEffect bubbleEffect;
    public DialogOrientation dialogOrientation;
}
