/*
 * Serializable enum of five block kinds, numbered from zero in declared order.
 */
using UnityEngine;

[System.Serializable] public enum BlockType
{
    ENEMY, BLOCK, WARPOD, SPECIAL, SHIFTY
}
