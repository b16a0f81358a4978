/*
 * Dialog interaction modes; Panel is first and so the zero default.
 */
using UnityEngine;

public enum DialogInteractionMode
{
    Panel,
    Dimmed,
    Clear,
    Free,
    MaskSpot,
    MaskScreen
}
