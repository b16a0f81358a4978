/*
 * Single or double button choice, with explicit values zero and one.
 */
using UnityEngine;

public enum ButtonOption
{
    SINGLE = 0, DOUBLE = 1
}
