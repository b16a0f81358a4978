/*
 * Callback receiving purchase quantity, cost and consumable quantity as integers.
 */
using UnityEngine;

public delegate void PurchaseDelegate(int quantity, int cost, int consumableQuantity);
