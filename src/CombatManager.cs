using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PathologicalGames;
using Google2u;

/// <summary>
/// Combat Manager handles turn management and executes turns in the combat phase of the game
/// </summary>
public class CombatManager : MonoBehaviour
{
    public BattleTeamManager battleTeamManager;

    /// <summary>
    /// Prevents Virtual Timeout feature from triggering
    /// Used for the Dominance Gameplay Mode in case player don't attack for a while and get a virtual timeout.
    /// </summary>
    private bool _forceRealTime;

    /// <summary>
    /// player's current turn position in the turn queue
    /// </summary>
    private int playerTurn;

    /// <summary>
    /// enemy's current turn position in the turn queue
    /// </summary>
    private int enemyTurn;

    /// <summary>
    /// The current score
    /// </summary>
    private int _score;

    /// <summary>
    /// The total number of player turns taken in this wave
    /// this is used for reporting special actions triggered by a 'kill all enemies in x turns' condition
    /// </summary>
    public int totalPlayerTurnsTakenThisWave;

    /// <summary>
    /// The total number of player turns taken in this level
    /// this is used for reporting special actions triggered by a 'kill all enemies in x turns' condition
    /// </summary>
    public int totalPlayerTurnsTakenThisLevel;

    /// <summary>
    /// The total number of player turns taken in this round
    /// this is used for reporting special actions triggered by a 'kill all enemies in x turns' condition
    /// </summary>
    public int totalPlayerTurnsTakenThisRound;

    private int roundReportCount = 1;
    private int waveReportCount = 1;

    private CombatCharacter lastActiveWarPod;

    [SerializeField]
    private SpriteRenderer combatBackground;

    #region ACTIONS
    public delegate void EndTurnEvent();
    public static event EndTurnEvent OnEndTurn;

    public delegate void NewRoundEvent();
    public static event NewRoundEvent OnNewRound;

    public delegate void UpdateScoreEvent(int newScore);
    public static event UpdateScoreEvent OnUpdateScore;

    #endregion

    #region GETTERS
    /// <summary>
    /// Gets the current score.
    /// </summary>
    public int score { get { return _score; } }

    /// <summary>
    /// Gets current round (starts from 1)
    /// </summary>
    public int totalRounds { get { return roundReportCount;  } }

    #endregion
    #region SINGLETON
    /// <summary>
    /// Single instance for the entire game
    /// </summary>
    private static CombatManager _instance;

    /// <summary>
    /// Gets the single instance that is present during the game
    /// </summary>
    public static CombatManager Instance
    {
        get
        {
            return _instance;
        }
    }
    #endregion
    void Awake()
	{
        //If an instance doesn't exist, make this the one
		if (_instance == null)
		{
			_instance = this;
        }
        //If an instance already exists, destroy itself
		if (_instance != this)
		{
			Destroy(gameObject);
		}
	}

    void Start ()
    {
        Invoke("InitializeCombat", 0.1f);

        Invoke("PreloadEventInterstitial", 1f);
	}
    
    //Delegate assignment
    void OnEnable()
    {
        SpawnManager.OnEnemiesSpawned += OnEnemiesSpawned;      //register to get an update when enemies are spawned
        SpawnManager.OnEnemiesCleared += OnEnemiesCleared;      //register to get an update when enemies are cleared
        SpawnManager.OnEnemyDestroyed += OnEnemyDestroyed;      //register to get an update when an enemy is destroyed
        SpawnManager.OnBlockDestroyed += OnBlockDestroyed;      //register to get an update when a Block is destroyed
    }

    /// <summary>
    /// Removes delegate assignments when the object is disabled
    /// </summary>
    void OnDisable()
    {
        SpawnManager.OnEnemiesSpawned -= OnEnemiesSpawned;      //unregister from updates when enemies are spawned
        SpawnManager.OnEnemiesCleared -= OnEnemiesCleared;      //unregister from updates when enemies are cleared
        SpawnManager.OnEnemyDestroyed -= OnEnemyDestroyed;      //unregister from updates when an enemy is destroyed
        SpawnManager.OnBlockDestroyed -= OnBlockDestroyed;      //unregister from updates when a Block is destroyed
    }

