// Stand-in for Unity Analytics' Tutorial Manager plug-in: the tutorial is always shown, the steps are only logged.
using UnityEngine;

public static class TutorialManager
{
    public static bool ShowTutorial() { return true; }
    public static void SkipTutorial() { Debug.Log("TutorialManager: skipped"); }
    public static void AdvanceTutorial() { Debug.Log("TutorialManager: advanced"); }
    public static void CompleteTutorial() { Debug.Log("TutorialManager: completed"); }
}
