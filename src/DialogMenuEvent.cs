/*
 * Menu events a dialog can raise: None, Show or Hide; None defaults.
 */
using UnityEngine;

public enum DialogMenuEvent
{
    None, Show, Hide
}
