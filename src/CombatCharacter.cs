/*
 * Turns incoming hits into hp, energy and shield changes for a combat character, and runs its
 * attacks, super and timed status effects. TakeHit scales a hit by colour, defense and elemental
 * resist, applies or clears states, signs the value by intent, then routes it to hp, energy or
 * shield before showing feedback and checking death. Attacks report through an action counter that
 * ends the turn at zero or below. Stasis, decay, hack and panic start countdowns that their
 * Process methods run down to removal. characterData holds base values, combatData the live ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// A playable character object
/// </summary>
public class CombatCharacter : CombatObject {

	[Header("Combat Character")]
    public Animator anim;           //animator component
    /// <summary>
    /// Base values, read for max hp, colour matching, level and which super to spawn; nothing here
    /// writes to them.
    /// </summary>
    protected Character characterData;
    /// <summary>
    /// Live values such as hp, energy, shieldPower, defense, shots and resistances, which hits and
    /// effects change.
    /// </summary>
    public Character combatData;

    public Transform root;          //parent object of the game object
    public Transform center;
    public Transform attachmentRoot;
    public CharacterFlasher flasher;
    public CharacterDimmer dimmer;

    [Header("Effects")]
    public Transform attack;                    //attack action prefab
    public List<Transform> attackSpawnPoints;   //possible attack origin point
    public Shield shield;
    protected bool hasInitialized = false;
    public ExplosionSize deathExplosionSize;

    StatusEffectRenderer statusEffectRenderer;
    /// <summary>
    /// Holds each effect at most once, because SetStatusEffect checks Contains before adding.
    /// </summary>
    protected List<StatusEffect> activeStatusEffects = new List<StatusEffect>();

    /// <summary>
    /// Pending actions for the current turn; DeductActionCount ends the turn when this falls to 0
    /// or below.
    /// </summary>
    protected int actionCount = 0;

    protected int stasisCounter = 0;
    protected int decayCounter = 0;
    protected int overloadCounter = 0;
    protected int panicCounter = 0;

    /// <summary>
    /// Counts scalableDamage hits on non-warpod objects; once past 10, each further such hit is
    /// scaled down in TakeHit.
    /// </summary>
    protected int hitsReceived = 0;

    /// <summary>
    /// Initialize local stats for the character
    /// </summary>
    /// <param name="_warPodData"></param>
    /// <param name="_level"></param>
    public virtual void InitializeStats(Character _warPodData, int _level) {
        
    }

    /// <summary>
    /// Process the hit received from another character
    /// </summary>
    /// <param name="hitData"></param>
    public virtual void TakeHit(HitData hitData) {
        int damage = hitData.hitValue;
        bool usesResistantStates = false;

        // Only these three intents go through the colour bonus, defense and elemental bonuses.
        if (hitData.actionIntent == ActionIntent.DAMAGE || hitData.actionIntent == ActionIntent.SUPERDAMAGE || hitData.actionIntent == ActionIntent.SPLASHDAMAGE) {
            usesResistantStates = true;
        }

        DamageRenderType renderType = DamageRenderType.NORMAL;
        //detect for effective damage
        if (usesResistantStates && characterData.colorType == hitData.colorType && !CompareTag("Player")) {
            // Player-tagged targets never get this bonus. Example: 10 damage of matching colour
            // becomes ceil(13.0) = 13.
            damage = Mathf.CeilToInt(damage * 1.3f);
            renderType = DamageRenderType.EFFECTIVE;
        }

        //if hit value is normal damage, add defense to mitigate
        if(usesResistantStates) {
            //immunity of 1 if hp loss is completely mitigated
            damage -= combatData.defense;
            // Example: 13 damage against defense 5 leaves 8; against defense 20 it would be -7,
            // which is raised to 1.
            if(damage <= 0) {
                damage = 1;
            }
        }
        
        int burnDamage = 0;
        int cryoDamage = 0;
        int shockDamage = 0;
        int acidDamage = 0;
        //resist res for status effects
        if (usesResistantStates) {
            if (hitData.burnBonus > 0) {
                // Resist is a percentage: a bonus of 10 against 50 resist adds floor(10 * 0.5) =
                // 5.
                burnDamage = Mathf.FloorToInt(hitData.burnBonus * (1.0f - (GetNetBurnResist() / 100f)));
            }
            if (hitData.cryoBonus > 0) {
                cryoDamage = Mathf.FloorToInt(hitData.cryoBonus * (1.0f - (GetNetCryoResist() / 100f)));
            }
            if (hitData.shockBonus > 0) {
                shockDamage = Mathf.FloorToInt(hitData.shockBonus * (1.0f - (GetNetShockResist() / 100f)));
            }
            if (hitData.acidBonus > 0) {
                acidDamage = Mathf.FloorToInt(hitData.acidBonus * (1.0f - (GetNetAcidResist() / 100f)));
            }

            damage = damage + burnDamage + cryoDamage + shockDamage + acidDamage;
        }

        //apply status effects found in hit
        if (hitData.applyStates != null && hitData.applyStates.Count > 0) {
            // Applies run before removals, so a state listed in both lists ends up removed.
            for (int i = 0; i < hitData.applyStates.Count; i++) {
                SetStatusEffect(hitData.applyStates[i]);
            }
        }
        //cleanse necessary status effects
        if (hitData.nullifyStates != null && hitData.nullifyStates.Count > 0) {
            for (int i = 0; i < hitData.nullifyStates.Count; i++) {
                RemoveStatusEffect(hitData.nullifyStates[i]);
            }
        }

        //process certain exceptions
        if (hitData.actionIntent == ActionIntent.HEAL) {
            // From here the sign carries the meaning: HEAL, SHIELD and ENERGYBOOST give a positive
            // amount, and every other intent gives a negative one that lowers hp or energy.
            damage = Mathf.Abs(damage);
        } else if (hitData.actionIntent == ActionIntent.SHIELD) {
            damage = Mathf.Abs(damage);
        } else if (hitData.actionIntent == ActionIntent.ENERGYBOOST) {
            damage = Mathf.Abs(damage);
        } else if (hitData.actionIntent == ActionIntent.ENERGYDRAIN) {
            damage = Mathf.Abs(damage) * -1;
        } else {
            damage = Mathf.Abs(damage) * -1;
        }

        //actual effects of hit intent
        if(hitData.actionIntent == ActionIntent.HEAL || hitData.actionIntent == ActionIntent.DAMAGE ||
            hitData.actionIntent == ActionIntent.SPLASHDAMAGE || hitData.actionIntent == ActionIntent.BOOM ||
            hitData.actionIntent == ActionIntent.SUPERDAMAGE || hitData.actionIntent == ActionIntent.DECAY) {
            // For WARPOD objects hp is not changed here, but UpdateHealthRenderer below still gets
            // the signed value.
            if(blockType != BlockType.WARPOD) {
                //handle hits received
                if (hitData.scalableDamage) {
                    hitsReceived++;
                }

                if(hitsReceived > 10 && hitData.scalableDamage) {
                    //scale 10% damage
                    damage = Mathf.FloorToInt(damage * (1f / (hitsReceived - 10)));
                    if(damage > -1) {
                        damage = -1;
                    }
                }
                
                if (HasStatusEffect(StatusEffect.SHIELD)) {
                    // This only happens while the SHIELD status is present; AddShield does not add
                    // that status itself.
                    damage = CalculateShieldBlock(damage);
                }

                if(CompareTag("Block") && HasStatusEffect(StatusEffect.HACK)) {
                    // A hacked Block loses exactly its current hp, which brings it to 0 and
                    // destroys it below.
                    damage = -combatData.hp;
                }

                // No cap is applied here, so a large HEAL can raise hp above GetMaxHP().
                combatData.hp += damage;

                if(hitData.reportTotalDamage) {
                    TotalDamageManager.Instance.AddTotalDamage(damage);
                }
            }
            
            UpdateHealthRenderer(damage);
        } else if (hitData.actionIntent == ActionIntent.ENERGYBOOST || hitData.actionIntent == ActionIntent.ENERGYDRAIN) {
            // ENERGYDRAIN arrives negative, so AddEnergy lowers energy and clamps it at 0.
            AddEnergy(damage);
        } else if (hitData.actionIntent == ActionIntent.SHIELD) {
            // The new value replaces any remaining shield power instead of adding to it.
            AddShield(damage);
        }

        flasher.Flash();

        //show element bonus fx
        if (usesResistantStates) {
            if (burnDamage > 0) {
                var fx = PoolManager.Pools["Effects"].Spawn("BurnBonus", center.position, Quaternion.identity);
                if(blockType == BlockType.WARPOD) {
                    // Warpod objects get bonus effects at double size.
                    fx.localScale = Vector3.one * 2;
                } else {
                    fx.localScale = Vector3.one;
                }
            }
            if (cryoDamage > 0) {
                var fx = PoolManager.Pools["Effects"].Spawn("CryoBonus", center.position, Quaternion.identity);
                if (blockType == BlockType.WARPOD) {
                    fx.localScale = Vector3.one * 2;
                } else {
                    fx.localScale = Vector3.one;
                }
            }
            if (shockDamage > 0) {
                var fx = PoolManager.Pools["Effects"].Spawn("ShockBonus", center.position, Quaternion.identity);
                if (blockType == BlockType.WARPOD) {
                    fx.localScale = Vector3.one * 2;
                } else {
                    fx.localScale = Vector3.one;
                }
            }
            if (acidDamage > 0) {
                var fx = PoolManager.Pools["Effects"].Spawn("AcidBonus", center.position, Quaternion.identity);
                if (blockType == BlockType.WARPOD) {
                    fx.localScale = Vector3.one * 2;
                } else {
                    fx.localScale = Vector3.one;
                }
            }
        }
        
        //show prevalent damage vfx
        ShowDamage(damage, hitData.actionIntent, renderType);
        //perform death event
        if (combatData.hp <= 0) {
            // Death is checked after feedback, so the final hit's number still shows before the
            // explosion.
            Destroy();
        }
    }

    /// <summary>
    /// Picks the style of the floating number. Later checks win, so a healed Player shows HEAL
    /// rather than WARNING. NONE and SHIELD show nothing.
    /// </summary>
    void ShowDamage(int _damage, ActionIntent _actionIntent, DamageRenderType renderType) {
        if(_actionIntent == ActionIntent.NONE || _actionIntent == ActionIntent.SHIELD) {
            return;
        }

        if(CompareTag("Player")) {
            renderType = DamageRenderType.WARNING;
        } 
        if (_actionIntent == ActionIntent.HEAL) {
            renderType = DamageRenderType.HEAL;
        }
        if (_actionIntent == ActionIntent.BOOM) {
            renderType = DamageRenderType.CRITICAL;
        } 
        if (_actionIntent == ActionIntent.ENERGYBOOST) {
            renderType = DamageRenderType.ENERGYBOOST;
        } 
        if (_actionIntent == ActionIntent.ENERGYDRAIN) {
            renderType = DamageRenderType.ENERGYDRAIN;
        }
        
        Vector3 effectPos = center.position;
        // A random offset of up to 0.2 on each axis keeps repeated numbers from stacking exactly.
        effectPos.x += Random.Range(-0.2f, 0.2f);
        effectPos.y += Random.Range(-0.2f, 0.2f);

        Transform dmgImg = PoolManager.Pools["Effects"].Spawn("DamageText", effectPos, Quaternion.identity);
        dmgImg.GetComponent<DamageRenderer>().SetupDamageRenderer(_damage, renderType);
    }

    public virtual void SequenceAction() {
        
    }

    /// <summary>
    /// Execute attack action
    /// </summary>
    public virtual void Attack() {
        // The count restarts from 0 before the routine starts. The routine is started by name so
        // that StopCoroutine("AttackRoutine") can find it.
        ResetActionCount();

        StartCoroutine("AttackRoutine");
    }

    public virtual IEnumerator AttackRoutine() {
        // Without an attack prefab the turn still ends: 0.1 s later DeductActionCount takes the
        // count from 0 to -1 and calls EndTurn.
        if(!attack) {
            yield return new WaitForSeconds(0.1f);
            DeductActionCount();
        } else {
            // Fires combatData.shots shots 0.1 s apart from random spawn points, and this branch
            // never calls DeductActionCount itself. attackSpawnPoints must not be empty, since
            // Random.Range(0, 0) returns 0.
            for (int shot = 0; shot < combatData.shots; shot++) {
                int randPoint = Random.Range(0, attackSpawnPoints.Count);
                Transform attackshot = PoolManager.Pools["Attacks"].Spawn(attack, attackSpawnPoints[randPoint].position, attackSpawnPoints[randPoint].rotation);
                attackshot.GetComponent<CharacterAction>().InitializeAction(this);
                yield return new WaitForSeconds(0.1f);
            }
        }
        StopCoroutine("AttackRoutine");
    }

    /// <summary>
    /// animates a super ability
    /// </summary>
    public virtual void SuperAttack() { 
        // Energy empties at once, while the attack object only appears 1 s later through Invoke.
        UseEnergy();

        AudioManager.Instance.Play("event:/Combat/UseSuper", 4f);
        SuperAnnouncementManager.Instance.ShowSkillAnnouncement(characterData.super);
        Invoke("SpawnSuperAttack", 1f);
    }

    public void SpawnSuperAttack() {
        // The Attacks pool must hold a prefab named exactly as the super's ToString() value.
        Transform superAttack = PoolManager.Pools["Attacks"].Spawn(characterData.super.ToString(), center.position, root.rotation);
        superAttack.GetComponent<CharacterAction>().InitializeAction(this);
    }

    #region TURN

    /// <summary>
    /// Reset to 0 for full turn actions
    /// </summary>
    void ResetActionCount() {
        actionCount = 0;
    }

    /// <summary>
    /// Adds action count for a shot or a skill or an effect
    /// </summary>
    public void AddActionCount() {
        actionCount++;
    }
     
    /// <summary>
    /// Reduces count to check if full turn has already ended
    /// </summary>
    public void DeductActionCount() {
        actionCount--;
        
        // Because the test is <= rather than ==, every call at or below zero calls EndTurn. With a
        // count of 2, the second call ends the turn, and a third call would end it again.
        if(actionCount <= 0) {
            CombatManager.Instance.EndTurn();
        }
    }

    #endregion

    #region CHARACTER STATES
    
    //Super States
    public void AddEnergy(float amount) {
        // Multipliers of 1 or less are ignored, and the multiplier also scales drains. Example:
        // +10 at x2 with 95 energy gives 115, clamped to 100.
        if(PlayerController.Instance.energyMultiplier > 1f) {
            amount *= PlayerController.Instance.energyMultiplier;
        }

        combatData.energy = Mathf.Clamp(combatData.energy + amount, 0, 100);
        UpdateSuperRenderer(combatData.energy);
    }

    public void UseEnergy() {
        combatData.energy = 0;
        UpdateSuperRenderer(combatData.energy);
    }

    public void AddShield(int amount) {
        // The shield visual comes from the pool only when none is attached; an existing one is
        // reinitialised with the new power.
        combatData.shieldPower = amount;

        if(!shield) {
            Transform s = PoolManager.Pools["Effects"].Spawn("Shield");
            shield = s.GetComponent<Shield>();
        }

        shield.InitializeShield(transform, combatData.shieldPower);
    }

    /// <summary>
    /// Takes a negative hit and returns what gets past the shield. Example: -30 against 20 power
    /// returns -10 and leaves -10 power, which removes the shield. -5 against 20 returns 0 and
    /// leaves 15. shield must already be set.
    /// </summary>
    public int CalculateShieldBlock(int _netOutput) {
        int rawOutput = _netOutput;
        _netOutput += combatData.shieldPower;

        if (_netOutput > 0) {
            _netOutput = 0;
        } 

        combatData.shieldPower += rawOutput;
        shield.UpdateShield(combatData.shieldPower);

        if(combatData.shieldPower <= 0) {
            RemoveShieldEffect();
        }

        return _netOutput;
    }

    public int GetMaxHP() {
        return characterData.hp;
    }

    public int GetHP() {
        return combatData.hp;
    }

    public int GetNetAttackDamage() {
        int damageRes = combatData.power;

        // Example: power 15 in an Event level with the bonus becomes 30, ATTACK_DOWN makes it 15,
        // and ATTACK_UP then gives ceil(22.5) = 23. Both modifiers apply when both are present.
        if(SpawnManager.Instance.levelData.levelType == LevelType.Event && characterData.hasEventBonus) {
            damageRes = Mathf.CeilToInt(damageRes * 2f);
        }

        if(activeStatusEffects.Contains(StatusEffect.ATTACK_DOWN)) {
            damageRes = Mathf.FloorToInt(damageRes / 2f);
        }

        if (activeStatusEffects.Contains(StatusEffect.ATTACK_UP)) {
            damageRes = Mathf.CeilToInt(damageRes * 1.5f);
        }

        return damageRes;
    }

    public int GetNetSplashDamage() {
        //special case where only tech upgrades are considered
        int damageRes = Mathf.CeilToInt(TechDataManager.Instance.GetSelectedTechTotalPower(TechType.PLASMA));

        if (activeStatusEffects.Contains(StatusEffect.ATTACK_DOWN)) {
            damageRes = Mathf.FloorToInt(damageRes / 2f);
        }

        if (activeStatusEffects.Contains(StatusEffect.ATTACK_UP)) {
            damageRes = Mathf.CeilToInt(damageRes * 1.5f);
        }
        return damageRes;
    }

    public int GetNetSuperDamage(float rawDamage) {
        int damageRes = Mathf.CeilToInt(rawDamage);

        if (activeStatusEffects.Contains(StatusEffect.ATTACK_DOWN)) {
            damageRes = Mathf.FloorToInt(damageRes / 2f);
        }

        if (activeStatusEffects.Contains(StatusEffect.ATTACK_UP)) {
            damageRes = Mathf.CeilToInt(damageRes * 1.5f);
        }
        return damageRes;
    }

    public float GetNetBurnResist() {
        // Down halves and up multiplies by 1.5, so both together give 0.75x: 40 becomes 30. There
        // is no clamp, so the value can pass 100. The other three elements follow the same rule.
        float res = combatData.burnResist;

        if (activeStatusEffects.Contains(StatusEffect.BURN_RESIST_DOWN)) {
            res /= 2f;
        }

        if (activeStatusEffects.Contains(StatusEffect.BURN_RESIST_UP)) {
            res *= 1.5f;
        }
        return res;
    }

    public float GetNetCryoResist() {
        float res = combatData.cryoResist;

        if (activeStatusEffects.Contains(StatusEffect.CRYO_RESIST_DOWN)) {
            res /= 2f;
        }

        if (activeStatusEffects.Contains(StatusEffect.CRYO_RESIST_UP)) {
            res *= 1.5f;
        }
        return res;
    }

    public float GetNetShockResist() {
        float res = combatData.shockResist;

        if (activeStatusEffects.Contains(StatusEffect.SHOCK_RESIST_DOWN)) {
            res /= 2f;
        }

        if (activeStatusEffects.Contains(StatusEffect.SHOCK_RESIST_UP)) {
            res *= 1.5f;
        }
        return res;
    }

    public float GetNetAcidResist() {
        float res = combatData.acidResist;

        if (activeStatusEffects.Contains(StatusEffect.ACID_RESIST_DOWN)) {
            res /= 2f;
        }

        if (activeStatusEffects.Contains(StatusEffect.ACID_RESIST_UP)) {
            res *= 1.5f;
        }
        return res;
    }

    public float GetStasisResist() {
        return combatData.stasisResist;
    }

    public float GetOverloadResist() {
        // Reads hackResist, which CheckStatusHitSuccess uses for the HACK status.
        return combatData.hackResist;
    }

    public float GetDecayResist() {
        return combatData.decayResist;
    }

    public float GetPanicResist() {
        return combatData.panicResist;
    }

    public int GetCharacterLevel() {
        return characterData.level;
    }

    public List<StatusEffect> GetActiveStatusEffects() {
        // Returns the live list rather than a copy, so changes made by callers alter this
        // character's effects.
        return activeStatusEffects;	
    }

    public void SetStatusEffect(StatusEffect effect) {
        // An effect that is already active is ignored entirely, so reapplying it does not reset
        // its countdown.
        if (!activeStatusEffects.Contains(effect)) {
            if (CheckStatusHitSuccess(effect)) {
                activeStatusEffects.Add(effect);

                // One renderer is created on first need and parented to root; objects tagged Block
                // never get one.
                if (!statusEffectRenderer && !CompareTag("Block")) {
                    Transform ef = PoolManager.Pools["Effects"].Spawn("StatusEffectRenderer", center.position, Quaternion.identity, root);
                    statusEffectRenderer = ef.GetComponent<StatusEffectRenderer>();
                    statusEffectRenderer.SetupStatusEffectRenderer(this);
                }

                if (effect == StatusEffect.STASIS) {
                    InitStasis();
                }
                if (effect == StatusEffect.DECAY) {
                    InitDecay();
                }
                if (effect == StatusEffect.HACK) {
                    InitOverload();
                }
                if (effect == StatusEffect.PANIC) {
                    InitPanic();
                }
            } else {
                // A failed roll spawns a resist popup and adds nothing.
                PoolManager.Pools["Effects"].Spawn("ResistText", center.position, Quaternion.identity);
            }
        }
        
    }

    public void RemoveStatusEffect(StatusEffect effect) {
        if (activeStatusEffects.Contains(effect)) {
            activeStatusEffects.Remove(effect);

            // The renderer is despawned only when the list becomes empty; otherwise it stays.
            if (activeStatusEffects.Count == 0) {
                if (statusEffectRenderer) {
                    statusEffectRenderer.Despawn();
                }
                statusEffectRenderer = null;
            }
        }
    }

    public bool CheckStatusHitSuccess(StatusEffect effect) {
        bool mode = false;

        switch (effect) {
            case StatusEffect.STASIS:
                // Rolls 0 to 100 and succeeds only when the roll beats the resist: 30 resist gives
                // about 70% success, and 100 or more always fails.
                if (Random.Range(0f, 100f) > GetStasisResist()) {
                    mode = true;
                }
                break;
            case StatusEffect.DECAY:
                if (Random.Range(0f, 100f) > GetDecayResist()) {
                    mode = true;
                }
                break;
            case StatusEffect.PANIC:
                if (Random.Range(0f, 100f) > GetPanicResist()) {
                    mode = true;
                }
                break;
            case StatusEffect.HACK:
                if (Random.Range(0f, 100f) > GetOverloadResist()) {
                    mode = true;
                }
                break;
            default:
                // Effects without a resist stat always land.
                mode = true;
                break;
        }

        if(mode) {
            Debug.Log(string.Format("Status effect ({0}) hit successfully", effect));
        } else {
            Debug.Log(string.Format("Status effect ({0}) hit failed", effect));
        }

        return mode;
    }

    public bool HasStatusEffect(StatusEffect effect) {
        for (int i = 0; i < activeStatusEffects.Count; i++) {
            if(activeStatusEffects[i] == effect) {
                return true;
            }
        }
        return false;
    }

    public void RemoveShieldEffect() {
        // shield must be non-null while SHIELD is active. Power is zeroed and the visual despawned
        // before the status is removed.
        if (HasStatusEffect(StatusEffect.SHIELD)) {
            combatData.shieldPower = 0;
            shield.DespawnShield();
            shield = null;
            RemoveStatusEffect(StatusEffect.SHIELD);
        }

        // Reruns setup on the existing renderer so it reflects the changed effect list.
        if (statusEffectRenderer) {
            statusEffectRenderer.SetupStatusEffectRenderer(this);
        }
    }

    public void InitStasis() {
        //Stasis effects: cannot take actions during turns
        stasisCounter = 1;
    }

    public void ProcessStasis() {
        // Each Process call lowers the counter by one and removes the effect at exactly 0, so
        // stasis lasts a single call.
        stasisCounter--;
        if (stasisCounter == 0) {
            RemoveStatusEffect(StatusEffect.STASIS);
        }
    }

    public void InitDecay() {
        //Decay: 20% Warpod hp damage per turn
        decayCounter = 3;
    }

    public void TakeDecayDamage() {
        HitData decayData = new HitData();
        // DECAY skips defense and elemental bonuses, is not counted toward hit scaling, and is not
        // added to the total damage tally.
        decayData.actionIntent = ActionIntent.DECAY;
        decayData.colorType = ColorType.None;
        decayData.scalableDamage = false;
        decayData.reportTotalDamage = false;
        if (tag == "Player") {
            // The 20% is floored, so 47 hp gives 9 damage and anything under 5 hp gives 0. Players
            // read the shared health meter instead of their own hp.
            decayData.hitValue = Mathf.FloorToInt(0.2f * HealthMeterManager.Instance.GetCurrentHealth());
        } else {
            decayData.hitValue = Mathf.FloorToInt(0.2f * combatData.hp);
        }
        
        TakeHit(decayData);

        // The counter drops after the hit, so three decay hits land before DECAY is removed.
        decayCounter--;
        if (decayCounter == 0) {
            RemoveStatusEffect(StatusEffect.DECAY);
        }
    }

    public void InitOverload() {
        //Hack: Disable Super (Pod Specific)
        overloadCounter = 3;

        if (CompareTag("Player")) {
            // Player pods also have their super slot disabled through CharacterSuperManager;
            // ProcessOverload undoes this when the counter reaches 0.
            int podID = BattleTeamManager.Instance.GetPodID(this);
            CharacterSuperManager.Instance.SetHack(podID);
        }
    }

    public void ProcessOverload() {
        overloadCounter--;
        if (overloadCounter == 0) {
            RemoveStatusEffect(StatusEffect.HACK);

            if (CompareTag("Player")) {
                int podID = BattleTeamManager.Instance.GetPodID(this);
                CharacterSuperManager.Instance.RemoveHack(podID);
            }
        }
    }

    public void InitPanic() {
        //Panic: Blocks default attack pattern, may hit Warpod, Block or Enemy
        panicCounter = 3;
    }

    public void ProcessPanic() {
        panicCounter--;
        if (panicCounter == 0) {
            RemoveStatusEffect(StatusEffect.PANIC);
        }
    }

	#endregion

    public virtual void InitializeHealthRenderer() {

    }

    public virtual void UpdateHealthRenderer(int damageDelta) {

    }

    public virtual void UpdateSuperRenderer(float energyAmount) {

    }

    public void ResetAttachmentRotation() {
        // Sets the world rotation, so it also cancels any rotation inherited from parents.
        attachmentRoot.rotation = Quaternion.identity;
    }

    public void InvertAttachmentRotation() {
        ResetAttachmentRotation();
        // Turns the attachments half a turn about the z axis from the reset orientation.
        attachmentRoot.Rotate(Vector3.forward * 180f);
    }

    public virtual void Destroy() {
        // The death explosion is sized by deathExplosionSize before the object is pooled away.
        Transform ef = PoolManager.Pools["Effects"].Spawn("Explosion", center.position, Quaternion.identity);
        ef.GetComponent<Explosion>().SetupExplosion(deathExplosionSize);

        Despawn();
    }

    public virtual void Revive() {
        
    }

    public virtual void FadeOut() {
        anim.Play("FadeOut");
    }

    public void FireThrusters() {
        // Only the first spawn point gets thrusters. They are tinted by the live colour and
        // parented so they follow it.
        if(attackSpawnPoints.Count > 0) {
            Transform t = PoolManager.Pools["Effects"].Spawn("Thrusters", attackSpawnPoints[0].position, Quaternion.identity);
            t.GetComponent<Thrusters>().InitializeThrusters(combatData.colorType);
            t.SetParent(attackSpawnPoints[0]);
        }
    }

    public virtual void Despawn() {
        // Hands root, not this object, to SpawnManager and then deactivates it.
        SpawnManager.Instance.Despawn(root.gameObject, blockType);
        root.gameObject.SetActive(false);
    }
}

/// <summary>
/// Row and column count of an object's footprint, as returned by CombatObject.GetGridSize.
/// </summary>
public struct GridSize {
    public int row, col;

    public GridSize(int _row, int _col) {
        row = _row;
        col = _col;
    }
}
