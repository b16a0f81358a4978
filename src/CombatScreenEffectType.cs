/*
 * Screen effect kinds for combat; HighNoon is the sole and default member.
 */
using UnityEngine;
using Google2u;

public enum CombatScreenEffectType { HighNoon }
