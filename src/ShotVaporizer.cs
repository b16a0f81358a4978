/*
 * Offers to vaporize the shots still in flight. Each fire restarts a timer, and the option appears
 * once timeUntilOptionShows seconds pass with no new shot or turn end. Actions register through
 * AddVaporizableAction. VaporizeShots spawns a ring effect at each one, colored for the last pod
 * that fired, and vaporizes it. The end of a turn hides the option and starts a fresh list.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class ShotVaporizer : MonoBehaviour
{
    public GameObject shotVaporizerRoot;
    public Transform ringPopEffect;
    private static ShotVaporizer _instance;
    public static ShotVaporizer Instance { get { return _instance; } }
    public float timeUntilOptionShows = 2;
    float time;
    List<CharacterAction> vaporizableActions = new List<CharacterAction>();
    ColorType colorType;
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnEnable()
    {
        PlayerController.OnFire += OnShotFired;
        CombatManager.OnEndTurn += OnEndTurn;
    }

    private void OnDisable()
    {
        PlayerController.OnFire -= OnShotFired;
        CombatManager.OnEndTurn -= OnEndTurn;
    }

    /// <summary>
    /// Restarting the coroutine means a new shot resets the wait rather than adding another timer.
    /// </summary>
    void OnShotFired(CombatCharacter _warPod)
    {
        colorType = _warPod.combatData.colorType;
        StopAllCoroutines();
        StartCoroutine(CountTimeRoutine());
    }

    void OnEndTurn()
    {
        StopAllCoroutines();
        HideShotVaporizerOption();
        vaporizableActions = new List<CharacterAction>();
    }

    IEnumerator CountTimeRoutine()
    {
        time = 0;

        // Time.deltaTime is scaled, so the wait does not advance while the time scale is 0. After
        // the option is shown, StopAllCoroutines ends this loop at its next yield.
        while (true)
        {
            if (time < timeUntilOptionShows)
            {
                time += Time.deltaTime;
            }
            else
            {
                ShowShotVaporizerOption();
                StopAllCoroutines();
            }

            yield return null;
        }
    }

    public void AddVaporizableAction(CharacterAction v)
    {
        vaporizableActions.Add(v);
    }

    public void ShowShotVaporizerOption()
    {
        shotVaporizerRoot.SetActive(true);
    }

    public void HideShotVaporizerOption()
    {
        shotVaporizerRoot.SetActive(false);
    }

    public void VaporizeShots()
    {
        AudioManager.Instance.Play("event:/Combat/Vaporize", 0.3f);

        for (int i = 0; i < vaporizableActions.Count; i++)
        {
            // Entries whose objects were destroyed compare equal to null in Unity and are skipped.
            if (vaporizableActions[i] != null)
            {
                Transform ringPop = PoolManager.Pools["Effects"].Spawn(ringPopEffect, vaporizableActions[i].transform.position, Quaternion.identity);  //Missile position에서 파티클 생성
                ringPop.GetComponent<RingPop>().InitializeColor(colorType);
                vaporizableActions[i].Vaporize();
            }
        }
        shotVaporizerRoot.SetActive(false);
    }

}
