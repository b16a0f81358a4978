/*
 * Decides what a team member's special-move button does, checking three cases in order. If there
 * is no target, no enemies remain and the move is not Heal, it pauses and shows a no-target
 * prompt. If the fill is zero or the debug flag is set, it fires the move. Otherwise a named
 * member gets a not-ready prompt and an unnamed one only gets the error sound.
 */
using UnityEngine;

public class SuperButton : MonoBehaviour
{
  /// <summary>
  /// Used to index both warPods and fills, so it must be valid in both lists.
  /// </summary>
  public int buttonID;

  public void ActivateSuper()
  {
    // Heal is exempt so it can fire with no target, and an uncharged Heal falls through to the
    // later checks.
    if (Targeter.Instance.GetTarget() == null && SpawnManager.Instance.enemyList.Count == 0 && BattleTeamManager.Instance.warPods[buttonID].combatData.super != Google2u.SuperDB.rowIds.Heal)
    {
        // This pause is paired with the Unpause in the prompt callback, so play stays stopped
        // until the prompt is answered.
        PauseManager.Instance.Pause();
        AudioManager.Instance.Play("event:/UI/Error", 0.0f, new Vector3());
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), Google2u.CombatDB.Instance.GetRow(Google2u.CombatDB.rowIds.NoTarget).GetStringDataByIndex(GameManager.language), BattleTeamManager.Instance.warPods[buttonID].combatData.displayName, null, PopUpColor.VIOLET, ButtonOption.SINGLE, promptResult =>
        {
            Debug.Log("Prompt");
            PauseManager.Instance.Unpause();
        }));
    }
    else if (CharacterSuperManager.Instance.fills[buttonID].fillAmount == 0f || GameManager.Instance.debugSuper)
    {
      // Blocks further supers and attacks and waits the turn before UseSuper starts the move.
      CharacterSuperManager.Instance.ToggleSuperBlock(true);
      PlayerController.Instance.DisableAttack();
      CombatManager.Instance.WaitTurn();
      CharacterSuperManager.Instance.UseSuper(buttonID);
      iOSHapticController.instance.TriggerImpactMedium();
    }
    else if (BattleTeamManager.Instance.warPods[buttonID].combatData.displayName != string.Empty)
    {
        PauseManager.Instance.Pause();
        AudioManager.Instance.Play("event:/UI/Error", 0.0f, new Vector3());
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.NoSuper).GetStringDataByIndex(GameManager.language), BattleTeamManager.Instance.warPods[buttonID].combatData.displayName, null, PopUpColor.VIOLET, ButtonOption.SINGLE, promptResult =>
        {
            Debug.Log("Prompt");
            PauseManager.Instance.Unpause();
        }));

    }
    else AudioManager.Instance.Play("event:/UI/Error", 0.0f, new Vector3());
  }
}
