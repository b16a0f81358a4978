// The Menu scene's tech and loot parts: tech panel with its tier prefab, tech inspector, max-level feedback, tech info button, loot panel with its block prefab.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void MenuTech(Transform canvas)
        {
            Transform hub = canvas.Find("MainHubMenu");
            new GameObject("RippleEffect").AddComponent<RippleEffect>();

            var panel = Prefabs.Child<TechPanelManager>(hub, "TechPanel");
            panel.techTierPrefab = Host.MakePrefab(TechTier);
            Prefabs.Child<Button>(panel.transform, "TechInfoButton").gameObject.AddComponent<TechInfoButton>();

            var inspector = Prefabs.Menu(canvas, "TechInspectorMenu").gameObject.AddComponent<TechInspectorManager>();
            inspector.canvas.SetActive(false);
            inspector.gameObject.AddComponent<ShowClipKeys>().child = inspector.canvas;
            var delta = Prefabs.Child<LevelUpDeltaRenderer>(inspector.transform, "LevelUpDelta");
            delta.skrim = Prefabs.Child<Image>(delta.transform, "Skrim");
            delta.valueText = Prefabs.Child<Text>(delta.transform, "Value");
            inspector.levelUpDeltaRenderer = delta;
            Transform requirements = inspector.requirementGroup.transform;
            inspector.hexcoinRequirementRenderer = Prefabs.Child<TechRequirementRenderer>(requirements, "HexCoin");
            inspector.loot0RequirementRenderer = Prefabs.Child<TechRequirementRenderer>(requirements, "Loot0");
            inspector.loot1RequirementRenderer = Prefabs.Child<TechRequirementRenderer>(requirements, "Loot1");
            inspector.upgradeBounce = Prefabs.Child<Tweener>(inspector.transform, "UpgradeBounce");
            inspector.upgradeFlash = Prefabs.Child<Tweener>(inspector.transform, "UpgradeFlash");

            var maxed = Prefabs.Menu(canvas, "TechMaxLevelFeedback");
            inspector.maxedLevelTechImages = new[] { Prefabs.Child<Image>(maxed.transform, "TechImage") };
            Label(maxed.transform, "Title", "MAX LEVEL!");
            Prefabs.Child<Button>(maxed.transform, "OkButton").gameObject.AddComponent<MenuButton>();

            var loot = Prefabs.Child<LootPanelManager>(hub, "LootPanel");
            loot.lootBlockPrefab = Host.MakePrefab(() => new GameObject("LootBlock").AddComponent<LootBlock>().gameObject);
        }

        /// <summary>One tier row: its label and a block for each tech type, in TechType order.</summary>
        static GameObject TechTier()
        {
            var tier = new GameObject("TechTier").AddComponent<TechTierRenderer>();
            tier.techBlocks = new TechBlock[3];
            for (int i = 0; i < 3; i++)
                tier.techBlocks[i] = Prefabs.Child<TechBlock>(tier.transform, ((TechType)i).ToString());
            return tier.gameObject;
        }
    }
}
