/*
 * Serializable loot kinds ending with Medal; None is first, so the zero default means no loot.
 */
using UnityEngine;
using Google2u;

[System.Serializable]
public enum Loot { None, StickyStuff, SpikyStuff, SpringyStuff, MetalStuff, AwesomeStuff,
                 BrainyStuff, ColdStuff, ComputerStuff, CreepyStuff, DangerousStuff,
                      FluffyStuff, FusionStuff, GlowyStuff, GoldStuff, HeartyStuff,
                 HeavyStuff, HotStuff, IckyStuff, LiquidStuff, PixellyStuff,
                 PlantStuff, PortalStuff, ShinyStuff, SilverStuff, SlimyStuff,
                 StinkyStuff, StringyStuff, SweetStuff, StarryStuff, HipStuff, Medal}
