/*
 * Plays the wave, boss and danger-level banners. The wave and boss banners also trigger the
 * light-speed effect one second later through Invoke by method name.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;


public class WaveAnnouncerManager : MonoBehaviour
{
    private static WaveAnnouncerManager _instance;
    public static WaveAnnouncerManager Instance { get { return _instance; } }

    public Text waveText;
    public Text dangerLevelText;
    public Animator normalWaveAnim;
    public Animator bossWaveAnim;
    public Animator dangerLevelAnim;

    public LightSpeedManager lightSpeedManager;

    void Awake()
    {
        if (_instance == null) { _instance = this; }
        if (_instance != this) { Destroy(this.gameObject); }
    }
    public void ShowNextWaveAnnouncement(int waveNum, int maxWave)
    {
        // The text reads as current over maximum, such as "3/10". Endless levels still update it
        // and still get the light-speed effect, but skip the banner animation.
        waveText.text = (waveNum).ToString() + "/" + maxWave.ToString();
        if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
        {
            normalWaveAnim.Play("ShowNewWave");
        }
        Invoke("ShowLightSpeed", 1f);
    }

    public void ShowBossAnnouncement()
    {
        AudioManager.Instance.Play("event:/Combat/BossWarning");
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnBeginBossBattle, null);
        bossWaveAnim.Play("ShowNewWave");
        Invoke("ShowLightSpeed", 1f);

    }

    public void ShowDangerLevelAnnouncement()
    {
        AudioManager.Instance.Play("event:/Combat/DangerLevel");
        // Joins the localized danger-level label with CombatManager's total rounds, such as the
        // label followed by 4. This banner also refreshes the shop's items and does not trigger
        // light speed.
        dangerLevelText.text = string.Format("{0} {1}", CombatDB.Instance.GetRow(CombatDB.rowIds.DangerLevel).GetStringDataByIndex(GameManager.language).ToUpper(), CombatManager.Instance.totalRounds);
        dangerLevelAnim.Play("ShowNewWave");
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDangerLevelUp);
        Dominance.DominanceShop.Instance.GenerateNewItems();
    }

    /// <summary>
    /// Called only through Invoke by its string name, so renaming it requires changing both Invoke
    /// strings.
    /// </summary>
    void ShowLightSpeed()
    {
        lightSpeedManager.ShowLightSpeed();
    }
}
