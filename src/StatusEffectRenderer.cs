/*
 * Shows a character's active status effects over it, one at a time. A coroutine, started by
 * SetupStatusEffectRenderer, fades the canvas group in, holds it, fades it out, then switches the
 * visible icon to the next effect. It loops until Despawn stops it. Its waits use
 * WaitForSecondsRealtime, so the cycle does not depend on Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StatusEffectRenderer : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public GameObject[] statusEffects;

    private StatusEffect currentStatusEffect;
    private CombatCharacter character;
    private int index;

    enum RenderState
    {
        FADEIN,
        STAY,
        FADEOUT
    }

    RenderState renderState;

    public void SetupStatusEffectRenderer(CombatCharacter _character)
    {
        character = _character;
        VelvelinTools.SetLayerRecursively(gameObject, character.root.gameObject.layer);
        // Stopping first means a second setup restarts the cycle instead of running two loops on
        // the same canvas group.
        StopAllCoroutines();
        StartCoroutine("CycleStatusEffectsRoutine");
    }

    IEnumerator CycleStatusEffectsRoutine()
    {
        HideAllStatuses();
        renderState = RenderState.FADEIN;
        index = 0;
        CycleIndex();
        while (true)
        {
            switch(renderState)
            {
                case RenderState.FADEIN:
                    // MoveTowards lands exactly on 1 and 0, so these exact comparisons end each
                    // fade. One step is taken per 0.06-second tick.
                    if (canvasGroup.alpha != 1f)
                        canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 1f, RealTime.deltaTime*2f);
                    else
                        renderState = RenderState.STAY;
                    break;
                case RenderState.STAY:
                    yield return new WaitForSecondsRealtime(0.4f);
                    renderState = RenderState.FADEOUT;
                    break;
                case RenderState.FADEOUT: 
                    if (canvasGroup.alpha != 0f)
                        canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 0f, RealTime.deltaTime*2f);
                    else
                    {
                        HideAllStatuses();
                        CycleIndex();
                        renderState = RenderState.FADEIN;
                    }
                    break;
            }
            yield return new WaitForSecondsRealtime(0.06f);
        }  
    }

    private void CycleIndex()
    {
        // Needs at least one active effect. The index advances before it is used, so with three
        // effects the first shown is 1, then 2, then 0. The effect's numeric value picks its icon.
        index = (index + 1) % character.GetActiveStatusEffects().Count;
        currentStatusEffect = character.GetActiveStatusEffects()[index];
        statusEffects[(int)currentStatusEffect].SetActive(true);
    }

    private void HideAllStatuses()
    {
        for (int i = 0; i < statusEffects.Length; i++)
            statusEffects[i].SetActive(false);
    }

    public void Despawn()
    {
        StopAllCoroutines();
        PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform);
    }
}
