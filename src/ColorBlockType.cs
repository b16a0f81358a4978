/*
 * Serializable enum of five colored block kinds, with RedBlock first at zero.
 */
using UnityEngine;
[System.Serializable]
public enum ColorBlockType { RedBlock, BlueBlock, GreenBlock, YellowBlock, PurpleBlock };
