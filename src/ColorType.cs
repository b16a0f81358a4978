/*
 * Serializable color choice where None is first, so the zero default means no color.
 */
using UnityEngine;
using Google2u;

[System.Serializable]
public enum ColorType { None, Red, Green, Blue, Yellow, Purple}
