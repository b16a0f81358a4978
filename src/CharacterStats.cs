/*
 * Asset listing one character's stats per level, where index 0 holds level 1.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class CharacterStats : ScriptableObject {
    public List<Character> statList = new List<Character>();
}
