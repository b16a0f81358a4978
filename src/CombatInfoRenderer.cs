/*
 * Fills the two combat header labels. Normal levels show the chapter or event name and the wave
 * counter; endless levels show the danger level and the score. InitializeRenderer sets the labels
 * first, once SpawnManager has level data. After that, wave-end, new-round and score events from
 * SpawnManager and CombatManager keep them up to date.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class CombatInfoRenderer : MonoBehaviour
{
    public Text chapterNameLabel;
    public Text waveLabel;

    /// <summary>
    /// Subscriptions are paired with OnDisable, so a disabled or destroyed renderer stops receiving
    /// these static events.
    /// </summary>
    private void OnEnable()
    {
        SpawnManager.OnWaveEnded += UpdateWave;
        CombatManager.OnNewRound += UpdateThreat;
        CombatManager.OnUpdateScore += RenderScore;
    }


    private void OnDisable()
    {
        SpawnManager.OnWaveEnded -= UpdateWave;
        CombatManager.OnNewRound -= UpdateThreat;
        CombatManager.OnUpdateScore -= RenderScore;
    }

    /// <summary>
    /// If level data is not ready yet, the labels are blanked and initialization is tried once more
    /// after 0.1 seconds. There is no further retry.
    /// </summary>
    void Start()
    {
        if (SpawnManager.Instance.levelData)
        {
            InitializeRenderer();
        }
        else
        {
            chapterNameLabel.text = string.Empty;
            waveLabel.text = string.Empty;
            Invoke("InitializeRenderer", 0.1f);
        }
    }

    void InitializeRenderer()
    {
        switch (SpawnManager.Instance.levelData.levelType)
        {
            case LevelType.MainCampaign:
                // The chapter name in upper case, followed by the level number counted from 1, so
                // levelIndex 0 shows 1.
                chapterNameLabel.text = string.Format("{0} {1}",ChapterDB.Instance.GetRow(SpawnManager.Instance.levelData.chapter).GetStringDataByIndex(GameManager.language).ToUpper(), (SpawnManager.Instance.levelData.levelIndex+1).ToString());
                break;
            case LevelType.Event:
                if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
                {
                    chapterNameLabel.text = string.Format("{0} {1}", SpecialEventManager.Instance.eventData.eventName.ToUpper(), (SpawnManager.Instance.levelData.levelIndex + 1).ToString());
                }
                else
                {
                    // Endless events show the danger level in the chapter label instead of an
                    // event name.
                    UpdateThreat();
                }
                break;
        }

        if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
        {
            UpdateWave();
        }
        else if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
        {
            RenderScore(0);
        }
    }

    void UpdateWave()
    {
        // Once the current wave passes the final wave, the label is left unchanged and keeps the
        // last valid wave.
        if (SpawnManager.Instance.GetCurrentWave() <= SpawnManager.Instance.GetFinalWave())
        {
            waveLabel.text = string.Format("{0} {1} {2}", CombatDB.Instance.GetRow(CombatDB.rowIds.Wave).GetStringDataByIndex(GameManager.language).ToUpper(), SpawnManager.Instance.GetCurrentWave(), difficultyLabel);
        }
    }

    /// <summary>
    /// Difficulty follows the stars already achieved: 0 gives Easy, 1 gives Normal, and 2 or any
    /// other count gives Hard. Outside the main campaign it is empty, which leaves a trailing space
    /// in the wave label.
    /// </summary>
    string difficultyLabel
    {
        get
        {
            if (SpawnManager.Instance.levelData.levelType == LevelType.MainCampaign)
            {
                switch (SpawnManager.Instance.levelData.starsAchieved)
                {
                    case 0:
                        return string.Format("( {0} )", UIDB.Instance.GetRow(UIDB.rowIds.Easy).GetStringDataByIndex(GameManager.language).ToUpper());
                    case 1:
                        return string.Format("( {0} )", UIDB.Instance.GetRow(UIDB.rowIds.Normal).GetStringDataByIndex(GameManager.language).ToUpper());
                    case 2:
                        return string.Format("( {0} )", UIDB.Instance.GetRow(UIDB.rowIds.Hard).GetStringDataByIndex(GameManager.language).ToUpper());
                    default:
                        return string.Format("( {0} )", UIDB.Instance.GetRow(UIDB.rowIds.Hard).GetStringDataByIndex(GameManager.language).ToUpper());
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Also triggers the danger level announcement, so each new round in endless mode both relabels
    /// and announces.
    /// </summary>
    void UpdateThreat()
    {
        if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
        {
            chapterNameLabel.text = string.Format("{0} {1}", CombatDB.Instance.GetRow(CombatDB.rowIds.DangerLevel).GetStringDataByIndex(GameManager.language).ToUpper(), CombatManager.Instance.totalRounds);
            WaveAnnouncerManager.Instance.ShowDangerLevelAnnouncement();
        }
    }

    void RenderScore(int currentScore)
    {
        if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
        {
            waveLabel.text = CombatDB.Instance.GetRow(CombatDB.rowIds.Score).GetStringDataByIndex(GameManager.language).ToUpper() + " : " + currentScore.ToString();
        }
    }
}
