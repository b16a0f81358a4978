/*
 * Builds the combat team from the active party by spawning one pod per party slot at the matching
 * spawn point. It then passes the team's total HP to the health meter and starts the super,
 * ability and hero card managers. The warPods list is the shared state: a pod's index equals its
 * spawn point index and sets its sorting order, so InitializeTeam must run before any other method
 * that walks warPods. Later methods send dimming, rotation, thruster, shield, revive and destroy
 * calls across that list. ShuffleTeam moves the pods to randomly chosen spawn points over about
 * 1.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BattleTeamManager : MonoBehaviour
{
    public Transform[] spawnPoints;
    public CombatCharacter dummyPod;
    public List<CombatCharacter> warPods;
    public List<HeroCard> heroCards;
    public Animation anim;
    private List<Transform> shuffleTargets;

    private static BattleTeamManager _instance;
    public static BattleTeamManager Instance { get { return _instance; } }

    /// <summary>
    /// Keeps the first instance as the singleton and destroys the GameObject of any later one.
    /// </summary>
    void Awake()
    {
        if (_instance == null) { _instance = this; }
        if (_instance != this) { Destroy(this.gameObject); }
    }

    /// <summary>
    /// Order matters: the pods must exist before their HP is summed for the health meter and before
    /// sorting orders are assigned.
    /// </summary>
    public void InitializeTeam()
    {
        InitializeWarPodGroup();
        InitializeHealth();
        InitializeSuper();
        InitializeAbilities();
        InitializeHeroCard();
        InitializeSortingGroup();
    }

    void InitializeWarPodGroup()
    {
        PartyData activeParty = PartyDataManager.Instance.GetActivePartyData();
        warPods = new List<CombatCharacter>();
        warPods.Clear();
        // The loop only fills indices below both the spawn point count and the party list length,
        // so warPods ends with the smaller of the two; 4 spawn points and a 3-entry party give 3
        // pods.
        for (int i = 0; i < spawnPoints.Length; i++)
        {
            if (i < activeParty.GetCurrentPartyList().Count)
            {
                string tid = activeParty.GetCurrentPartyList()[i];
                // An empty id or one containing "EMPTYSLOT" gets the shared dummyPod instead, so
                // one dummy object can sit at several indices while keeping those indices aligned
                // with spawn points.
                if (tid != string.Empty && !tid.Contains("EMPTYSLOT"))
                {
                    Character tempCharacter = CharacterDataManager.Instance.GetCharacterData(tid, 0);
                    GameObject character = Instantiate(tempCharacter.GetPod(), spawnPoints[i].position, Quaternion.identity);
                    // Parenting to the spawn point makes the pod follow it if the spawn point
                    // moves.
                    character.transform.SetParent(spawnPoints[i]);
                    character.GetComponent<CombatCharacter>().InitializeStats(tempCharacter, 0);
                    warPods.Add(character.GetComponent<CombatCharacter>());
                }
                else
                {
                    warPods.Add(dummyPod);
                }
            }

        }

    }
    void InitializeHealth()
    {
        int tempCount = 0;
        for (int i = 0; i < warPods.Count; i++)
        {
            // Dummy entries count too, so dummyPod's hp is added once for each slot it fills.
            tempCount += warPods[i].combatData.hp;
        }
        HealthMeterManager.Instance.InitializeHealthMeter(tempCount);

    }
    void InitializeSuper()
    {
        CharacterSuperManager.Instance.InitializeSuperManager();
    }
    void InitializeAbilities()
    {
        AbilityManager.Instance.InitializeAbilities();
    }
    void InitializeHeroCard()
    {
        CombatHeroCardManager.Instance.InitializeHeroCard();
    }
    void InitializeSortingGroup()
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            // Orders start at 5 and rise with the index: three pods get 5, 6 and 7. A dummy used
            // in several slots ends with the order of its last slot.
            warPods[i].GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = i + 5;
        }
    }

    /// <summary>
    /// Raises one pod to sorting order 10 and undims it, and dims every other pod while putting it
    /// back to index + 5. With 3 pods and the middle one on top, the orders become 5, 10, 7.
    /// </summary>
    public void ReorderSortingGroup(CombatCharacter top)
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            if (warPods[i] == top)
            {
                warPods[i].GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 10;
                // dimmer is optional per pod; pods without one still get the sorting change but
                // skip dimming.
                if (warPods[i].dimmer)
                {
                    warPods[i].dimmer.ToggleDim(false);
                }
            }
            else
            {
                warPods[i].GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = i + 5;
                if (warPods[i].dimmer)
                {
                    warPods[i].dimmer.ToggleDim(true);
                }
            }
        }
    }

    public void ToggleAllPodsDim(bool mode)
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            if (warPods[i].dimmer)
            {
                warPods[i].dimmer.ToggleDim(mode);
            }
        }
    }

    public void ResetAllPodRotations()
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            warPods[i].ResetAttachmentRotation();
        }
    }

    public void PlayTravelFormation()
    {
        AudioManager.Instance.Play("event:/Combat/Lightspeed");
        anim.Play("TravelFormation");
        for (int i = 0; i < warPods.Count; i++)
        {
            warPods[i].InvertAttachmentRotation();
            warPods[i].FireThrusters();
        }
    }

    public void RefreshStatusEffects()
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            warPods[i].RemoveShieldEffect();
        }
    }

    /// <summary>
    /// Picks a distinct random spawn point for each pod by redrawing until the draw is not already
    /// taken, then starts the move coroutine by name.
    /// </summary>
    public void ShuffleTeam()
    {
        shuffleTargets = new List<Transform>();
        for (int i = 0; i < warPods.Count; i++)
        {
            // Pre-filling with nulls lets the duplicate check scan the whole list while later
            // slots are still empty.
            shuffleTargets.Add(null);
        }
        int iR = 0;
        for (int i = 0; i < warPods.Count; i++)
        {
            bool isDuplicate = false;
            do
            {
                isDuplicate = false;
                iR = UnityEngine.Random.Range(0, spawnPoints.Length);
                for (int j = 0; j < shuffleTargets.Count; j++)
                {
                    if (spawnPoints[iR] == shuffleTargets[j])
                    {
                        isDuplicate = true;
                    }
                }
            } while (isDuplicate);
            shuffleTargets[i] = spawnPoints[iR];
        }
        // Started by string so that ShuffleTeamRoutine can stop itself by the same name.
        StartCoroutine("ShuffleTeamRoutine");
    }

    /// <summary>
    /// Each frame moves every pod's root toward its target at 3 units per second and stops once
    /// more than 1.3 seconds have passed. A pod farther than about 3.9 units from its target
    /// therefore ends short of it.
    /// </summary>
    IEnumerator ShuffleTeamRoutine()
    {
        float time = 0f;
        while (true)
        {
            yield return null;
            for (int i = 0; i < warPods.Count; i++)
            {
                warPods[i].root.position = Vector3.MoveTowards(warPods[i].root.position, shuffleTargets[i].position, Time.deltaTime * 3f);
            }

            time += Time.deltaTime;
            if (time > 1.3f)
            {
                StopCoroutine("ShuffleTeamRoutine");
            }

        }
    }

    /// <summary>
    /// Returns the last matching index, and 0 when c is not in the list, so a missing pod and the
    /// first pod give the same result.
    /// </summary>
    public int GetPodID(CombatCharacter c)
    {
        int index = 0;
        for (int i = 0; i < warPods.Count; i++)
        {
            if (c == warPods[i])
            {
                index = i;
            }
        }
        return index;
    }

    public void ReviveWarPods()
    {
        for (int i = 0; i < warPods.Count; i++)
        {
            // Unity's null check skips pods whose objects have been destroyed.
            if (warPods[i])
            {
                warPods[i].Revive();
            }
        }
    }

    /// <summary>
    /// Cancels any pending turn announcement first, calls each live pod's own Destroy, then ends
    /// the turn through CombatManager.
    /// </summary>
    public void DestroyWarPods()
    {
        TurnAnnouncerManager.Instance.CancelTurnAnnouncement();
        for (int i = 0; i < warPods.Count; i++)
        {
            if (warPods[i])
            {
                warPods[i].Destroy();
            }

        }
        CombatManager.Instance.EndTurn();
    }
}
