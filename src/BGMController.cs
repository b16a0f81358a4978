/*
 * Switches background music in response to player actions broadcast by PlayerActionTracker, and
 * listens only while the component is enabled. Each scene-load or battle action maps to a play,
 * stop or volume call on AudioManager.
 */
using UnityEngine;

public class BGMController : MonoBehaviour
{
    private void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += OnPlayerAction;
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= OnPlayerAction;
    }

    /// <summary>
    /// Each case returns at once, so only one set of audio calls runs per action. The intro-scene
    /// load and any action not listed leave the current music as it is.
    /// </summary>
    private void OnPlayerAction(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnLoadedIntroScene:
                return;
            case PlayerAction.OnLoadedMenuScene:
                AudioManager.Instance.PlayBGM("event:/BGM/ThemeBGM");
                return;
            case PlayerAction.OnLoadedCombatScene:
                // Sets BGM volume to 1 before the combat track starts, so combat music plays at
                // full volume whatever level was set before.
                AudioManager.Instance.SetBGMVolume(1f, 0f);
                AudioManager.Instance.PlayBGM("event:/BGM/CombatBGM");
                return;
            case PlayerAction.OnQuitCombatScene:
                AudioManager.Instance.StopBGM(true);
                return;
            case PlayerAction.OnTransitionToCombatScene:
                AudioManager.Instance.StopBGM(true);
                return;
            case PlayerAction.OnBeginBossBattle:
                AudioManager.Instance.PlayBGM("event:/BGM/BossCombatBGM");
                return;
            default:
                return;
        }
    }
}
