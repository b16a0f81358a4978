/*
 * A pooled pop-up for combat numbers. SetupDamageRenderer writes the amount into the label for its
 * render type, shows only that label's object and plays the matching animation. OnEnable restarts
 * the lifetime on each spawn, and Update counts it down, then despawns the object to the Effects
 * pool.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public class DamageRenderer : MonoBehaviour
{
    public Text normalDamageText;
    public Text techDamageText;
    public Text warningDamageText;
    public Text effectiveDamageText;
    public Text healDamageText;
    public Text energyBoostDamageText;
    public Text energyDrainDamageText;

    public GameObject normalDamageObj;
    public GameObject techDamageObj;
    public GameObject warningDamageObj;
    public GameObject effectiveDamageObj;
    public GameObject healDamageObj;
    public GameObject energyBoostDamageObj;
    public GameObject energyDrainDamageObj;

    public Animator anim;

    public float lifeDuration;
    private float lifeTime;
    
    void OnEnable() {
        lifeTime = lifeDuration;
    }
    
    void Update() {
        // The lifetime is reset only in OnEnable, so a pooled instance gets its full duration
        // again each time it is spawned.
        if ( lifeTime > 0 ){
            lifeTime -= Time.deltaTime;
        } else {
            PoolManager.Pools["Effects"].Despawn( this.transform );
        }

    }

    /// <summary>
    /// An editor context-menu entry that restarts the lifetime and shows 1 as normal damage, to
    /// preview the pop-up.
    /// </summary>
    [ContextMenu("Debug")]
    public void DebugRenderer() {
        lifeTime = lifeDuration;
        SetupDamageRenderer( 1, DamageRenderType.NORMAL );
    }
    
    public void SetupDamageRenderer( int _damage, DamageRenderType renderType ){
        // The sign is dropped, so -30 and 30 both show "30". Only the render type tells a loss
        // from a gain.
        string _displayText = Mathf.Abs(_damage).ToString();

        // All labels are hidden first because a reused instance may still show the object from its
        // last type.
        normalDamageObj.SetActive( false );
        techDamageObj.SetActive( false );
        effectiveDamageObj.SetActive( false );
        warningDamageObj.SetActive( false );
        healDamageObj.SetActive( false );
        energyDrainDamageObj.SetActive( false );
        energyBoostDamageObj.SetActive( false );


        switch ( renderType ){
            case DamageRenderType.NORMAL:
                normalDamageText.text = _displayText;
                normalDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            // Critical hits use the tech label with their own animation. Every other type plays
            // ShowDamage.
            case DamageRenderType.CRITICAL:
                techDamageText.text = _displayText;
                techDamageObj.SetActive( true );
                anim.Play( "ShowCriticalDamage" );
                break;
            case DamageRenderType.WARNING:
                warningDamageText.text = _displayText;
                warningDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            case DamageRenderType.EFFECTIVE:
                effectiveDamageText.text = _displayText;
                effectiveDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            case DamageRenderType.HEAL:
                healDamageText.text = _displayText;
                healDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            case DamageRenderType.ENERGYBOOST:
                energyBoostDamageText.text = _displayText;
                energyBoostDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            case DamageRenderType.ENERGYDRAIN:
                energyDrainDamageText.text = _displayText;
                energyDrainDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
            default:
                // A type with no case of its own shows the literal text "Case Break" in the normal
                // label.
                normalDamageText.text = "Case Break";
                normalDamageObj.SetActive( true );
                anim.Play( "ShowDamage" );
                break;
        }
    }

    
}
