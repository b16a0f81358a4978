/*
 * Holds the team's shared health and draws it as a bar with text. UpdateHealth clamps the new
 * value, redraws it with a gain or loss animation and recomputes the percentage. It then runs
 * AbilityManager's health checks and destroys all war pods at zero. UpdateHealthView sets the
 * delta bars at once and hands the slide of the main and lost bars to a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthMeterManager : MonoBehaviour
{
    static HealthMeterManager _instance;
    public static HealthMeterManager Instance { get { return _instance; } }

    public enum HealthUpdateType{
        INSTANT,
        GAIN,
        LOST
    }

    public Text healthAmountText;
    public Image healthFill, healthGainDeltafill, healthLostDeltafill;

    private int totalHealth;
    private int currentHealth;

    private float targetFillAmount;
    private float healthPercentage = 100f;
    
    void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void InitializeHealthMeter(int _totalHealth) {
        totalHealth = _totalHealth;
        currentHealth = totalHealth;
        UpdateHealthView( HealthUpdateType.INSTANT );
        healthAmountText.gameObject.SetActive( true );
        // This is set after the view update, so the percentage reads 100 even though UpdateHealth
        // is not run here.
        healthPercentage = 100;
    }

    public void UpdateHealth( int healthDelta ){

        // Health is clamped to 0..totalHealth. With a total of 200 and current health of 150, a
        // delta of -200 gives 0 and a delta of +80 gives 200.
        currentHealth += healthDelta;
        
        if( currentHealth < 0 ){
            currentHealth = 0;
        } 
        
        if ( currentHealth > totalHealth ){
            currentHealth = totalHealth;
        }

        // A zero delta counts as a loss for the animation.
        if ( healthDelta > 0 ) {
            UpdateHealthView(HealthUpdateType.GAIN);
        } else {
            UpdateHealthView( HealthUpdateType.LOST );
        }

        // For example, 100 of 200 gives 50.
        healthPercentage = ((float)currentHealth / totalHealth) * 100f;

        AbilityManager.Instance.BattleThemeAbilityCheck();
        AbilityManager.Instance.SuperheroAbilityCheck();
        AbilityManager.Instance.ToughGuyAbilityCheck();
        AbilityManager.Instance.SupplierAbilityCheck();

        if (currentHealth <= 0) {
            BattleTeamManager.Instance.DestroyWarPods();
        }
    }
    
    public void UpdateTotalHealth( int _totalHealth ){
        totalHealth = _totalHealth;

        if ( currentHealth > totalHealth ){
            currentHealth = totalHealth;
        }

        UpdateHealthView( HealthUpdateType.INSTANT );
    }
    
    public void ResetHealth(){
        // Adds the full total, which the clamp cuts back to totalHealth, and plays it as a gain.
        UpdateHealth( totalHealth );
    }

    void UpdateHealthView( HealthUpdateType updateType ) {
        healthAmountText.text = currentHealth.ToString() + " / " + totalHealth.ToString();

        targetFillAmount = (float)currentHealth/totalHealth;

        // The lost bar starts at the old fill, so during a loss it marks the drained part while
        // the main bar slides down. During a gain, the gain bar jumps to the new level and the
        // main bar slides up to it.
        healthGainDeltafill.fillAmount = 0;
        healthLostDeltafill.fillAmount = healthFill.fillAmount;

        switch ( updateType ) {
            case HealthUpdateType.INSTANT:
                healthFill.fillAmount = ( (float)currentHealth / totalHealth );
                break;
            case HealthUpdateType.GAIN:
                healthGainDeltafill.fillAmount = ( (float)currentHealth / totalHealth );
                break;
        }

        if ( updateType == HealthUpdateType.INSTANT) { return ;}

        // The animation starts only while the bar is active. Otherwise the main bar keeps its old
        // amount.
        if (healthFill.gameObject.activeInHierarchy) {
            StopAllCoroutines();
            StartCoroutine("UpdateHealthViewRoutine");
        }
    }

    IEnumerator UpdateHealthViewRoutine() {
        while (true) {
            yield return null;

            if (healthFill.fillAmount != targetFillAmount) {

                // MoveTowards with Time.deltaTime moves one full bar per second, so going from
                // 0.75 to 0.5 takes a quarter second. The lost bar then catches up at the same
                // rate.
                healthFill.fillAmount = Mathf.MoveTowards(healthFill.fillAmount, targetFillAmount, Time.deltaTime);

            } else if (healthLostDeltafill.fillAmount != targetFillAmount) {

                healthLostDeltafill.fillAmount = Mathf.MoveTowards(healthLostDeltafill.fillAmount, targetFillAmount, Time.deltaTime);

            } else {
                StopAllCoroutines();
            }
        }
    }

    public int GetCurrentHealth(){
        return currentHealth;
    }

    public int GetTotalHealth(){
        return totalHealth;
    }

    public float GetCurrentHealthPercentage() {
        return healthPercentage;
    }
}
