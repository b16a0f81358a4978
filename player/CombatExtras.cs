// The combat extras loaded by Resources path: the heroes' supers and their projectiles, the Dominance bonus supers ("Attacks"),
// the special blocks' actions ("SpecialActions") and the Dominance shop's heal and energy bonuses ("DominanceBonus").
using System;
using Google2u;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Prefabs
    {
        /// <summary>
        /// Each Register call pairs a path with a lambda that builds the GameObject for it. An
        /// entry that needs another entry reaches it through Lookup by path: Heal pulls in
        /// Effects/HealEffect, HighNoon pulls in Attacks/HighNoonShots, and RocketSwarm pulls in
        /// Attacks/Rocket.
        /// </summary>
        static partial void RegisterCombatExtras()
        {
            // Supers, spawned by the name of the hero's SuperDB id.
            Register("Attacks/Heal", () =>
            {
                // Heal is the only super here that uses ActionTarget.DEFAULT. It passes no status
                // effects, so the params array that Super stores in applyStates is empty rather
                // than null.
                var heal = Super<Heal>(SuperDB.rowIds.Heal, ActionIntent.HEAL, ActionTarget.DEFAULT);
                // Effects/HealEffect is one of the SimpleEffect entries registered in
                // CombatPrefabs.
                heal.healEffect = Lookup("Effects/HealEffect").transform;
                heal.despawnOnHit = true;
                return heal.gameObject;
            });
            // The four single-target status supers differ only in their component type and the one
            // StatusEffect that Super stores in applyStates. Each one targets a random enemy.
            Register("Attacks/Hack", () => Super<Hack>(SuperDB.rowIds.Hack, ActionIntent.SUPERDAMAGE, ActionTarget.RANDOM_ENEMY, StatusEffect.HACK).gameObject);
            Register("Attacks/Panic", () => Super<Panic>(SuperDB.rowIds.Panic, ActionIntent.SUPERDAMAGE, ActionTarget.RANDOM_ENEMY, StatusEffect.PANIC).gameObject);
            Register("Attacks/StasisField", () => Super<StasisField>(SuperDB.rowIds.StasisField, ActionIntent.SUPERDAMAGE, ActionTarget.RANDOM_ENEMY, StatusEffect.STASIS).gameObject);
            Register("Attacks/Decay", () => Super<Decay>(SuperDB.rowIds.Decay, ActionIntent.SUPERDAMAGE, ActionTarget.RANDOM_ENEMY, StatusEffect.DECAY).gameObject);
            Register("Attacks/BigShot", () =>
            {
                // BigShot passes no status effect, so its applyStates is an empty array.
                var shot = Super<BigShot>(SuperDB.rowIds.BigShot, ActionIntent.SUPERDAMAGE, ActionTarget.RANDOM_ENEMY);
                shot.speed = 10f;
                // The mask covers enemies and blocks only. EnemyLayer 9 and BlockLayer 10 give (1
                // << 9) | (1 << 10) = 512 + 1024 = 1536. Layer 0 is left out, and the walls built
                // in GameScene sit on layer 0, whereas the ricochet shot's mask includes it.
                shot.collisionMask = (1 << EnemyLayer) | (1 << BlockLayer);
                shot.despawnOnHit = true;
                // BigShot is the only entry here marked as an explosive hit.
                shot.isExplosiveHit = true;
                return shot.gameObject;
            });
            Register("Attacks/HighNoon", () =>
            {
                // HighNoon aims at all enemies and carries the HighNoonShots entry as its
                // projectile transform.
                var noon = Super<HighNoon>(SuperDB.rowIds.HighNoon, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY);
                noon.projectile = Lookup("Attacks/HighNoonShots").transform;
                return noon.gameObject;
            });
            Register("Attacks/HighNoonShots", () =>
            {
                // This is built with CombatAction rather than Super, so it gets no superID and no
                // applyStates. Its GameObject name is the literal HighNoonShots.
                var shots = CombatAction<HighNoonShots>("HighNoonShots", ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY);
                // tagEffect is handed to Set by its field name, while every other setting in this
                // method is a direct assignment. It takes the RingPop effect's transform.
                Set(shots, "tagEffect", Lookup("Effects/RingPop").transform);
                shots.despawnOnHit = true;
                return shots.gameObject;
            });
            // The inner projectile is a Decay component built with the MultiCast id and no status
            // effect. The MultiCast helper below renames it MultiCastShot and wraps it in a
            // MultiCast that carries the same id.
            Register("Attacks/MultiCast", () => MultiCast(SuperDB.rowIds.MultiCast, Super<Decay>(SuperDB.rowIds.MultiCast, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY)));
            Register("Attacks/RocketSwarm", () =>
            {
                var swarm = Super<RocketSwarm>(SuperDB.rowIds.RocketSwarm, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY);
                // The swarm's projectile is the Attacks/Rocket entry registered just below, not a
                // component it builds itself.
                swarm.projectile = Lookup("Attacks/Rocket").transform;
                return swarm.gameObject;
            });
            Register("Attacks/Rocket", () =>
            {
                // Rockets go through CombatAction like HighNoonShots, so they carry no superID.
                // They share BigShot's enemy-and-block mask of 1536.
                var rocket = CombatAction<Rocket>("Rocket", ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY);
                rocket.collisionMask = (1 << EnemyLayer) | (1 << BlockLayer);
                rocket.despawnOnHit = true;
                return rocket.gameObject;
            });
            Register("Attacks/Shockwave", () =>
            {
                // A trigger band as wide as the grid, sweeping up the field; layer 2 (Ignore Raycast) keeps it out of the shots' rays.
                var wave = Super<Shockwave>(SuperDB.rowIds.Shockwave, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY);
                // The band is 9 units wide, the same width as the TopWall that GameScene builds
                // over the grid. It is only half a unit tall.
                var band = wave.gameObject.AddComponent<BoxCollider2D>();
                band.size = new Vector2(9f, 0.5f);
                band.isTrigger = true;
                wave.gameObject.layer = 2;
                return wave.gameObject;
            });

            // Dominance bonus supers: one effect on every enemy (or the tagged one).
            Register("Attacks/Hack1337", () => MultiCast(SuperDB.rowIds.Hack1337, Super<Hack>(SuperDB.rowIds.Hack1337, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY, StatusEffect.HACK)));
            // Each bonus super passes its id twice, once for the inner projectile and once for the
            // MultiCast wrapper, so both carry the same superID. For example, TimeBreak yields a
            // StasisField named TimeBreakShot inside a MultiCast named TimeBreak, applying STASIS
            // to all enemies.
            Register("Attacks/TimeBreak", () => MultiCast(SuperDB.rowIds.TimeBreak, Super<StasisField>(SuperDB.rowIds.TimeBreak, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY, StatusEffect.STASIS)));
            Register("Attacks/Chaos", () => MultiCast(SuperDB.rowIds.Chaos, Super<Panic>(SuperDB.rowIds.Chaos, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY, StatusEffect.PANIC)));
            Register("Attacks/Pandemic", () => MultiCast(SuperDB.rowIds.Pandemic, Super<Decay>(SuperDB.rowIds.Pandemic, ActionIntent.SUPERDAMAGE, ActionTarget.ALL_ENEMY, StatusEffect.DECAY)));

            // Special block actions: spawned by a breaking block, so they take no turn action of their own.
            Register("SpecialActions/HealthBlockAction", () => Special<HealthBlockAction>(ActionIntent.HEAL, true).gameObject);
            // The health and energy actions pass true for despawnOnHit. The boom, beam, shield,
            // key and shifty actions below pass false.
            Register("SpecialActions/EnergyBlockAction", () => Special<EnergyBlockAction>(ActionIntent.ENERGYBOOST, true).gameObject);
            Register("SpecialActions/BoomBlockAction", () => Special<BoomBlockAction>(ActionIntent.BOOM, false).gameObject);
            // The beam action uses the same BOOM intent as the boom block action; only the
            // component type tells them apart.
            Register("SpecialActions/BeamBlockAction", () => Special<BeamBlockAction>(ActionIntent.BOOM, false).gameObject);
            Register("SpecialActions/ShieldBlockAction", () =>
            {
                var shield = Special<ShieldBlockAction>(ActionIntent.SHIELD, false);
                // The shield action is the only special action with a non-empty applyStates,
                // holding a single SHIELD entry. The others keep whatever their component defaults
                // to.
                shield.applyStates = new[] { StatusEffect.SHIELD };
                return shield.gameObject;
            });
            // The key and shifty actions carry ActionIntent.NONE.
            Register("SpecialActions/KeyBlockAction", () => Special<KeyBlockAction>(ActionIntent.NONE, false).gameObject);
            Register("SpecialActions/ShiftyBlockAction", () => Special<ShiftyBlockAction>(ActionIntent.NONE, false).gameObject);

            // Key and shield blocks, spawned by a level's spawn data (SpawnType KeyBlock, ShieldBlock).
            Register("Blocks/KeyBlock", () => CombatSpecialBlock("KeyBlock", BlockType.SPECIAL));
            // CombatSpecialBlock appends "Action" to these names, so they depend on the
            // SpecialActions/KeyBlockAction and SpecialActions/ShieldBlockAction entries
            // registered above.
            Register("Blocks/ShieldBlock", () => CombatSpecialBlock("ShieldBlock", BlockType.SPECIAL));

            // The two shop bonuses go through Bonus, which sets COLLISION targeting, despawnOnHit
            // true and the DominanceBonus pool.
            Register("DominanceBonus/FullHealBonus", () => Bonus<FullHealBonus>(ActionIntent.HEAL).gameObject);
            Register("DominanceBonus/FullEnergyBonus", () => Bonus<FullEnergyBonus>(ActionIntent.ENERGYBOOST).gameObject);
        }

        /// <summary>A special block, with the action its breaking spawns.</summary>
        static GameObject CombatSpecialBlock(string name, BlockType blockType)
        {
            // The tile gets the tag, layer, collider and stats of a non-enemy, because only
            // BlockType.ENEMY switches CombatTile to the enemy settings.
            var go = CombatTile<SpecialBlock>(name, blockType);
            // The action path is built from the block name. For "KeyBlock" this gives
            // SpecialActions/KeyBlockAction, and for "ShieldBlock" it gives
            // SpecialActions/ShieldBlockAction.
            go.GetComponent<SpecialBlock>().specialAction = Lookup("SpecialActions/" + name + "Action");
            return go;
        }

        /// <summary>
        /// Builds a super on the Attacks pool through CombatAction, then records which SuperDB row
        /// it belongs to and the status effects it applies. Every hero super and bonus super above
        /// goes through here, including the inner projectiles of MultiCast.
        /// </summary>
        static T Super<T>(SuperDB.rowIds id, ActionIntent intent, ActionTarget target, params StatusEffect[] states) where T : SuperAction
        {
            // The GameObject is named after the enum member, so SuperDB.rowIds.Heal yields an
            // object called Heal.
            var super = CombatAction<T>(id.ToString(), intent, target);
            super.superID = id;
            // When a caller passes no StatusEffect, C# supplies an empty array here, not null.
            super.applyStates = states;
            return super;
        }

        /// <summary>A MultiCast that sends its projectile at the tagged enemy, or at each enemy.</summary>
        static GameObject MultiCast(SuperDB.rowIds id, SuperAction projectile)
        {
            // The projectile is renamed before wrapping, so for Hack1337 the projectile is
            // Hack1337Shot while the wrapper built next is Hack1337. Without the rename both would
            // carry the same name.
            projectile.name = id + "Shot";
            // The wrapper copies the projectile's actionIntent, so the MultiCast has the same
            // intent as the projectile it sends.
            var cast = Super<MultiCast>(id, projectile.actionIntent, ActionTarget.ALL_ENEMY);
            cast.projectile = projectile.transform;
            return cast.gameObject;
        }

        /// <summary>
        /// Special block actions are named after their component type, for example
        /// ShieldBlockAction, and are pooled under SpecialActions. They always hit by collision.
        /// </summary>
        static T Special<T>(ActionIntent intent, bool despawnOnHit) where T : CharacterAction
        {
            var action = new GameObject(typeof(T).Name).AddComponent<T>();
            action.poolName = "SpecialActions";
            action.actionIntent = intent;
            action.actionTarget = ActionTarget.COLLISION;
            action.countActions = false;
            action.despawnOnHit = despawnOnHit;
            return action;
        }

        /// <summary>
        /// Bonus is configured like Special, except that it leaves countActions at the component's
        /// own value and always sets despawnOnHit to true.
        /// </summary>
        static T Bonus<T>(ActionIntent intent) where T : CharacterAction
        {
            var action = new GameObject(typeof(T).Name).AddComponent<T>();
            action.poolName = "DominanceBonus";
            action.actionIntent = intent;
            action.actionTarget = ActionTarget.COLLISION;
            action.despawnOnHit = true;
            return action;
        }
    }
}

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The Game scene's super buttons on the super meters, the Dominance manager with its shifty button and proxy caster, and the Dominance shop.</summary>
        static void CombatExtras(Transform canvas)
        {
            // This needs the SuperMeters/Super0..Super2 children that CombatHud creates. Combat
            // calls CombatHud before CombatExtras, and if the order were reversed, Find would
            // return null and the .gameObject access would throw.
            for (int i = 0; i < 3; i++) canvas.Find("SuperMeters/Super" + i).gameObject.AddComponent<SuperButton>().buttonID = i;

            var dominance = new GameObject("DominanceManager").AddComponent<Dominance.DominanceManager>();
            // The shifty button and its coin label are read from the manager's own fields and then
            // given a label.
            var shiftyButton = Prefabs.Field<GameObject>(dominance, "shiftyButton");
            Label(shiftyButton.transform, "Label", "SHIFTY SHOP");
            // The coin label is moved under the shifty button. Passing false to SetParent keeps
            // the label's local position, rotation and scale instead of its world ones.
            Prefabs.Field<Text>(dominance, "shiftyCoinsLabel").transform.SetParent(shiftyButton.transform, false);
            // The shifty button and the new-items banner both start inactive.
            shiftyButton.SetActive(false);
            var banner = Prefabs.Field<GameObject>(dominance, "newItemsBanner");
            Label(banner.transform, "Label", "NEW ITEMS");
            banner.SetActive(false);
            var proxy = Prefabs.Child<CombatCharacter>(dominance.transform, "ProxyCaster");
            // The proxy caster is tagged Player, like the war pods, and is stored in the manager's
            // proxyCombatData field.
            proxy.tag = "Player";
            Prefabs.Set(dominance, "proxyCombatData", proxy);

            var shop = Prefabs.Menu(canvas, "DominanceShop").gameObject.AddComponent<Dominance.DominanceShop>();
            Prefabs.Set(shop, "bonusData", Prefabs.Asset<Dominance.BonusData>("Data/Dominance/BonusData"));
            // Each Dominance.Bonus name gets one icon slot, loaded from DominanceIcons/<name>.
            // Slot i matches the i-th enum name, and a missing sprite leaves that slot null.
            var bonuses = Enum.GetNames(typeof(Dominance.Bonus));
            shop.bonusIcons = new Sprite[bonuses.Length];
            for (int i = 0; i < bonuses.Length; i++) shop.bonusIcons[i] = Resources.Load<Sprite>("DominanceIcons/" + bonuses[i]);
            var shopPanel = Prefabs.Field<GameObject>(shop, "shopPanel").transform;
            // The quantity and info labels are moved under the shop panel with their local layout
            // kept.
            shop.shiftyCoinQuantityLabel.transform.SetParent(shopPanel, false);
            shop.infoLabel.transform.SetParent(shopPanel, false);
            // The shop always gets three items, Item0 to Item2, under the shop panel.
            var items = new Dominance.DominanceShopItem[3];
            for (int i = 0; i < 3; i++) items[i] = Prefabs.Child<Dominance.DominanceShopItem>(shopPanel, "Item" + i);
            Prefabs.Set(shop, "items", items);
            Label(shop.purchaseButton.transform, "Label", "BUY");
            shop.purchaseButton.transform.SetParent(shopPanel, false);
            var feedbackPanel = Prefabs.Field<GameObject>(shop, "feedbackPanel").transform;
            // The feedback label and the ACTIVATE button both live under the feedback panel.
            Prefabs.Field<Text>(shop, "feedbackBonusEffectsLabel").transform.SetParent(feedbackPanel, false);
            Label(Prefabs.Child<Button>(feedbackPanel, "ActivateButton").transform, "Label", "ACTIVATE");

            // The leaderboard that takes the endless score (SubmitScore) and that the endless results open.
            Leaderboard(canvas);
        }
    }
}
