// The combat prefabs loaded by Resources path: pods, blocks, enemies and the pooled effects and attacks, and the persistent chapter data.
using System;
using UnityEngine;

namespace Player
{
    public static partial class Prefabs
    {
        /// <summary>
        /// One pod is registered per name in this list, as Pods/&lt;name&gt;Pod.
        /// </summary>
        static readonly string[] CombatHeroes = { "Buddy", "Chloe", "Sparky", "Cluck", "Hurg", "Scorch", "Boaris", "Bubbles" };
        /// <summary>
        /// These are layer indexes, not masks. Masks shift 1 by them, so PlayerLayer 8 becomes 256.
        /// </summary>
        const int PlayerLayer = 8, EnemyLayer = 9, BlockLayer = 10;

        static partial void RegisterCombat()
        {
            foreach (string hero in CombatHeroes)
                Register("Pods/" + hero + "Pod", () => CombatPod(hero + "Pod"));
            // Registration is chosen by position in SpawnType. Grunt and everything after it
            // become Enemies/<name> enemies. Values from HealthBlock up to just before Grunt
            // become special blocks, with ShiftyBlock as the only one given BlockType.SHIFTY.
            // Everything before HealthBlock becomes a plain Block.
            foreach (SpawnType type in Enum.GetValues(typeof(SpawnType)))
            {
                // name is declared inside the loop body, so each lambda keeps the name from its
                // own pass.
                string name = type.ToString();
                if (type >= SpawnType.Grunt) Register("Enemies/" + name, () => CombatTile<Enemy>(name, BlockType.ENEMY));
                else if (type >= SpawnType.HealthBlock) Register("Blocks/" + name, () => CombatSpecialBlock(name, type == SpawnType.ShiftyBlock ? BlockType.SHIFTY : BlockType.SPECIAL));
                else Register("Blocks/" + name, () => CombatTile<Block>(name, BlockType.BLOCK));
            }

            // Effects pool
            Register("Effects/Trail", () =>
            {
                var trail = new GameObject("Trail").AddComponent<Trail>();
                // Five trail renderers, one for each ColorType value from 1 to 5. ColorType 0 has
                // no trail, so the child for i = 0 is named after ColorType 1.
                trail.trailRenderers = new TrailRenderer[5];
                for (int i = 0; i < 5; i++)
                {
                    trail.trailRenderers[i] = Child<TrailRenderer>(trail.transform, ((ColorType)(i + 1)) + "Trail");
                    // All five trails share the same 0.3 second trail time.
                    trail.trailRenderers[i].time = 0.3f;
                }
                return trail.gameObject;
            });
            Register("Effects/Explosion", () => new GameObject("Explosion").AddComponent<Explosion>().gameObject);
            Register("Effects/HitEffect", () => new GameObject("HitEffect").AddComponent<HitEffect>().gameObject);
            // Each of these six effects is a bare SimpleEffect named after its entry, and each
            // lambda keeps its own simple, as hero does above.
            foreach (string simple in new[] { "BurnBonus", "CryoBonus", "ShockBonus", "AcidBonus", "ResistText", "HealEffect" })
                Register("Effects/" + simple, () => new GameObject(simple).AddComponent<SimpleEffect>().gameObject);
            Register("Effects/DamageText", () =>
            {
                var damage = new GameObject("DamageText").AddComponent<DamageRenderer>();
                damage.lifeDuration = 1f;
                return damage.gameObject;
            });
            Register("Effects/Shield", () => new GameObject("Shield").AddComponent<Shield>().gameObject);
            Register("Effects/StatusEffectRenderer", () =>
            {
                var status = new GameObject("StatusEffectRenderer").AddComponent<StatusEffectRenderer>();
                // There is one child per StatusEffect name, so statusEffects[i] lines up with the
                // i-th enum name.
                var names = Enum.GetNames(typeof(StatusEffect));
                status.statusEffects = new GameObject[names.Length];
                for (int i = 0; i < names.Length; i++) status.statusEffects[i] = Child<Transform>(status.transform, names[i]).gameObject;
                return status.gameObject;
            });
            Register("Effects/Thrusters", () =>
            {
                var thrusters = new GameObject("Thrusters").AddComponent<Thrusters>();
                thrusters.colors = new GameObject[5];
                // Thrusters use the same ColorType 1 to 5 indexing as the trails, with ColorType 0
                // left out.
                for (int i = 0; i < 5; i++) thrusters.colors[i] = Child<Transform>(thrusters.transform, ((ColorType)(i + 1)).ToString()).gameObject;
                return thrusters.gameObject;
            });
            Register("Effects/EnemyHealthBar", () => new GameObject("EnemyHealthBar").AddComponent<EnemyHealthBar>().gameObject);
            Register("Effects/CoinEffect", () => new GameObject("CoinEffect").AddComponent<CoinRenderer>().gameObject);
            Register("Effects/RingPop", () =>
            {
                var ring = new GameObject("RingPop").AddComponent<RingPop>();
                // Six colors in this fixed order: white, red, green, blue, then (1,1,0) and
                // (1,0,1).
                ring.colors = new[] { Color.white, Color.red, Color.green, Color.blue, new Color(1f, 1f, 0f), new Color(1f, 0f, 1f) };
                return ring.gameObject;
            });

            // Attacks pool: the pods' ricochet shot, the enemies' homing shot and the blocks' splash orb.
            Register("Attacks/RicochetShot", () =>
            {
                var shot = CombatAction<RicochetShot>("RicochetShot", ActionIntent.DAMAGE, ActionTarget.COLLISION);
                // Layer 0 is included, which the walls sit on, together with enemies and blocks: 1
                // + 512 + 1024 = 1537.
                shot.collisionMask = (1 << 0) | (1 << EnemyLayer) | (1 << BlockLayer);
                shot.addEnergy = true;
                shot.hasTrail = true;
                shot.scalableDamage = true;
                shot.reportTotalDamage = true;
                shot.vaporizable = true;
                return shot.gameObject;
            });
            Register("Attacks/EnemyShot", () =>
            {
                var shot = CombatAction<EnemyShot>("EnemyShot", ActionIntent.DAMAGE, ActionTarget.RANDOM_ENEMY);
                // An enemy shot normally hits only the player layer, 256. Its panic mask adds the
                // enemy layer: 256 + 512 = 768.
                shot.collisionMask = 1 << PlayerLayer;
                shot.panicCollisionMask = (1 << PlayerLayer) | (1 << EnemyLayer);
                shot.despawnOnHit = true;
                return shot.gameObject;
            });
            Register("Attacks/SplashOrb", () =>
            {
                var orb = CombatAction<SplashOrb>("SplashOrb", ActionIntent.SPLASHDAMAGE, ActionTarget.RANDOM_ENEMY);
                orb.collisionMask = 1 << EnemyLayer;
                orb.despawnOnHit = true;
                // delayDuration is half a second.
                orb.delayDuration = 0.5f;
                return orb.gameObject;
            });
        }

