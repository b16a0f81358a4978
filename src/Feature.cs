/*
 * Pages that a FeatureLock can gate; HeroPage is first and the zero default.
 */
using UnityEngine;

public enum Feature { HeroPage, LootPage, TechPage, ShopPage }
