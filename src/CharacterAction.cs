/*
 * Base component for pooled combat actions started by a CombatCharacter. InitializeAction must run
 * first: it takes the owner's tag, clones the owner's combat data, and picks the target list (with
 * sides swapped for a panicked enemy). It also shows the matching color variation and registers
 * the action count, the start sound and the vaporizer. Subclasses then move or time the action and
 * call ApplyHit, which builds a HitData from the intent and the owner's stats and passes it to the
 * struck CombatCharacter. Despawn returns the object to its pool and undoes the action count.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using Google2u;

public class CharacterAction : MonoBehaviour
{
	protected CombatCharacter characterRef;
	protected Character combatData;
	/// <summary>
	/// Base value for SUPERDAMAGE output. Subclasses set it after the base InitializeAction has
	/// filled combatData.
	/// </summary>
	protected float rawDamage;

	public ActionIntent actionIntent;
	public ActionTarget actionTarget;
	public StatusEffect[] applyStates;
	public StatusEffect[] nullifyStates;
	public string poolName;
	public bool countActions = true;
	public bool addEnergy;
	public bool despawnOnHit;
	public bool hasTrail;
	public float bonusMultiplier = 1;
	public GameObject[] colorVariations;
	public bool scalableDamage;
	public bool reportTotalDamage;
	public bool vaporizable;
	public bool isExplosiveHit;
	/// <summary>
	/// The value of the most recent hit, overwritten by ApplyHit for each listed intent.
	/// </summary>
	protected int totalOutPut;

	[HideInInspector]
	public int targetIndex;
	/// <summary>
	/// Target mode for the current activation. Passing DEFAULT makes InitializeAction fall back to
	/// the serialized actionTarget.
	/// </summary>
	private ActionTarget activeActionTarget = ActionTarget.DEFAULT; 
	/// <summary>
	/// For ALL_ENEMY and ALL_PLAYER this is assigned the manager's own list object, not a copy.
	/// </summary>
	protected List<CombatCharacter> combatTarget = new List<CombatCharacter>();

	[Header("Audio")]
	public string initSound = string.Empty;
	public string hitSound = string.Empty;

	public virtual void InitializeAction(CombatCharacter _characterData, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{
		// Every side check here and in ApplyHit compares against this tag, so it must be set
		// before targets are chosen.
		tag = _characterData.tag;
		// Callers must pass a number: calling .Value on a null nullable throws.
		targetIndex = overrideTargetIndex.Value;
		if(targetOverride == ActionTarget.DEFAULT)
			activeActionTarget = actionTarget;
		else
			activeActionTarget = targetOverride.Value;

		CharacterSuperManager.Instance.ToggleSuperBlock(true);
		characterRef = _characterData;
		combatData = characterRef.combatData.CloneCharacter();
		if(countActions)
			characterRef.AddActionCount();

		// A panicked enemy uses GetPanicCombatTarget, which aims at the other enemies instead of
		// the war pods.
		if(tag == "Enemy" && characterRef.HasStatusEffect(StatusEffect.PANIC))
			combatTarget = GetPanicCombatTarget();
		else
			combatTarget = GetCombatTarget();
	
		SetColor();
		if(initSound != string.Empty)
			AudioManager.Instance.Play(initSound);

		if(vaporizable)
			ShotVaporizer.Instance.AddVaporizableAction(this);
	}

	#region COLOR HANDLER
	void SetColor()
	{
		if(colorVariations.Length > 0)
		{
			for(int i = 0; i < colorVariations.Length; i++)
			{
				colorVariations[i].SetActive(false);
			}
			// colorType is treated as 1-based, so a colorType of 1 enables element 0. All
			// variations are disabled first so that only one stays active.
			colorVariations[(int)combatData.colorType - 1].SetActive(true);
		}

		if(hasTrail)
		{
			Transform t = PoolManager.Pools["Effects"].Spawn("Trail");
			t.GetComponent<Trail>().InitializeTrail(transform, combatData.colorType);
		}
	}
	#endregion

	public virtual void Update()
	{
		CheckBounds();
	}

	void CheckBounds()
	{
		// Allowed world area: x from -6 to 6 and y from -2 to 12. A shot at y = 12.1 despawns on
		// the next Update.
		if(transform.position.x < -6 || transform.position.x > 6 || transform.position.y > 12 || transform.position.y < -2)
			Despawn();
	}

	public void ApplyHit(Transform _other, Vector3 hitPos = new Vector3(), string hitSfx = null)
	{
		if(_other == null)
		{
			Debug.LogWarning("No Transform was passed for this method");
			return;
		}
		// Accepted pairs are cross-side hits, player actions on blocks, enemy actions on enemies
		// while the owner panics, and player-on-player only for heal, energy boost or shield. Any
		// other pair returns without effect.
		if(_other.tag == "Enemy" && tag == "Player" || 
			_other.tag == "Player" && tag == "Enemy"||
			_other.tag == "Block" && tag == "Player" ||
			(_other.tag == "Enemy" && tag == "Enemy" && characterRef.HasStatusEffect(StatusEffect.PANIC)) ||
			(_other.tag == "Player" && tag == "Player" && 
			(actionIntent == ActionIntent.HEAL || actionIntent == ActionIntent.ENERGYBOOST || actionIntent == ActionIntent.SHIELD))
			)
		{
			HitData actionData = new HitData();
			actionData.actionIntent = actionIntent;
			actionData.colorType = combatData.colorType;
			actionData.scalableDamage = scalableDamage;
			actionData.reportTotalDamage = reportTotalDamage;

			// Damage intents take the owner's net value for that kind of damage, and the other
			// listed intents use the super value. Any intent not listed, such as DECAY, leaves
			// totalOutPut unchanged from earlier.
			switch(actionData.actionIntent)
			{
			case ActionIntent.DAMAGE:
				// FloorToInt rounds down, so 12.7 becomes 12.
				totalOutPut = Mathf.FloorToInt(characterRef.GetNetAttackDamage());
				break;
			case ActionIntent.SPLASHDAMAGE:
				totalOutPut = Mathf.FloorToInt(characterRef.GetNetSplashDamage());
				break;
			case ActionIntent.SUPERDAMAGE:
				totalOutPut = Mathf.FloorToInt(characterRef.GetNetSuperDamage(rawDamage));
				break;
			case ActionIntent.HEAL:
				totalOutPut = Mathf.FloorToInt(combatData.superValue);
				break;
			case ActionIntent.ENERGYBOOST:
				totalOutPut = Mathf.FloorToInt(combatData.superValue);
				break;
			case ActionIntent.ENERGYDRAIN:
				totalOutPut = Mathf.FloorToInt(combatData.superValue);
				break;
			case ActionIntent.SHIELD:
				totalOutPut = Mathf.FloorToInt(combatData.superValue);
				break;
			case ActionIntent.BOOM:
				totalOutPut = Mathf.FloorToInt(combatData.superValue);
				break;
			}
			if(actionData.actionIntent == ActionIntent.DAMAGE || 
				actionData.actionIntent == ActionIntent.SPLASHDAMAGE || 
				actionData.actionIntent == ActionIntent.SUPERDAMAGE)
			{
				// Elemental bonuses from the clone are added only for damage intents. The last
				// four slots are passed as zero.
				actionData.AddBonuses(combatData.burn, combatData.cryo, combatData.shock, combatData.acid, 0, 0, 0, 0);
			}

			if(applyStates.Length > 0)
			{
				// The lists are created only when there are states to pass; otherwise the HitData
				// fields stay as HitData sets them.
				actionData.applyStates = new List<StatusEffect>();
				for(int i = 0; i < applyStates.Length; i++)
				{
					actionData.applyStates.Add(applyStates[i]);
				}
			}

			if(nullifyStates.Length > 0)
			{
				actionData.nullifyStates = new List<StatusEffect>();
				for(int i = 0; i < nullifyStates.Length; i++)
				{
					actionData.nullifyStates.Add(nullifyStates[i]);
				}
			}
		
			// Vector3.zero means "no position", which is why callers pass default(Vector3) to skip
			// the effect. A hit exactly at the world origin also skips it.
			if(hitPos != Vector3.zero)
				SpawnHitEffect(hitPos, Quaternion.identity);
			
			// Only the empty string skips the play call. A null hitSfx is not equal to
			// string.Empty and is passed to the audio manager.
			if(hitSfx != string.Empty)
				AudioManager.Instance.Play(hitSfx);
		
			actionData.hitValue = totalOutPut;
			if(_other.GetComponent<CombatCharacter>())
				_other.GetComponent<CombatCharacter>().TakeHit(actionData);

			// Energy is added only when the owner is a war pod, the intent is plain DAMAGE and
			// addEnergy is set.
			if(characterRef.blockType == BlockType.WARPOD)
			{
				if(actionIntent == ActionIntent.DAMAGE)
				{
					if(addEnergy)
						characterRef.AddEnergy(GameSettings.energyGainPerBounce);
				}
			}
			
			if(despawnOnHit)
				Despawn();
		}
	}

	public List<CombatCharacter> GetCombatTarget()
	{
		// COLLISION, DEFAULT and any unlisted mode return this empty list.
		List<CombatCharacter> returnCharList = new List<CombatCharacter>(0);
		switch(activeActionTarget)
		{
		case ActionTarget.COLLISION:
			break;
		case ActionTarget.ALL_ENEMY:
			returnCharList = SpawnManager.Instance.enemyList;
			break;
		case ActionTarget.ALL_PLAYER:
			returnCharList = BattleTeamManager.Instance.warPods;
			break;
		case ActionTarget.RANDOM_ENEMY:
			if(tag == "Player")
				returnCharList.Add(SpawnManager.Instance.GetRandomEnemyFromList());
			else
			{
				// An enemy's random "enemy" is a random war pod. The do-while replaces even this
				// first draw, and keeps redrawing while the pick is named DummyPod.
				CombatCharacter getChar = BattleTeamManager.Instance.warPods[Random.Range(0, BattleTeamManager.Instance.warPods.Count)];
				do
				{
					getChar = BattleTeamManager.Instance.warPods[Random.Range(0, BattleTeamManager.Instance.warPods.Count)];
				}while(getChar.name == "DummyPod");
				returnCharList.Add(getChar);
			}
			break;
		case ActionTarget.RANDOM_PLAYER:
			CombatCharacter getPlayerChar = BattleTeamManager.Instance.warPods[Random.Range(0, BattleTeamManager.Instance.warPods.Count)];
			do
			{
				getPlayerChar = BattleTeamManager.Instance.warPods[Random.Range(0, BattleTeamManager.Instance.warPods.Count)];
			}while(getPlayerChar.name == "DummyPod");
			returnCharList.Add(getPlayerChar);
			break;
		default:
			break;
		}
		return returnCharList;
	}

	/// <summary>
	/// Mirror of GetCombatTarget for a panicked enemy: ALL_ENEMY yields war pods and ALL_PLAYER
	/// yields enemies. The random picks here do not skip DummyPod.
	/// </summary>
	public List<CombatCharacter> GetPanicCombatTarget()
	{
		List<CombatCharacter> returnCharList = new List<CombatCharacter>(0);
		switch(activeActionTarget)
		{
		case ActionTarget.COLLISION:
			break;
		case ActionTarget.ALL_ENEMY:
			returnCharList = BattleTeamManager.Instance.warPods;
			break;
		case ActionTarget.ALL_PLAYER:
			returnCharList = SpawnManager.Instance.enemyList;
			break;
		case ActionTarget.RANDOM_ENEMY:
			returnCharList.Add(BattleTeamManager.Instance.warPods[Random.Range(0, BattleTeamManager.Instance.warPods.Count)]);
			break;
		case ActionTarget.RANDOM_PLAYER:
			returnCharList.Add(SpawnManager.Instance.GetRandomEnemyFromList());
			break;
		default:
			break;
		}
		return returnCharList;
	}

	protected void OverrideTargetUsingTargeter()
	{
		// Only for player actions whose owner is not panicked, and only when the Targeter has a
		// selection.
		if(Targeter.Instance.GetTarget() != null && CompareTag("Player") && !characterRef.HasStatusEffect(StatusEffect.PANIC))
		{
			combatTarget.RemoveAll(x => HandlePredicate(x));
			combatTarget.Clear();
			combatTarget.Add((CombatCharacter)Targeter.Instance.GetTarget());
			// The list now holds just the selected target, so the index must point at slot 0.
			targetIndex = 0;
		}
	}

	bool HandlePredicate(CombatCharacter obj)
	{
		return true;
	}

	public void SpawnHitEffect(Vector3 pos, Quaternion rot)
	{
		// Only damaging intents show an effect. Explosive hits spawn an explosion, other hits
		// spawn a hit effect, and a non-explosive SUPERDAMAGE spawns nothing.
		if(actionIntent == ActionIntent.DAMAGE || 
			actionIntent == ActionIntent.SPLASHDAMAGE || 
			actionIntent == ActionIntent.BOOM || 
			actionIntent == ActionIntent.DECAY || 
			actionIntent == ActionIntent.SUPERDAMAGE)
		{
			if(isExplosiveHit)
				PoolManager.Pools["Effects"].Spawn("Explosion", pos, rot);
			else
			{
				if(actionIntent != ActionIntent.SUPERDAMAGE)
				{
					PoolManager.Pools["Effects"].Spawn("HitEffect", pos, rot);
				}	
			}
		}
	}

	public virtual void Despawn()
	{
		// The activeSelf check makes a second call after pooling do nothing, so the action count
		// is deducted once per activation.
		if(gameObject.activeSelf)
		{
			if(countActions)
				characterRef.DeductActionCount();
			StopAllCoroutines();
			PoolManager.Pools[poolName].Despawn(transform);	
		}
	}

	public void Vaporize()
	{
		// Vaporizing ends the action the same way as any other despawn, including the action
		// count.
		Despawn();
	}
}
