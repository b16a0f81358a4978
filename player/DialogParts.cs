// The dialog and tutorial parts that the Menu and Game scenes hold: DialogMenu with its renderer prefabs, and DialogTriggerManager with its trigger data.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// These fields are static, so the three renderer prefabs are built on the first call and
        /// reused on every later call to Dialog.
        /// </summary>
        static GameObject dialogRenderer, statementRenderer, noticeRenderer;

        static partial void Dialog(Transform canvas)
        {
            // The unary ! on a Unity object is true both when the field is null and when the
            // object behind it has been destroyed. In either case the prefab is rebuilt.
            if (!dialogRenderer) dialogRenderer = Host.MakePrefab(DialogRendererPrefab);
            if (!statementRenderer) statementRenderer = Host.MakePrefab(() => Prefabs.Child<StatementRenderer>(null, "StatementRenderer").gameObject);
            if (!noticeRenderer) noticeRenderer = Host.MakePrefab(() => Prefabs.Child<NoticeRenderer>(null, "NoticeRenderer").gameObject);

            var menu = Prefabs.Menu(canvas, "DialogMenu").gameObject.AddComponent<DialogMenu>();
            menu.dialogRendererPrefab = dialogRenderer;
            menu.statementRendererPrefab = statementRenderer;
            menu.noticeRendererPrefab = noticeRenderer;
            // Each dialog group is moved under its matching panel, and both option layouts go
            // under the threaded panel. Passing false keeps their local layout.
            menu.threadedDialogGroup.SetParent(menu.threaded.transform, false);
            menu.topDialogGroup.SetParent(menu.top.transform, false);
            menu.midDialogGroup.SetParent(menu.mid.transform, false);
            menu.bottomDialogGroup.SetParent(menu.bottom.transform, false);
            menu.singleOption.transform.SetParent(menu.threaded.transform, false);
            menu.doubleOption.transform.SetParent(menu.threaded.transform, false);
            menu.firstResponseLabel.transform.SetParent(menu.doubleOption.transform, false);
            menu.secondResponseLabel.transform.SetParent(menu.doubleOption.transform, false);
            // Both dialog assets are created in code with a name only, not loaded from Resources.
            menu.chloeDialog = new TextAsset { name = "ChloeDialog" };
            menu.sparkyDialog = new TextAsset { name = "SparkyDialog" };

            // The menu and the trigger manager each hold a reference to the other.
            var triggers = Prefabs.Child<DialogTriggerManager>(canvas, "DialogTriggerManager");
            triggers.dialogMenu = menu;
            triggers.mainCampaignTriggerData = Prefabs.Asset<DialogTriggerData>("Data/MainCampaignTriggerData");
            menu.dialogTriggerManager = triggers;
        }

        static GameObject DialogRendererPrefab()
        {
            var renderer = Prefabs.Child<DialogRenderer>(null, "DialogRenderer");
            var colors = System.Enum.GetNames(typeof(ColorType));
            renderer.colors = new GameObject[colors.Length];
            // One tag per ColorType name, including value 0, unlike the trails and thrusters,
            // which start at 1. Each tag child is named <color>Tag.
            for (int i = 0; i < colors.Length; i++) renderer.colors[i] = Prefabs.Child<Transform>(renderer.transform, colors[i] + "Tag").gameObject;
            renderer.bubbles = new GameObject[3];
            // Three bubbles, named after BubbleEffect values 0 to 2 with a Bubble suffix.
            for (int i = 0; i < 3; i++) renderer.bubbles[i] = Prefabs.Child<Transform>(renderer.transform, ((BubbleEffect)i) + "Bubble").gameObject;
            renderer.skipTutorialLabel.transform.SetParent(renderer.skipTutorialRoot.transform, false);
            renderer.skipTutorialLabel.text = "SKIP TUTORIAL";
            return renderer.gameObject;
        }
    }
}
