/*
 * Serializable entry pairing a dialog file name with level data, progress counts, a player action,
 * layout, interaction mode and end behavior.
 */
using UnityEngine;

[System.Serializable]
public struct DialogTriggerEntry {
    public string dialogFileName;
    public LevelData levelData;
    public int playerProgress;
    public int taskProgress;
    public PlayerAction playerAction;
    public DialogLayout dialogLayout;
    public DialogInteractionMode dialogInteractionMode;
    public DialogEndAction dialogEndAction;
}
