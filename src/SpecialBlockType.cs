/*
 * Serializable special block kinds; HealthBlock is first and the zero default.
 */
using UnityEngine;

[System.Serializable]
public enum SpecialBlockType { HealthBlock, EnergyBlock, BoomBlock, BeamBlock }
