/*
 * Serializable entity kinds, PUFF or ENEMY; PUFF is the zero default.
 */
using UnityEngine;

[System.Serializable]
public enum EntityType { PUFF, ENEMY }
