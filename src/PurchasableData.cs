/*
 * Serializable description of one purchasable offer, grouped as what is sold, how often it may be
 * bought, and what currency and amount it costs.
 */
using UnityEngine;
using Google2u;

[System.Serializable]
public struct PurchasableData {
    public PurchaseType purchaseType;
    public int consumableCount;

    public HexCoinGraphic hexCoinGraphic;
    public HexCrystalGraphic hexCrystalGraphic;
    public CharacterNameDB.rowIds heroName;
    public Loot loot;
    public int lootQuantity;
    public Rarity rarity;

    public PurchaseLimit purchaseLimit;
    public int totalItems;

    public Currency currency;
    public Loot lootCurrency;
    public int cost;
    

}