    /// <summary>
    /// Initializes the combat.
    /// </summary>
    void InitializeCombat()
    {
        ResetTurns();
        battleTeamManager.InitializeTeam();

        //Wave 1 Announcer
        WaveAnnouncerManager.Instance.ShowNextWaveAnnouncement(SpawnManager.Instance.GetCurrentWave(), SpawnManager.Instance.GetFinalWave());

        // Initialize combat BG
        InitializeCombatBG();
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnCombatStart);
    }

    // NOTE: When upgrading game version, this function HAS TO be called after Path scene is loaded due to minigame ability changing order
    public void OnCombatSceneLoaded()
    {
        //Helper and Support Ability check must happen after opening the scene
        AbilityManager.Instance.CheerleaderAbilityCheck();
        AbilityManager.Instance.ShockProofAbilityCheck();
        AbilityManager.Instance.BurnProofAbilityCheck();
        AbilityManager.Instance.CryoProofAbilityCheck();
        AbilityManager.Instance.AcidProofAbilityCheck();
        AbilityManager.Instance.MaintenanceAbilityCheck();
        AbilityManager.Instance.AntiVirusAbilityCheck();
        AbilityManager.Instance.TranquilityAbilityCheck();
        AbilityManager.Instance.FreeFlowAbilityCheck();
        AbilityManager.Instance.MarksmanAbilityCheck();
        AbilityManager.Instance.BouncerAbilityCheck();
        AbilityManager.Instance.SuperchargerAbilityCheck();

        SpawnManager.Instance.Invoke("SpawnWave", 0.5f);
        battleTeamManager.ResetAllPodRotations();
    }

    private void OnEnemiesSpawned()
    {
        if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
        {
            ResetTurns();
        }


        Invoke("CheckTurns", 0.2f);

        // reports zone only if the game is not an Endless/Dominance Game Play Type.
        if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
        {
            ReportWaves();
        }
        

    }

    private void OnEnemiesCleared()
    {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnAllEnemiesCleared);
    }


    public void StartNewRound()
    {
        ResetTurns();

        Invoke("CheckTurns", 0.4f);

        ReportRounds();
    }

    public void SetLastActiveWarPod(CombatCharacter _lastActiveWarPod)
    {
        lastActiveWarPod = _lastActiveWarPod;
    }
    public CombatCharacter GetLastActiveWarPod()
    {
        return lastActiveWarPod;
    }



    /// <summary>
    /// Stops player and enemies from attacking
    /// gameloop will do nothing
    /// </summary>
    public void PauseCombat()
    {
        CancelInvoke("CheckTurns");
    }

        /// <summary>
        /// Resumes the combat.
        /// </summary>
        public void ResumeCombat()
        {
            CheckTurns();
        }

    /// <summary>
    /// Wait for a turn.
    /// </summary>
    /// <remarks>
    /// Used by a minigame ability that causes the player to skip a turn.
    /// </remarks>
    public void WaitTurn()
    {
        playerTurn--;
        if(playerTurn < 0)
        {
            playerTurn = 0;
        }
    }

    /// <summary>
    /// resets turn queue
    /// </summary>
    public void ResetTurns()
    {
        playerTurn = 0;
        enemyTurn = 0;
    }


    /// <summary>
    /// called whenever an enemy or pod does something
    /// forces the queue to check for more things to do in the turn queue
    /// </summary>
    public void EndTurn()
    {

        CheckTurns();

        if (OnEndTurn != null)
            OnEndTurn();

    }
    

    /// <summary>
    /// Manages turns
    /// </summary>
	void CheckTurns()
	{
        SkipDummyPod();

        //Defeat condition
        if (HealthMeterManager.Instance.GetCurrentHealth() <= 0)
        {
            EndGameManager.Instance.ShowDefeat();
        }
        //Wave end condition (if a spawn player got killed but spawn was not complete, wave will end after this)
        else if ((SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless && SpawnManager.Instance.enemyList.Count == 0 )
                || (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless && SpawnManager.Instance.enemyList.Count == 0 && totalPlayerTurnsTakenThisRound == 0))
        {
            //Normal level
            if (SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
            {
                battleTeamManager.ToggleAllPodsDim(false);
                battleTeamManager.RefreshStatusEffects();
                totalPlayerTurnsTakenThisWave = 0;
                SpawnManager.Instance.EndWave();
            }
            //Endless level
            else if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
            {
                SpawnManager.Instance.SpawnWave();
            }
        }
        //Player's turn
        else if (playerTurn < battleTeamManager.warPods.Count)
        {
            battleTeamManager.ReorderSortingGroup(battleTeamManager.warPods[playerTurn]);

            // Check for player's status effect
            if (battleTeamManager.warPods[playerTurn].GetActiveStatusEffects().Contains(StatusEffect.PANIC))
            {
                battleTeamManager.warPods[playerTurn].ProcessPanic();
            }

            if (battleTeamManager.warPods[playerTurn].GetActiveStatusEffects().Contains(StatusEffect.HACK))
            {
                battleTeamManager.warPods[playerTurn].ProcessOverload();
            }

            if (battleTeamManager.warPods[playerTurn].GetActiveStatusEffects().Contains(StatusEffect.DECAY))
            {
                battleTeamManager.warPods[playerTurn].TakeDecayDamage();
            }

            if(battleTeamManager.warPods[playerTurn].GetActiveStatusEffects().Contains(StatusEffect.STASIS))
            {
                battleTeamManager.warPods[playerTurn].ProcessStasis();
                playerTurn++;
                EndTurn();
            }

            //Player can act normally
            else
            {
                CharacterSuperManager.Instance.ToggleSuperBlock(false);

                SpawnManager.Instance.CascadeGenericBlocks();
                CombatHeroCardManager.Instance.ShowHeroCard(playerTurn);
                TurnAnnouncerManager.Instance.AnnounceTurn(battleTeamManager.warPods[playerTurn]);
                playerTurn++;
                totalPlayerTurnsTakenThisLevel++;
                totalPlayerTurnsTakenThisWave++;
                totalPlayerTurnsTakenThisRound++;
            }

        }
        //Enemy's turn
        else if (enemyTurn < SpawnManager.Instance.enemyList.Count)
        {
            //IMPORTANT: Always clear Dim on BattleTeam
            battleTeamManager.ToggleAllPodsDim(false);

            // Check for enemy's status effect
            if (SpawnManager.Instance.enemyList[enemyTurn].GetActiveStatusEffects().Contains(StatusEffect.PANIC))
            {
                SpawnManager.Instance.enemyList[enemyTurn].ProcessPanic();
            }

            if(SpawnManager.Instance.enemyList[enemyTurn].GetActiveStatusEffects().Contains(StatusEffect.HACK))
            {
                SpawnManager.Instance.enemyList[enemyTurn].ProcessOverload();
            }

            if (SpawnManager.Instance.enemyList[enemyTurn].GetActiveStatusEffects().Contains(StatusEffect.DECAY))
            {
                SpawnManager.Instance.enemyList[enemyTurn].TakeDecayDamage();
            }

            //For enemy who' trying to act while Stasis
            if (SpawnManager.Instance.enemyList[enemyTurn].GetActiveStatusEffects().Contains(StatusEffect.STASIS))
            {
                SpawnManager.Instance.enemyList[enemyTurn].ProcessStasis();
                enemyTurn++;
                EndTurn();
            }
            //Enemy can act normally
            else
            {
                SpawnManager.Instance.enemyList[enemyTurn].SequenceAction();
                enemyTurn++;
            }
        }
        //End of round
        else
        {
            //IMPORTANT: Always clear Dim on BattleTeam
            battleTeamManager.ToggleAllPodsDim(false);
            EndRound();
        }
	}

    /// <summary>
    /// End of round
    /// </summary>
    void EndRound()
    {
        totalPlayerTurnsTakenThisRound = 0;
        SpawnManager.Instance.ShuffleEnemies();
    }


    /// <summary>
    /// Skips a dummy pod. This assumes all the dummy pods are next in line to each other.
    /// For example: If a player has lost a pod at position 3 and 4. player order will go like this 1 -> 2 -> 5 -> 6 -> 7.
    /// this function  detects if a dummy pod is in next turn and will skip it.
    /// Recursive function will continue to check for if the upcoming pod is another dummy.
    /// </summary>
    void SkipDummyPod()
    {
        // Don't count player turn if the pod is a dummy.
        if(playerTurn < battleTeamManager.warPods.Count)
        {
            if (battleTeamManager.warPods[playerTurn].name == "DummyPod")
            {
                playerTurn++;
                SkipDummyPod();
            }
        }
        
    }

    /// <summary>
    /// Initializes the combat BG.
    /// </summary>
    void InitializeCombatBG()
    {
        if(GameManager.Instance.GetCurrentLevelData())
        {
            if(GameManager.Instance.GetCurrentLevelData().backgroundIndex > -1)
            {
                Sprite _combatBG = (Sprite)Resources.Load("CombatBG/CombatBG" + GameManager.Instance.GetCurrentLevelData().backgroundIndex, typeof(Sprite));
                print(_combatBG);
                if(_combatBG != null)
                {
                    combatBackground.sprite = _combatBG;
                }
                else
                {
                    Debug.LogError("No such BG exists in Resources/CombatBG");
                }
            }
            else
            {
                Debug.LogWarning("CombatBG: Index is not within range");
            }
        }
        else
        {
            Debug.LogWarning("CombatBG: Level Data Not Found");
        }
    }

    void ReportRounds()
    {
        switch(roundReportCount)
        {
            case 1:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound1Start);
                break;

            case 2:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound2Start);
                break;

            case 3:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound3Start);
                break;

            case 4:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound4Start);
                break;

            case 5:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound5Start);
                break;

            case 6:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound6Start);
                break;

            case 7:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound7Start);
                break;

            case 8:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound8Start);
                break;

            case 9:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound9Start);
                break;

            case 10:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRound10Start);
                break;

        }

        roundReportCount++;

        OnNewRound();

        Debug.Log("<color=purple>Current Round " + roundReportCount + "</color>");
    }

    void ReportWaves()
    {
        Debug.Log("Reporting wave " + waveReportCount);

        switch (waveReportCount)
        {
            

            case 1:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave1Start);
                
                // Insert a special notice for events
                TriggerSpecialEventDialog();
                break;

            case 2:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave2Start);
                
                break;

            case 3:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave3Start);
                break;

            case 4:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave4Start);
                break;

            case 5:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave5Start);
                break;

            case 6:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave6Start);
                break;

            case 7:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave7Start);
                break;

            case 8:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave8Start);
                break;

            case 9:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave9Start);
                break;

            case 10:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnWave10Start);
                break;
        }

        waveReportCount++;

        // This would bring back the rounds to Round 1 every wave.
        roundReportCount = 1;
        ReportRounds();
    }

    /// <summary>
    /// Triggers a dialogue notice if the current level happens to be a special event's level 1 (first level)
    /// </summary>
    void TriggerSpecialEventDialog()
    {
        
        // Do not fire if:
        //  - Is NOT an event.
        //  - The level index does not match the player's event progress (completed levels)
        //  - If the player chose to use fake event data in Editor Settings, which we use to test
        //    the intro dialog in various ways
        if (SpawnManager.Instance.levelData.levelType == LevelType.Event &&
            PlayerDataManager.Instance.GetEventProgress() == SpawnManager.Instance.levelData.levelIndex &&
            !GameEditorSettings.useFakeEventData)
        {
            DialogMenu.Instance.StartDialog(
                SpecialEventManager.Instance.eventDialogDatas[SpawnManager.Instance.levelData.levelIndex], 
                DialogLayout.Bottom, 
                DialogInteractionMode.Clear,
                true
            );
        }
    }

    void OnEnemyDestroyed(GameObject enemy)
    {

    }

    void OnBlockDestroyed(GameObject block)
    {
        
    }


    public void AddScore(int change)
    {
        _score += change;

        if(OnUpdateScore != null)
        {
            OnUpdateScore(_score);
        }
    }

    #region DOMINANCE

    /// <summary>
    /// Gets/Sets forceRealTime. Allows to override Virtual Timeout function. (Used in Dominance Gameplay Mode)
    /// </summary>
    /// <value>The force real time.</value>
    public static bool forceRealTime { 
        get 
        {
            return Instance._forceRealTime;  
        } 
        set
        { 
            Instance._forceRealTime = value; 
        } 
    }

    /// <summary>
    /// Preloads the event win interstitial when the player is on the last level of the event,
    /// so it is ready by the time it has to be shown.
    /// </summary>
    private void PreloadEventInterstitial()
    {
        if (PlayerDataManager.Instance && KTPlayManager.Instance && SpawnManager.Instance.levelData.levelType == LevelType.Event)
        {
            if (PlayerDataManager.Instance.GetEventProgress() == SpecialEventManager.Instance.eventData.levelCount - 1)
            {
                KTPlayManager.Instance.PreloadInterstitial("299");
            }
        }
    }


    #endregion
}
