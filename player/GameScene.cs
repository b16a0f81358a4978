// The "Game" scene: the combat grid and walls, the team, aiming, the HUD managers, the end-of-game, reward and pause menus.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void Combat()
        {
            // World: 7 columns x 8 rows of cells one unit apart (row 0 at the top, row 7 the explode row),
            // walls left, right and above, the pods below. Screen and world map 1:1, so "aim X Y" aims there.
            var rig = new GameObject("CameraRig").transform;
            // The camera is centred at x 0, y 5, half way up the grid and the pods.
            rig.position = new Vector3(0f, 5f, -10f);
            var cam = Prefabs.Child<Camera>(rig, "Main Camera");
            cam.tag = "MainCamera";

            var grid = new GameObject("Grid").transform;
            for (int r = 0; r < 8; r++)
            {
                var row = Prefabs.Child<Transform>(grid, "Row" + r);
                // Column c sits at x = c - 3 and row r at y = 9 - r. The columns span x -3 to 3,
                // row 0 sits at y 9 and row 7 at y 2.
                for (int c = 0; c < 7; c++) Prefabs.Child<Transform>(row, "Cell" + c).position = new Vector3(c - 3f, 9f - r, 0f);
            }
            // The side walls are centred at x ±4 and are one unit wide, so their inner faces at
            // ±3.5 sit half a unit beyond the outer columns. The top wall's lower face at 9.5 sits
            // half a unit above row 0. All walls stay on layer 0.
            CombatWall("LeftWall", new Vector3(-4f, 5f, 0f), new Vector2(1f, 20f));
            CombatWall("RightWall", new Vector3(4f, 5f, 0f), new Vector2(1f, 20f));
            CombatWall("TopWall", new Vector3(0f, 10f, 0f), new Vector2(9f, 1f));

            var spawn = new GameObject("SpawnManager").AddComponent<SpawnManager>();
            spawn.gridRoot = grid;

            var team = new GameObject("BattleTeam").AddComponent<BattleTeamManager>();
            team.spawnPoints = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                team.spawnPoints[i] = Prefabs.Child<Transform>(team.transform, "SpawnPoint" + i);
                // With (i - 1) * 1.5, the three spawn points sit at x -1.5, 0 and 1.5, at y 0.5
                // below the grid.
                team.spawnPoints[i].position = new Vector3((i - 1) * 1.5f, 0.5f, 0f);
            }
            // The dummy pod is wired by hand. Unlike CombatPod, it gets no collider, layer,
            // Animator, attack or spawn point.
            var dummy = Prefabs.Child<WarPod>(team.transform, "DummyPod");
            dummy.tag = "Player";
            dummy.gameObject.AddComponent<UnityEngine.Rendering.SortingGroup>();
            dummy.root = dummy.transform;
            dummy.flasher = dummy.gameObject.AddComponent<CharacterFlasher>();
            dummy.blockType = BlockType.WARPOD;
            team.dummyPod = dummy;

            var combat = new GameObject("CombatManager").AddComponent<CombatManager>();
            combat.battleTeamManager = team;

            var canvas = new GameObject("Canvas").transform;
            // CombatHud must run before CombatExtras, which looks up the SuperMeters/SuperN slots
            // it creates.
            CombatAiming(canvas);
            CombatHud(canvas);
            CombatEndMenus(canvas);

            new GameObject("PauseManager").AddComponent<PauseManager>();
            new GameObject("CameraShakeManager").AddComponent<CameraShakeManager>();
            Prefabs.Child<ScreenFlashManager>(canvas, "ScreenFlash");
            new GameObject("RippleEffect").AddComponent<RippleEffect>();
            new GameObject("TimeDilationManager").AddComponent<TimeDilationManager>();
            var screenEffect = Prefabs.Child<CombatScreenEffect>(canvas, "CombatScreenEffect");
            // One child per CombatScreenEffectType name, so screenEffects[i] lines up with the
            // i-th enum name.
            var effectTypes = Enum.GetNames(typeof(CombatScreenEffectType));
            var effects = new GameObject[effectTypes.Length];
            for (int i = 0; i < effects.Length; i++) effects[i] = Prefabs.Child<Transform>(screenEffect.transform, effectTypes[i]).gameObject;
            Prefabs.Set(screenEffect, "screenEffects", effects);
            CombatExtras(canvas);
            Dialog(canvas);
        }

        static void CombatWall(string name, Vector3 position, Vector2 size)
        {
            var wall = new GameObject(name);
            wall.transform.position = position;
            // Walls get only a static collider on the default layer, which the ricochet mask and
            // the guide line's mask include through bit 0.
            wall.AddComponent<BoxCollider2D>().size = size;
        }

        /// <summary>The player's aim: controller, cursor (touch it to engage) and the guide line.</summary>
        static void CombatAiming(Transform canvas)
        {
            var controller = new GameObject("PlayerController").AddComponent<PlayerController>();
            var cursorCanvas = Prefabs.Child<Transform>(canvas, "PlayerCursorCanvas").gameObject;
            var cursor = Prefabs.Child<PlayerCursor>(cursorCanvas.transform, "PlayerCursor");
            // The cursor takes six colors for ColorType values 0 to 5, while the trails use values
            // 1 to 5.
            for (int i = 0; i < 6; i++) cursor.colors.Add(Prefabs.Child<Transform>(cursor.transform, ((ColorType)i).ToString()).gameObject);
            Prefabs.Set(controller, "playerCursor", cursor);
            Prefabs.Set(controller, "playerCursorCanvas", cursorCanvas);
            // The cursor canvas and the panic panel both start hidden.
            cursorCanvas.SetActive(false);
            controller.panicModePanel.SetActive(false);

            var line = Prefabs.Child<LineDotEmitter>(controller.transform, "LineDotEmitter");
            // Bits 0, 9 and 10 are the default layer, EnemyLayer and BlockLayer from Prefabs. This
            // gives the same 1537 as the ricochet shot's mask.
            line.collisionMask = (1 << 0) | (1 << 9) | (1 << 10);
            line.gradients = new Gradient[6];
            line.endGradients = new Gradient[6];
            // Each of the six color slots gets its own new Gradient for both the line and its end.
            for (int i = 0; i < 6; i++) { line.gradients[i] = new Gradient(); line.endGradients[i] = new Gradient(); }
            line.gameObject.SetActive(false);
            controller.lineDotEmitter = line;

            var targeter = Prefabs.Child<Targeter>(canvas, "Targeter");
            Prefabs.Field<Transform>(targeter, "targetCursor").gameObject.SetActive(false);
        }

        static void CombatHud(Transform canvas)
        {
            Prefabs.Child<HealthMeterManager>(canvas, "HealthMeter");
            Prefabs.Child<CombatInfoRenderer>(canvas, "CombatInfo");

            var supers = Prefabs.Child<CharacterSuperManager>(canvas, "SuperMeters");
            // Every per-slot array has three entries, and slot i fills index i of each one from
            // its children Hack, Icon, IconGlow, Fill and GainGlow.
            supers.superRoots = new GameObject[3];
            supers.hacks = new Image[3];
            supers.icons = new Image[3];
            supers.iconGlows = new Image[3];
            supers.fills = new Image[3];
            supers.gainGlows = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                var slot = Prefabs.Child<Transform>(supers.transform, "Super" + i);
                supers.superRoots[i] = slot.gameObject;
                supers.hacks[i] = Prefabs.Child<Image>(slot, "Hack");
                // The hack overlay images start disabled.
                supers.hacks[i].enabled = false;
                supers.icons[i] = Prefabs.Child<Image>(slot, "Icon");
                supers.iconGlows[i] = Prefabs.Child<Image>(slot, "IconGlow");
                supers.fills[i] = Prefabs.Child<Image>(slot, "Fill");
                supers.gainGlows[i] = Prefabs.Child<Transform>(slot, "GainGlow").gameObject;
            }
            supers.superBlock.SetActive(false);

            var abilities = Prefabs.Child<AbilityManager>(canvas, "Abilities");
            var node = Prefabs.Child<AbilityNode>(abilities.transform, "AbilityNode");
            // The template node is kept inactive.
            node.gameObject.SetActive(false);
            abilities.templateAbilityNode = node;

            var cards = Prefabs.Child<CombatHeroCardManager>(canvas, "HeroCards");
            for (int i = 0; i < 3; i++)
            {
                var card = Prefabs.Child<HeroCard>(cards.transform, "HeroCard" + i);
                // The combat hero cards have their level progress fill and label cleared to null.
                card.levelProgressFill = null;
                card.levelProgressLabel = null;
                cards.heroCards.Add(card);
            }

            Prefabs.Child<TurnAnnouncerManager>(canvas, "TurnAnnouncer");
            var waves = Prefabs.Child<WaveAnnouncerManager>(canvas, "WaveAnnouncer");
            waves.lightSpeedManager = Prefabs.Child<LightSpeedManager>(canvas, "LightSpeed");
            Prefabs.Child<SuperAnnouncementManager>(canvas, "SuperAnnouncer");

            var damage = Prefabs.Child<TotalDamageManager>(canvas, "TotalDamage");
            // All three tweeners sit on the same root object.
            damage.bounceTween = damage.root.AddComponent<Tweener>();
            damage.shineTween = damage.root.AddComponent<Tweener>();
            damage.exitTween = damage.root.AddComponent<Tweener>();
            damage.damageLabel.transform.SetParent(damage.root.transform, false);
            damage.root.SetActive(false);

            var vaporizer = Prefabs.Child<ShotVaporizer>(canvas, "ShotVaporizer");
            vaporizer.ringPopEffect = Prefabs.Lookup("Effects/RingPop").transform;
            // The vaporize button root is labelled and then starts hidden.
            Label(vaporizer.shotVaporizerRoot.transform, "Label", "VAPORIZE SHOTS");
            vaporizer.shotVaporizerRoot.SetActive(false);

            var pause = Prefabs.Menu(canvas, "CombatPauseMenu").gameObject.AddComponent<CombatPauseMenu>();
            Label(pause.transform, "Title", "PAUSED");
            Label(pause.menuButton.transform, "Label", "MENU");
            Label(pause.bgmSlash.transform, "Label", "MUSIC OFF");
            Label(pause.sfxSlash.transform, "Label", "SOUND OFF");
            // Both slash overlays start hidden.
            pause.bgmSlash.SetActive(false);
            pause.sfxSlash.SetActive(false);
        }

        /// <summary>Victory, defeat and endless results menus with EndGameManager, the reward menu and the player level-up.</summary>
        static void CombatEndMenus(Transform canvas)
        {
            var end = new GameObject("EndGameManager").AddComponent<EndGameManager>();
            var victory = Prefabs.Menu(canvas, "VictoryMenu").transform;
            Label(victory, "Title", "VICTORY");
            Label(Prefabs.Child<Button>(victory, "ClaimButton").transform, "Label", "CLAIM");
            end.starRequirementLabel.transform.SetParent(victory, false);
            end.stars = new GameObject[3];
            end.grayStars = new GameObject[3];
            end.difficultyLabels = new GameObject[3];
            // Index i holds star i, gray star i and difficulty label i, where 0 is EASY, 1 is
            // NORMAL and 2 is HARD.
            string[] difficulty = { "EASY", "NORMAL", "HARD" };
            for (int i = 0; i < 3; i++)
            {
                // Colored stars and difficulty labels start hidden, while the gray stars stay
                // visible.
                end.stars[i] = Label(victory, "Star" + i, "STAR").gameObject;
                end.stars[i].SetActive(false);
                end.grayStars[i] = Prefabs.Child<Image>(victory, "GrayStar" + i).gameObject;
                end.difficultyLabels[i] = Label(victory, "Difficulty" + i, difficulty[i]).gameObject;
                end.difficultyLabels[i].SetActive(false);
            }

            var defeat = Prefabs.Menu(canvas, "DefeatMenu").transform;
            Label(defeat, "Title", "DEFEAT");
            Label(Prefabs.Child<Button>(defeat, "RetryButton").transform, "Label", "RETRY");
            end.quitButton.transform.SetParent(defeat, false);
            Label(end.quitButton.transform, "Label", "MENU");
            end.staminaIcon.transform.SetParent(defeat, false);
            end.staminaRequirementLabel.transform.SetParent(defeat, false);

            var endless = Prefabs.Menu(canvas, "EndlessResultsMenu").transform;
            // Four parts are moved under the endless results menu with their local layout kept.
            // For the score loader, its transform is used.
            foreach (var part in new Component[] { end.currentScoreLabel, end.highScoreLabel, end.eventStaminaRequirementLabel, end.scoreLoader.transform })
                part.transform.SetParent(endless, false);

            RewardMenu(canvas);
            var levelUp = Prefabs.Menu(canvas, nameof(LevelUpManager)).gameObject.AddComponent<LevelUpManager>();
            // When PlayerDataManager.Instance is null or destroyed, the resources renderer is left
            // null.
            levelUp.playerResourcesRenderer = PlayerDataManager.Instance ? PlayerDataManager.Instance.playerResourcesRenderer : null;
        }
    }
}
