/*
 * Holds the three ability nodes of the battle team, one per war pod slot, and applies their
 * effects to pods, health and the player controller. InitializeAbilities clones the template node
 * for each slot. It must run before any check, because every check goes through GetAbilityEffect,
 * which reads abilityNodes[0] to [2]. GetAbilityEffect adds up the value of each slot whose
 * ability matches, counts that activation and reveals the slot's node. Each AbilityCheck method
 * asks for one ability and, when it returns true, changes shared state held by BattleTeamManager,
 * HealthMeterManager or PlayerController.
 */
using System.Collections.Generic;
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class AbilityManager : MonoBehaviour
{
    public AbilityNode templateAbilityNode;
    public RectTransform rootRect;
    /// <summary>
    /// The single live instance, set in Awake.
    /// </summary>
    private static AbilityManager _instance;
    public static AbilityManager Instance { get { return _instance; } }
    List<AbilityNode> abilityNodes = new List<AbilityNode>();

    /// <summary>
    /// Counts how often GetAbilityEffect has applied each slot's ability, indexed like abilityNodes
    /// and warPods. Nothing in this class resets it.
    /// </summary>
    int[] abilityActivations = new int[3];

    /// <summary>
    /// The first instance becomes the singleton, and any later one destroys its whole GameObject,
    /// so one manager stays in the scene.
    /// </summary>
    void Awake()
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

    /// <summary>
    /// Builds one node per slot so that abilityNodes[i] lines up with warPods[i]. A DummyPod slot
    /// still gets a node, which keeps the indexes aligned, but that node is not set up. Every node
    /// starts hidden and is shown only when its ability fires.
    /// </summary>
    public void InitializeAbilities()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject node = Instantiate(templateAbilityNode.gameObject,this.transform);
            abilityNodes.Add(node.GetComponent<AbilityNode>());
            if (BattleTeamManager.Instance.warPods[i].name != "DummyPod")
            {
                abilityNodes[i].SetUpAbilityNode(this, BattleTeamManager.Instance.warPods[i]);
            }
            
            node.SetActive(false);
        }

        // Hides the template so that only the clones act as ability nodes.
        templateAbilityNode.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds up the values of every matching slot, so two slots with value 10 give 20. Each applying
    /// slot has its activation counted and its node shown. Returns true only for a positive total,
    /// so a matched ability with value 0 returns false even though it was still counted and shown.
    /// </summary>
    public bool GetAbilityEffect(AbilityDB.rowIds _ability, out float _abilityValue)
    {
        _abilityValue = 0f;

        for (int i = 0; i < 3; i++)
        {
            if (abilityNodes[i].GetAbilityID() == _ability)
            {
                // Example: with limit 1, the first call finds activations 0, applies the ability
                // and sets the count to 1. Every later call sees 1 and skips. Other limits are not
                // checked here.
                if (abilityNodes[i].GetAbilityLimit() == 1 && abilityActivations[i] == 1)
                {
                    continue;
                }
                _abilityValue += abilityNodes[i].GetAbilityValue();
                
                abilityActivations[i]++;
                ShowActiveAbility(i);
            }
        }

        if (_abilityValue > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ShowActiveAbility(int index)
    {
        abilityNodes[index].gameObject.SetActive(true);
    }

    public void RebuildLayout()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(rootRect);
    }

    #region battle start ability check
    /// <summary>
    /// Raises total health by the ability value as a percent, then rebuilds the meter. A total of
    /// 200 with value 15 gives 200 + 30 = 230.
    /// </summary>
    public void CheerleaderAbilityCheck()
    {
        float abilityValue = 0f;

        if (AbilityManager.Instance.GetAbilityEffect(AbilityDB.rowIds.CHEERLEADER, out abilityValue))
        {
            float health = HealthMeterManager.Instance.GetTotalHealth();
            health += health * (abilityValue / 100f);

            HealthMeterManager.Instance.InitializeHealthMeter(Mathf.FloorToInt(health));
        }
    }
    #endregion

    #region battle round start ablity check

    /// <summary>
    /// The health test comes first, so the ability is not used up and its node is not shown while
    /// health is at or above half. Each pod gains that percent of its power, rounded down but at
    /// least 1. Power 7 with value 10 gives 0.7, which floors to 0 and is raised to 1, so power
    /// becomes 8.
    /// </summary>
    public void BattleThemeAbilityCheck() //until battle end
    {
        if (HealthMeterManager.Instance.GetCurrentHealthPercentage() < 50f)
        {
            float abilityValue = 0f;

            if (Instance.GetAbilityEffect(AbilityDB.rowIds.BATTLETHEME, out abilityValue))
            {
                for (int i = 0; i < 3; i++)
                {
                    int powerBoost = Mathf.FloorToInt(BattleTeamManager.Instance.warPods[i].combatData.power * (abilityValue / 100f));
                    if (powerBoost < 1)
                    {
                        powerBoost = 1;
                    }

                    BattleTeamManager.Instance.warPods[i].combatData.power += powerBoost;
                }
            }
        }
    }

    /// <summary>
    /// Adds the value directly to each pod's shock resistance. The resist checks that follow use
    /// the same pattern.
    /// </summary>
    public void ShockProofAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.SHOCKPROOF, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.shockResist += abilityValue;
            }
        }
    }

    public void BurnProofAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.BURNPROOF, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.burnResist += abilityValue;
            }
        }
    }

    public void CryoProofAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.CRYOPROOF, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.cryoResist += abilityValue;
            }
        }
    }

    public void AcidProofAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.ACIDPROOF, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.acidResist += abilityValue;
            }
        }
    }

    public void FreeFlowAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.FREEFLOW, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.stasisResist += abilityValue;
            }
        }
    }

    public void AntiVirusAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.ANTIVIRUS, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.hackResist += abilityValue;
            }
        }
    }

    public void MaintenanceAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.MAINTENANCE, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.decayResist += abilityValue;
            }
        }
    }

    public void TranquilityAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.TRANQUILITY, out abilityValue))
        {
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.panicResist += abilityValue;
            }
        }
    }

    /// <summary>
    /// Turns the percent into a multiplier and rounds power up. Value 20 gives 1.2, so power 7
    /// becomes ceil(8.4) = 9.
    /// </summary>
    public void MarksmanAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.MARKSMAN, out abilityValue))
        {
            abilityValue = (abilityValue / 100) + 1;
            for (int i = 0; i < 3; i++)
            {
                BattleTeamManager.Instance.warPods[i].combatData.power =
                    Mathf.CeilToInt(abilityValue * BattleTeamManager.Instance.warPods[i].combatData.power);
            }
        }
    }

    /// <summary>
    /// Works only below half health. It scales each pod's super value by the percent and rounds up,
    /// so value 25 and super value 10 give ceil(12.5) = 13.
    /// </summary>
    public void SuperheroAbilityCheck() //until battle end
    {
        if (HealthMeterManager.Instance.GetCurrentHealthPercentage() < 50f)
        {
            float abilityValue = 0f;

            if (Instance.GetAbilityEffect(AbilityDB.rowIds.SUPERHERO, out abilityValue))
            {
                abilityValue = (abilityValue / 100f) + 1f;
                for (int i = 0; i < 3; i++)
                {
                    BattleTeamManager.Instance.warPods[i].combatData.superValue =
                        Mathf.Ceil(BattleTeamManager.Instance.warPods[i].combatData.superValue * abilityValue);
                }
            }
        }
    }

    /// <summary>
    /// Floors the summed value to whole extra bounces, so 2.7 gives 2.
    /// </summary>
    public void BouncerAbilityCheck() //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.BOUNCER, out abilityValue))
        {
            PlayerController.Instance.SetExtraBounces(Mathf.FloorToInt(abilityValue));
        }
    }

    /// <summary>
    /// Works only below half health, so the ability stays unused until then. Each pod's defense
    /// gains the value rounded down.
    /// </summary>
    public void ToughGuyAbilityCheck()  //until battle end
    {
        if (HealthMeterManager.Instance.GetCurrentHealthPercentage() < 50f)
        {
            float abilityValue = 0f;

            if (Instance.GetAbilityEffect(AbilityDB.rowIds.TOUGHGUY, out abilityValue))
            {
                for (int i = 0; i < 3; i++)
                {
                    BattleTeamManager.Instance.warPods[i].combatData.defense += Mathf.FloorToInt(abilityValue);
                }
            }
        }
    }

    /// <summary>
    /// Below half health, each pod gains the value rounded down as extra shots.
    /// </summary>
    public void SupplierAbilityCheck()  //until battle end
    {
        if (HealthMeterManager.Instance.GetCurrentHealthPercentage() < 50f)
        {
            float abilityValue = 0f;

            if (Instance.GetAbilityEffect(AbilityDB.rowIds.SUPPLIER, out abilityValue))
            {
                for (int i = 0; i < 3; i++)
                {
                    BattleTeamManager.Instance.warPods[i].combatData.shots += Mathf.FloorToInt(abilityValue);
                }
            }
        }

    }

    /// <summary>
    /// Passes the controller a multiplier rather than a percent, so value 50 gives 1.5.
    /// </summary>
    public void SuperchargerAbilityCheck()  //until battle end
    {
        float abilityValue = 0f;

        if (Instance.GetAbilityEffect(AbilityDB.rowIds.SUPERCHARGER, out abilityValue))
        {
            abilityValue = (abilityValue / 100) + 1;
            PlayerController.Instance.SetEnergyMultiplier(abilityValue);
        }
    }

    #endregion
}
