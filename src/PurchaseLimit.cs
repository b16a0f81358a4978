/*
 * Purchase limit kinds; Infinite is first and so the zero default.
 */
using UnityEngine;

public enum PurchaseLimit
{
    Infinite,
    EventLimited,
    Daily,
    Promo
}
