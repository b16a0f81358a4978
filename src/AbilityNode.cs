/*
 * Shows one war pod's ability as a portrait and a name. It also keeps that pod's ability id, value
 * and activation limit, which AbilityManager reads through the getters.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using UnityEngine.U2D;

public class AbilityNode : MonoBehaviour
{
    public Image portrait;
    public Text label;

    AbilityDB.rowIds abilityID;
    float abilityValue;
    int abilityLimit;

    AbilityManager manager;
    public SpriteAtlas portraitAtlas;

    /// <summary>
    /// Each time this node is shown, the manager rebuilds the shared layout so the visible nodes
    /// are arranged again.
    /// </summary>
    private void OnEnable()
    {
        manager.RebuildLayout();
    }

    public void SetUpAbilityNode(AbilityManager _manager, CombatCharacter character)
    {
        // For a DummyPod, every field keeps its default value.
        if (character.name != "DummyPod")
        {
            manager = _manager;
            portrait.sprite = portraitAtlas.GetSprite(character.combatData.name);
            label.text = character.combatData.GetAbilityName();
            abilityID = character.combatData.ability;
            abilityValue = character.combatData.abilityValue;
            abilityLimit = character.combatData.abilityLimit;
        }
    }

    public AbilityDB.rowIds GetAbilityID()
    {
        return abilityID;
    }

    public float GetAbilityValue()
    {
        return abilityValue;
    }

    public int GetAbilityLimit()
    {
        return abilityLimit;
    }
}
