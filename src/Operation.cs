/*
 * Serializable ways to apply a value: Overwrite, Subtract or Addition; Overwrite is default.
 */
using UnityEngine;

[System.Serializable]
public enum Operation
{
    Overwrite, Subtract, Addition
}