        /// <summary>
        /// This is the common base for every attack entry and every super. The pool name is set to
        /// Attacks here, and only Special and Bonus choose another pool.
        /// </summary>
        static T CombatAction<T>(string name, ActionIntent intent, ActionTarget target) where T : CharacterAction
        {
            var action = new GameObject(name).AddComponent<T>();
            action.poolName = "Attacks";
            action.actionIntent = intent;
            action.actionTarget = target;
            return action;
        }

        /// <summary>A war pod: tagged Player on the Player layer, its attachment turning with the aim.</summary>
        static GameObject CombatPod(string name)
        {
            var go = new GameObject(name);
            go.tag = "Player";
            go.layer = PlayerLayer;
            // Pods get a full 1 by 1 collider, while grid tiles get 0.9 by 0.9. With cells one
            // unit apart, that leaves a 0.1 gap between neighbouring tiles.
            go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
            go.AddComponent<UnityEngine.Rendering.SortingGroup>();
            var pod = go.AddComponent<WarPod>();
            // Every pod fires the single RicochetShot entry.
            CombatParts(pod, Lookup("Attacks/RicochetShot").transform);
            pod.blockType = BlockType.WARPOD;
            pod.deathExplosionSize = ExplosionSize.MEDIUM;
            return go;
        }

        /// <summary>A grid tile (block, special block or enemy) with its stat rows; the pooled object is its own root.</summary>
        static GameObject CombatTile<T>(string name, BlockType blockType) where T : TileCharacter
        {
            var go = new GameObject(name);
            // Only BlockType.ENEMY counts as an enemy. SPECIAL and SHIFTY special blocks get the
            // Block tag, the block layer and a small explosion, the same as plain blocks.
            bool enemy = blockType == BlockType.ENEMY;
            go.tag = enemy ? "Enemy" : "Block";
            go.layer = enemy ? EnemyLayer : BlockLayer;
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
            var tile = go.AddComponent<T>();
            // Only enemies get an attack, the EnemyShot entry. Blocks and special blocks pass
            // null.
            CombatParts(tile, enemy ? Lookup("Attacks/EnemyShot").transform : null);
            tile.blockType = blockType;
            tile.deathExplosionSize = enemy ? ExplosionSize.MEDIUM : ExplosionSize.SMALL;
            // Stats come from a path built from the tile name, so an enemy named Grunt loads
            // CharacterData/Stats/Grunt.
            Set(tile, "characterStats", Asset<CharacterStats>("CharacterData/Stats/" + name));
            return go;
        }

        static void CombatParts(CombatCharacter c, Transform attack)
        {
            c.anim = c.gameObject.AddComponent<Animator>();
            c.root = c.transform;
            c.flasher = c.gameObject.AddComponent<CharacterFlasher>();
            c.attack = attack;
            // The spawn point is placed under attachmentRoot rather than the root, 0.6 units above
            // it, and is appended to the character's attackSpawnPoints list.
            var point = Child<Transform>(c.attachmentRoot, "AttackSpawnPoint");
            point.localPosition = new Vector3(0f, 0.6f, 0f);
            c.attackSpawnPoints.Add(point);
        }

        /// <summary>ChapterManager answers chapter questions in both Menu and Game, so it lives with the GameManager.</summary>
        static partial void GameManagerCombat(GameObject gameManager)
        {
            // ChapterData is loaded from Data/ChapterData and stored in the ChapterManager's
            // chapterData field.
            Set(gameManager.AddComponent<ChapterManager>(), "chapterData", Asset<ChapterData>("Data/ChapterData"));
        }
    }
}
