/*
 * Serializable elemental kinds; STANDARD is first and so the zero default.
 */
using UnityEngine;
[System.Serializable]
public enum Element { STANDARD, BURN, CRYO, SHOCK, ACID}
