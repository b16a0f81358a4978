/*
 * Explosion sizes declared SMALL, MEDIUM, LARGE, with values zero to two.
 */
using UnityEngine;

public enum ExplosionSize
{
    SMALL,
    MEDIUM,
    LARGE
}
