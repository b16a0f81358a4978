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
		Transform baad = PoolManager.Pools["SpecialActions"].Spawn(specialAction);
		baad.position = center.position;
		baad.GetComponent<CharacterAction>().InitializeAction(this);
		base.Destroy();
	}

}
