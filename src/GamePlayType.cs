/*
 * Serializable gameplay modes Random, Cascade or Endless; Random is the zero default.
 */
using UnityEngine;

[System.Serializable]
public enum GamePlayType { Random, Cascade, Endless}
