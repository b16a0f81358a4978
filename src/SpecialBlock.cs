/*
 * Enemy variant whose Destroy spawns its specialAction from the SpecialActions pool at its center,
 * initialized with itself, before the base Destroy. SetBlockHealth overwrites its base HP.
 */
using UnityEngine;
using PathologicalGames;

public class SpecialBlock : Enemy
{
	public GameObject specialAction;

    public void SetBlockHealth(int hp)
    {
        characterData.hp = hp;
    }

	public override void Destroy()
	{
		Transform spawnedAction = PoolManager.Pools["SpecialActions"].Spawn(specialAction);
		spawnedAction.position = center.position;
		spawnedAction.GetComponent<CharacterAction>().InitializeAction(this);
		base.Destroy();
	}

}
