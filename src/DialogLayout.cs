/*
 * Dialog layout choices; Threaded is first and so the zero default.
 */
using UnityEngine;

public enum DialogLayout
{
    Threaded,
    Top,
    Mid,
    Bottom, 
    Hidden
}
