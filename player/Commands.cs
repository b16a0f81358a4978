// The player's finger: typed commands (wait, clock, call, aim, fire, touch, key, show, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Commands interprets one command per line, echoes each line it runs to output, and drives the
    /// game through Host and Input. Most commands end with Host.Step, so their effect is processed
    /// before the next line is read.
    /// </summary>
    public class Commands
    {
        readonly TextWriter output;
        public Commands(TextWriter output) { this.output = output; }

        /// <summary>
        /// Invariant culture makes "1.5" parse the same way under any system locale.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        public void Execute(string line)
        {
            line = line.Trim();
            // Blank lines and lines starting with # return before the echo, so they leave no trace
            // in the output.
            if (line.Length == 0 || line.StartsWith("#")) return;
            // The line is split only at its first space. For "aim 1.5 3", the verb is "aim" and
            // arg is "1.5 3".
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            output.WriteLine("> " + line);
            switch (parts[0])
            {
                case "wait": Host.Wait(F(arg)); break;
                case "clock": UnbiasedTime.Advance(double.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "call": Call(arg); Host.Step(); break;
                // aim moves the pointer and holds it down. It stays pressed until a fire command
                // releases it, so the two are used as a pair.
                case "aim":
                    {
                        var xy = arg.Split(' ');
                        Input.SetMouse(new Vector2(F(xy[0]), F(xy[1])));
                        Input.Press(true);
                        Host.Step();
                        break;
                    }
                case "fire": Input.Press(false); Host.Step(); break;
                case "touch": Touch(arg); break;
                // The key name must match a KeyCode member. Enum.Parse is case-sensitive here and
                // throws on an unknown name.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.Step(); break;
                case "show": Show(); break;
                case "quit": Host.Quit(); break;
                default: output.WriteLine("unknown command: " + parts[0]); break;
            }
        }

        /// <summary>
        /// A tap at world point X Y: press, step, release, then deliver OnMouseUpAsButton to
        /// whichever collider covers the point. DontRequireReceiver stops a target without that
        /// method from logging an error. A final step lets the tap take effect.
        /// </summary>
        void Touch(string arg)
        {
            var xy = arg.Split(' ');
            var p = new Vector2(F(xy[0]), F(xy[1]));
            Input.SetMouse(p);
            Input.Press(true);
            Host.Step();
            Input.Press(false);
            var hit = Physics2D.OverlapPoint(p);
            if (hit != null) hit.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
            Host.Step();
        }

        void Call(string arg)
        {
            // [object name, which may hold spaces, then /]Type.Method [args]
            var match = Regex.Match(arg, @"^(?:(?<obj>.+?)/)?(?<type>\w+)\.(?<method>\w+)(?:\s+(?<args>.*))?$");
            if (!match.Success) { output.WriteLine("call what? " + arg); return; }
            string typeName = match.Groups["type"].Value, method = match.Groups["method"].Value;
            string objectName = match.Groups["obj"].Success ? match.Groups["obj"].Value : null;
            string[] args = match.Groups["args"].Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // This takes the first component whose simple type name matches and, if an object name
            // was given, whose GameObject has that name. Behaviours must also be enabled, while
            // other components pass without that check. FindObjectsOfType skips inactive objects.
            var component = UnityEngine.Object.FindObjectsOfType<Component>()
                .FirstOrDefault(c => c.GetType().Name == typeName && (objectName == null || c.gameObject.name == objectName)
                    && (!(c is Behaviour b) || b.enabled));
            if (component == null) { output.WriteLine("no active " + typeName + (objectName != null ? " on " + objectName : "")); return; }
            // A method qualifies when the given arguments cover every parameter without a default
            // and do not exceed the total parameter count. The one with the fewest parameters
            // wins, so with one argument, M(int) beats M(int, bool b = false).
            var m = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.Name == method && x.GetParameters().Count(p => !p.HasDefaultValue) <= args.Length && x.GetParameters().Length >= args.Length)
                .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            if (m == null) { output.WriteLine("no method " + method + " with " + args.Length + " arguments on " + typeName); return; }
            var ps = m.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            // Exceptions thrown inside the called method are logged through their inner exception.
            // Conversion errors happen before the try block and propagate out of Execute.
            try { m.Invoke(component, values); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>
        /// The checks run in order. Strings pass through unchanged, enums parse by name, bools
        /// parse true or false, and "null" gives null for any reference type. Unity objects are
        /// found by GameObject name, returning the object itself or its component of type t, which
        /// is null when nothing matches. Anything else goes through ChangeType with invariant
        /// culture.
        /// </summary>
        static object Convert(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(bool)) return bool.Parse(s);
            if (s == "null" && !t.IsValueType) return null;
            if (typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                var go = GameObject.Find(s);
                return t == typeof(GameObject) ? (object)go : go?.GetComponent(t);
            }
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>Prints the scene, the menus shown and the text of every visible Text.</summary>
        void Show()
        {
            var sb = new StringBuilder();
            sb.AppendLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // A menu is listed by its menuID when Visible says it is shown.
            var menus = UnityEngine.Object.FindObjectsOfType<MenuEventListener>().Where(Visible).Select(m => m.menuID);
            sb.AppendLine("menus: " + string.Join(", ", menus));
            // Only root transforms start a walk, and ShowTexts then descends from each one.
            foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                ShowTexts(root, sb);
            output.Write(sb.ToString());
        }

        /// <summary>The texts in hierarchy order, as they stand on screen.</summary>
        static void ShowTexts(Transform t, StringBuilder sb)
        {
            // An inactive object makes its whole subtree inactive in the hierarchy, so returning
            // here skips all of its children.
            if (!t.gameObject.activeInHierarchy) return;
            var text = t.GetComponent<Text>();
            if (text && text.enabled && !string.IsNullOrEmpty(text.text) && Visible(t))
                sb.AppendLine("  " + PathOf(t) + ": " + text.text.Replace("\n", "\\n"));
            foreach (Transform child in t) ShowTexts(child, sb);
        }

        static bool Visible(MenuEventListener m)
        {
            // A CanvasGroup decides on its own when one is present. Otherwise the menu counts as
            // shown only while its Animator's base layer is in ShowMenu, and with neither
            // component it counts as hidden.
            if (m.canvasGroup) return m.canvasGroup.alpha > 0f;
            return m.anim && m.anim.GetCurrentAnimatorStateInfo(0).IsName("ShowMenu");
        }

        /// <summary>
        /// Walks from t up to the root, and any hidden ancestor hides the text. This is looser than
        /// the menu check: here an Animator hides only while in HideMenu, and any other state
        /// passes.
        /// </summary>
        static bool Visible(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var listener = t.GetComponent<MenuEventListener>();
                if (listener && !Visible(listener)) return false;
                var anim = t.GetComponent<Animator>();
                if (anim && anim.GetCurrentAnimatorStateInfo(0).IsName("HideMenu")) return false;
                var group = t.GetComponent<CanvasGroup>();
                if (group && group.alpha <= 0f) return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a slash path from the root down, for example Canvas/SuperMeters/Super0.
        /// </summary>
        static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
    }
}
