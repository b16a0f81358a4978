/*
 * Singleton that runs the light-speed travel transition. ShowLightSpeed plays the animation,
 * forces combat into real time, clears the level after one second, plays the travel formation and
 * ends the effect three seconds later. HideLightSpeed then restores normal combat and resets the
 * time scale to 1.
 */
using UnityEngine;

public class LightSpeedManager : MonoBehaviour
{
    static LightSpeedManager _instance;

    public static LightSpeedManager Instance
    {
        get { return _instance;  }
    }

    public Animator anim;

    private void Awake()
    {
        if (_instance == null)
            _instance = this;
        else if (this != _instance)
            Destroy(gameObject);
    }

    public void ShowLightSpeed()
    {
        anim.ResetTrigger("EndLightSpeed");
        anim.Play("ShowLightSpeed");
        CombatManager.forceRealTime = true;
        SpawnManager.Instance.Invoke("ClearLevel", 1f); 
        BattleTeamManager.Instance.PlayTravelFormation();
        Invoke("HideLightSpeed", 3f);
        
    }

    public void HideLightSpeed()
    {
        anim.SetTrigger("EndLightSpeed");
        CombatManager.forceRealTime = false;
        CombatManager.Instance.OnCombatSceneLoaded();
        Time.timeScale = 1f;
    }

    public void AnimEvent_ShuffleBackground()
    {
        
    }

    /// <summary>
    /// Sets the global time scale, so every scaled timer, including the Invoke delays above, runs
    /// three times faster until it is set back.
    /// </summary>
    public void SpeedUp()
    {
        Time.timeScale = 3;
    }

    public void SpeedDown()
    {
        Time.timeScale = 1;
    }
}
