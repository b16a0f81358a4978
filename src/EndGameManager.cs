/*
 * Runs the end of a battle: the victory flow, the defeat and revive flow, and the endless-mode
 * results screen. ShowVictory plays a stinger, and one second later ShowVictoryMenu opens the
 * menu, saves stars or event progress and grants rewards; PauseVictory holds that flow until
 * ResumeVictory. ShowDefeat waits briefly, starts slow motion, then either offers a paid revive
 * or, in endless play, goes straight to ShowEndlessResults. A declined or unaffordable revive ends
 * in ShowDefeatPage, which sets Time.timeScale to 0 until RetryLevel or LoadMenu transitions out,
 * while ReviveTeam restores play and raises the next revive price. All of this state lives in the
 * one instance reached through Instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PathologicalGames;
using Google2u;


public class EndGameManager : MonoBehaviour 
{
	/// <summary>
	/// Set to true by ShowVictory, ShowDefeat and ShowEndlessResults and never cleared here; other
	/// code reads it through endGameMenuActive.
	/// </summary>
	private bool _endGameMenuActive;
	private Transform endBoss;
	public ChapterData chapterData;

	[Header("Victory Stars")]
	public Text starRequirementLabel;
	/// <summary>
	/// stars, grayStars and difficultyLabels are indexed together by star slot, so ShowStarsRoutine
	/// needs each to hold at least as many entries as the stars earned, up to three.
	/// </summary>
	public GameObject[] stars;
	public GameObject[] grayStars;
	public GameObject[] difficultyLabels;
	public Button quitButton;

	/// <summary>
	/// Guards ShowDefeat so that repeated defeat calls start DefeatRoutine only once; ReviveTeam
	/// clears it so that a later defeat can run the flow again.
	/// </summary>
	bool defeated = false;
	public Image staminaIcon;
	public Sprite staminaSprite;
	public Sprite specialStaminaSprite;
	public Text staminaRequirementLabel;
	/// <summary>
	/// Multiplier for the revive crystal price. It starts at 1 and rises by one per revive, so with
	/// a cost of 10 the first revive asks 10 crystals and the second asks 20.
	/// </summary>
	int reviveCount = 1;

	[Header("Endless Results Menu")]
	public Text currentScoreLabel;
	public Text highScoreLabel;
	public Text eventStaminaRequirementLabel;
	public GameObject scoreLoader;

	// Static singleton instance
	static EndGameManager _instance;
	public bool endGameMenuActive { get { return _endGameMenuActive; } }

	// Static singleton property
	public static EndGameManager Instance {
		get { return _instance; }
	}
	
	/// <summary>
	/// Keeps the first instance as the singleton; any later copy destroys its own GameObject.
	/// </summary>
	void Awake()
	{
		// First we check if there are any other instances conflicting
		if (_instance == null) {
			// If not we make it this one
			_instance = this;
		} else if (_instance != this) {
			// If we have two instances then we destroy the newest one
			Destroy(this.gameObject);
		}		
	}

	/// <summary>
	/// Static shortcut to the boss Transform stored on the singleton. It reads and writes through
	/// Instance, so an EndGameManager must already have run Awake.
	/// </summary>
	static public Transform boss
	{
		get { return Instance.endBoss; }
		set { Instance.endBoss = value; }
	}
	
	/// <summary>
	/// While true, ShowVictory does nothing; ResumeVictory clears it and calls ShowVictory again.
	/// </summary>
	bool victoryPaused = false;

	public void PauseVictory()
	{
		AudioManager.Instance.StopBGM(true);
		victoryPaused = true;
	}

	public void ResumeVictory()
	{
		victoryPaused = false;
		ShowVictory();
	}


	/// <summary>
	/// Unless paused, stops the music, plays the stinger and schedules ShowVictoryMenu one second
	/// later through Invoke, which counts scaled game time.
	/// </summary>
	public void ShowVictory()
	{
		if(!victoryPaused)
		{	
			_endGameMenuActive = true;
			CombatManager.forceRealTime = true;
			AudioManager.Instance.StopBGM(true);
			AudioManager.Instance.Play("event:/Stingers/Victory");
			Invoke("ShowVictoryMenu", 1f); 
		}
	}

	void ShowVictoryMenu()
	{
		MenuEventManager.Instance.ShowMenu("VictoryMenu");

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewVictoryPage);
		
		
		// This runs before SaveStars, so the star count it reads is the one stored before this
		// win. The quick-loot cooldown starts only if the level already had three stars.
		SetQuickLootTimer();

		// With no current level data, the menu still opens but no stars, progress or rewards are
		// saved.
		if(GameManager.Instance.GetCurrentLevelData())
		{
			switch(GameManager.Instance.GetCurrentLevelData().levelType)
			{
				case LevelType.MainCampaign:

					// SaveStars returns the count to animate, and ShowStarsRoutine then reveals
					// the stars one by one.
					int starsEarned = SaveStars();
					StartCoroutine(ShowStarsRoutine(starsEarned));
					
					SaveCampaignProgress();	

					break;
					

				case LevelType.Event:	
					
					// Deactivate all stars cause event levels should only have one star
					for (int i = 0; i < stars.Length; i++)
					{
						stars[i].SetActive(false);
					}

					for (int i = 0; i < grayStars.Length; i++)
					{
						grayStars[i].SetActive(false);
					}

					for (int i = 0; i < difficultyLabels.Length; i++)
					{
						difficultyLabels[i].SetActive(false);
					}


					break;
			}
			
			// Runs for every level type that reaches here; types other than campaign and event use
			// SaveReward's default branch.
			SaveReward();

			// Save event progress when clearing new stage, after SaveReward has checked the first clear
			if(GameManager.Instance.GetCurrentLevelData().levelType == LevelType.Event && PlayerDataManager.Instance.GetEventProgress() == GameManager.Instance.GetCurrentLevelData().levelIndex)
			{
				// Example: with stored event progress 2, clearing level index 2 raises progress to
				// 3 and unlocks the next episode node, while replaying level 1 leaves it at 2.
				PlayerDataManager.Instance.SaveEventProgress(1, Operation.Addition);
			}

		}
	}


	/// <summary>
	/// Hides the requirement label and waits 1.1 s. For each earned star it swaps gray for gold,
	/// shows that star's difficulty label and plays GetStar0, GetStar1 or GetStar2 in turn, 0.4 s
	/// apart in scaled time.
	/// </summary>
	IEnumerator ShowStarsRoutine(int _starsEarned)
	{
		float startDelay = 1.1f;
		float delayPerStar = 0.4f;

		starRequirementLabel.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(startDelay);
		
		for (int i = 0; i < _starsEarned; i++)
		{
			grayStars[i].SetActive(false);
			difficultyLabels[i].SetActive(true);
			
			stars[i].SetActive(true);
			AudioManager.Instance.Play("event:/UI/GetStar" + i);
			yield return new WaitForSeconds(delayPerStar);			
		}
	}

	/// <summary>
	/// Maps the stars already held on this level to the stars this win awards: 0 gives 1, 1 gives
	/// 2, and 2 or more gives 3. Each win therefore lifts the rating by one, up to three. The
	/// result is saved through PlayerDataManager and returned for the animation.
	/// </summary>
	int SaveStars()
	{
		int starEarned = 0;
		LevelData currentLevelData = GameManager.Instance.GetCurrentLevelData();

		switch(currentLevelData.starsAchieved)
		{
			case 0:
				starEarned = 1;
				break;

			case 1:
				starEarned = 2;
				break;

			case 2:
				starEarned = 3;
				break;
			default:
				//Replaying
				starEarned = 3;
				break;
		}

		PlayerDataManager.Instance.SaveStars(starEarned, currentLevelData.chapterIndex, currentLevelData.levelIndex);
		return starEarned;
	}

	void SaveCampaignProgress()
	{
		// Progress advances by one only when the cleared level is the newest one; replays leave it
		// unchanged.
		if(ChapterManager.Instance.isLatestLevel)
		{
			PlayerDataManager.Instance.SavePlayerProgress(1, true);
			Debug.Log("Player Progress Saved");
		}
		else
		{
			Debug.Log("This is a repeat play. Progress not forwarded.");
		}
	}

	/// <summary>
	/// Chooses the reward list and chest rarity by level type and hands them to RewardManager.
	/// </summary>
	void SaveReward()
	{
		LevelData currentLevelData = GameManager.Instance.GetCurrentLevelData();
		switch(currentLevelData.levelType)
		{
			case LevelType.MainCampaign:
				// Campaign first-win rewards apply when the level data reports one star achieved
				// and the level has first-win rewards. Otherwise the quick-loot reward stored for
				// this chapter and level is granted.
				if(currentLevelData.starsAchieved == 1 && currentLevelData.hasFirstWinRewards)
				{
					RewardManager.Instance.InitializeAndSaveRewards(currentLevelData.firstWinRewards, currentLevelData.chestRarity, false);
				}
				else
				{
					// Chapter, level and rarity come from SpawnManager's level data here rather
					// than from currentLevelData.
					RewardManager.Instance.InitializeAndSaveRewards(QuickLootRewardDataManager.Instance.GetQuickLootRewardForLevel(SpawnManager.Instance.levelData.chapterIndex, SpawnManager.Instance.levelData.levelIndex), SpawnManager.Instance.levelData.chestRarity, false);
				}

				// After granting, a new quick-loot reward is generated for the same chapter and
				// level.
				QuickLootRewardDataManager.Instance.GenerateQuickLootReward(SpawnManager.Instance.levelData.chapterIndex, SpawnManager.Instance.levelData.levelIndex);
				break;

			case LevelType.Event:
				// Event first-win rewards apply only to the newest unlocked stage, where the level
				// index equals the stored event progress; ShowVictoryMenu advances that progress
				// only after this call.
				if(currentLevelData.levelIndex == PlayerDataManager.Instance.GetEventProgress() && currentLevelData.hasFirstWinRewards)
				{
					RewardManager.Instance.InitializeAndSaveRewards(currentLevelData.firstWinRewards, currentLevelData.chestRarity, false);
				}
				else
				{
					RewardManager.Instance.InitializeAndSaveRewards(currentLevelData.rewards, SpawnManager.Instance.levelData.chestRarity, false);
				}
				break;

			default:
				RewardManager.Instance.InitializeAndSaveRewards(currentLevelData.rewards, SpawnManager.Instance.levelData.chestRarity, false);
				break;
		}
	}

	void SetQuickLootTimer()
	{
		LevelData currentLevelData = GameManager.Instance.GetCurrentLevelData();

		if(PlayerDataManager.Instance.GetPlayerStarsForLevel(currentLevelData.chapterIndex, currentLevelData.levelIndex) == 3)
		{
			QuickLootTimeDataManager.Instance.SaveQuickLootCooldown(UnbiasedTime.Instance.Now(), currentLevelData.chapterIndex, currentLevelData.levelIndex);
		}
	}

	/// <summary>
	/// Marks the end menu active on every call, but only the first call while defeated is false
	/// starts DefeatRoutine.
	/// </summary>
	public void ShowDefeat()
	{
		_endGameMenuActive = true;

		if(!defeated)
		{	
			defeated = true;
			StartCoroutine(DefeatRoutine());
		}
		
	}

	/// <summary>
	/// Waits 0.2 s of scaled time and starts slow motion. It then schedules ShowDefeatPrompt 0.06 s
	/// later through Invoke, which also counts scaled time.
	/// </summary>
	IEnumerator DefeatRoutine()
	{
		yield return new WaitForSeconds(0.2f);
		TimeDilationManager.Instance.StartSlowMotion();

		Invoke("ShowDefeatPrompt", 0.06f);
	}

	void ShowDefeatPrompt()
	{
		// Non-endless levels offer a revive; endless levels skip it and go to the results screen.
		if(SpawnManager.Instance.levelData.gamePlayType != GamePlayType.Endless)
		{
			TurnAnnouncerManager.Instance.CancelTurnAnnouncement();

			string promptMessage = PromptsDB.Instance.GetRow(PromptsDB.rowIds.Revive).GetStringDataByIndex(GameManager.language);
			// The localized text stores literal backslash-n sequences, which are turned into real
			// line breaks here.
			promptMessage = promptMessage.Replace("\\n", System.Environment.NewLine);
			// Fills the two placeholders with the current revive price and the player's crystal
			// balance. For example, a cost of 10 with reviveCount 2 gives a price of 20.
			promptMessage = string.Format(promptMessage, (GameSettings.reviveCrystalCost * reviveCount).ToString(), PlayerDataManager.Instance.GetPlayerCrystal());

			// Double-button prompt whose answer goes to RevivePromptCallback.
			GenericPromptData genericPromptData = new GenericPromptData(UIDB.Instance.GetRow(UIDB.rowIds.Defeated).GetStringDataByIndex(GameManager.language).ToUpper(),
																	promptMessage,
																	null,
																	"HexCrystal", PopUpColor.TEAL, ButtonOption.DOUBLE, RevivePromptCallback);
			GenericPromptManager.Instance.ShowGenericPromptMenu(genericPromptData);

		}
		else
		{
			//Show Endless Mode Results
			ShowEndlessResults();
		}
	}

	/// <summary>
	/// On accept, the player revives only when holding at least the current price, which is
	/// deducted before ReviveTeam runs. With too few crystals, a single-button notice appears and
	/// its dismissal leads to ShowDefeatPage. Declining goes straight to ShowDefeatPage.
	/// </summary>
	void RevivePromptCallback(bool result)
	{
		if(result)
		{
			if(PlayerDataManager.Instance.GetPlayerCrystal() >= GameSettings.reviveCrystalCost * reviveCount)
			{
				PlayerDataManager.Instance.SavePlayerCrystal(-GameSettings.reviveCrystalCost * reviveCount, false);
				ReviveTeam();
			}
			else
			{
				GenericPromptData genericPromptData = new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
																		PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCrystal).GetStringDataByIndex(GameManager.language),
																		null, "HexCrystal", PopUpColor.RED, ButtonOption.SINGLE, (bool promptResult) => { ShowDefeatPage(); });
				GenericPromptManager.Instance.ShowGenericPromptMenu(genericPromptData);
			}
		}
		else
		{
			if(!result)
			{
				ShowDefeatPage();
			}
		}
		
	}

	/// <summary>
	/// Undoes the defeat. Raising reviveCount makes the next revive cost more, clearing defeated
	/// lets a later defeat show again, and timeScale is forced back to 1. The heal effect and this
	/// object's position both use warPods[1], so at least two war pods must exist.
	/// </summary>
	public void ReviveTeam()
	{
		Debug.Log("Revive");
		SpawnManager.Instance.SkipCascadeTurn();
		reviveCount++;
		defeated = false;

		HealthMeterManager.Instance.ResetHealth();
		Time.timeScale = 1;

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnRevive, GetLevelName());
		
		BattleTeamManager.Instance.ReviveWarPods();
		CombatManager.Instance.ResetTurns();
		CombatManager.Instance.ResumeCombat(); // Set flags back to normal	


		
		TimeDilationManager.Instance.StartSlowMotion();
		AudioManager.Instance.Play("event:/Combat/Revive");
		PoolManager.Pools["Effects"].Spawn("HealEffect", BattleTeamManager.Instance.warPods[1].transform.position, Quaternion.identity);
		this.transform.position = BattleTeamManager.Instance.warPods[1].transform.position;
	}

	/// <summary>
	/// Closes any open dialog and shows the retry stamina cost and icon, using special stamina for
	/// event levels. It then freezes scaled time with timeScale 0, plays the defeat stinger and
	/// opens DefeatMenu.
	/// </summary>
	public void ShowDefeatPage()
	{
		Debug.Log("Defeated");

		// Close dialog menu (if active)
		if(DialogMenu.Instance.dialogState == DialogState.Active)
		{
			DialogMenu.Instance.CancelDialog();
		}
		staminaRequirementLabel.text = string.Format("x{0}", SpawnManager.Instance.levelData.staminaCost.ToString());

		switch(SpawnManager.Instance.levelData.levelType)
		{
			case LevelType.MainCampaign:
				staminaIcon.sprite = staminaSprite;
				break;
			case LevelType.Event:
				staminaIcon.sprite = specialStaminaSprite;
				break;
			default:
				staminaIcon.sprite = staminaSprite;
				break;
		}

		Time.timeScale = 0;


		AudioManager.Instance.StopBGM(true);
		AudioManager.Instance.Play("event:/Stingers/Defeat");
		MenuEventManager.Instance.ShowMenu("DefeatMenu");

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewDefeatPage, GetLevelName() );

		DialogTriggerManager.Instance.ResetTask();
		
		// Below GameSettings.preventReturningToMenuBeforeProgress the quit button is disabled,
		// matching RetryLevel's free retry below the same threshold.
		if(PlayerDataManager.Instance.GetPlayerProgress() < GameSettings.preventReturningToMenuBeforeProgress)
		{
			quitButton.interactable = false;
		}
		else
		{
			quitButton.interactable = true;
		}
	}

	/// <summary>
	/// Below the progress threshold the retry is free. Otherwise the level's stamina cost is paid,
	/// from special stamina for event levels and normal stamina for the rest, and nothing happens
	/// if UseStamina returns false.
	/// </summary>
	public void RetryLevel()
	{
		if(PlayerDataManager.Instance.GetPlayerProgress() < GameSettings.preventReturningToMenuBeforeProgress) // Dont require stamina on first playthrough
		{
			TransitionManager.Instance.TransitionOut("Game");
			AudioManager.Instance.Play("event:/UI/Confirm");

		}
		else
		{
			bool specialStamina = false;


			switch(SpawnManager.Instance.levelData.levelType)
			{
				case LevelType.MainCampaign:
					specialStamina = false;
					break;

				case LevelType.Event:
					specialStamina = true;
					break;
				default:
					specialStamina = false;

					break;
			}

			if(StaminaManager.Instance.UseStamina(SpawnManager.Instance.levelData.staminaCost, specialStamina))
			{
				// Reports the first three entries of the active party's party0 list.
				PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDeployForCombat, PartyDataManager.Instance.GetActivePartyData().party0[0], PartyDataManager.Instance.GetActivePartyData().party0[1], PartyDataManager.Instance.GetActivePartyData().party0[2] );

				TransitionManager.Instance.TransitionOut("Game");
				AudioManager.Instance.Play("event:/UI/Confirm");
			}
		}
	}

	/// <summary>
	/// Freezes time and opens EndlessResultsMenu with the current score, then fills the high score
	/// asynchronously from PlayFab. scoreLoader stays visible until the success, error or
	/// no-network branch hides it.
	/// </summary>
	public void ShowEndlessResults()
	{
		_endGameMenuActive = true;

		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnFinishEndlessMode, CombatManager.Instance.score.ToString());

		Debug.Log("Endless Results");
		// Close dialog menu (if active)
		if(DialogMenu.Instance.dialogState == DialogState.Active)
		{
			DialogMenu.Instance.CancelDialog();
		}

		eventStaminaRequirementLabel.text = string.Format("x{0}", SpawnManager.Instance.levelData.staminaCost.ToString());

		Time.timeScale = 0;

		AudioManager.Instance.StopBGM(true);
		AudioManager.Instance.Play("event:/Stingers/Defeat");
		MenuEventManager.Instance.ShowMenu("EndlessResultsMenu");

		DialogTriggerManager.Instance.ResetTask();


		currentScoreLabel.text = CombatManager.Instance.score.ToString();

		scoreLoader.SetActive(true);

		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			string leaderboardID = string.Empty;

			// A non-zero cheater flag selects the separate DominanceCheater statistic.
			if(GameConfig.Instance.cheater == 0)
			{
				leaderboardID = "Dominance";
			}
			else
			{
				leaderboardID = "DominanceCheater";
			}
	
			PlayFab.ClientModels.GetPlayerStatisticsRequest personalScoreRequest = new PlayFab.ClientModels.GetPlayerStatisticsRequest();
			personalScoreRequest.StatisticNames = new System.Collections.Generic.List<string> {leaderboardID};

			PlayFab.PlayFabClientAPI.GetPlayerStatistics(	
				personalScoreRequest,
				(PlayFab.ClientModels.GetPlayerStatisticsResult obj) => 
				{	
					// Only one statistic name is requested, so entry 0 is that statistic. The
					// label shows the larger of the stored value and this run's score; for
					// example, stored 900 and score 1200 shows 1200. With no entry yet, the
					// current score is shown.
					if(obj.Statistics.Count > 0)
					{
						if(obj.Statistics[0].Value > CombatManager.Instance.score)
						{
							highScoreLabel.text = obj.Statistics[0].Value.ToString();
						}
						else
						{
							highScoreLabel.text = CombatManager.Instance.score.ToString();	
						}
					}
					else
					{
						highScoreLabel.text = CombatManager.Instance.score.ToString();
					}

					scoreLoader.SetActive(false);
				},
				(PlayFab.PlayFabError obj) => 
				{
					// On error, the high-score label shows the error message text itself.
					highScoreLabel.text = obj.ErrorMessage;
					Debug.Log(obj.ErrorMessage);
					scoreLoader.SetActive(false);
				},
				null, null);
		}
		else
		{
			highScoreLabel.text = "NO NETWORK";
			scoreLoader.SetActive(false);
		}
	}

	public void LoadLeaderboard()
	{
		LeaderboardManager.Instance.StartRequestLeaderboard();
	}



	public void LoadMenu()
	{
		TransitionManager.Instance.TransitionOut("Menu");
		AudioManager.Instance.StopBGM(true);
	}

	
	/// <summary>
	/// Builds the level name used in the revive and defeat-page reports. Campaign: level name, wave
	/// and a letter from starsAchieved (0 gives E, 1 gives N, otherwise H), so name X, wave 2 and
	/// one star give X-Wave2N. Event: the first three characters of the event name plus the level
	/// index, so Test Event at index 4, wave 1 gives Tes4-Wave1; the event name must be at least
	/// three characters long. Other types log and return an empty string.
	/// </summary>
	string GetLevelName()
	{
		switch(SpawnManager.Instance.levelData.levelType)
		{
			case LevelType.MainCampaign:
				string addLetter = string.Empty;

				int campaignStars = SpawnManager.Instance.levelData.starsAchieved;

				if(campaignStars == 0) // won at easy
				{
					addLetter = "E";
				}
				else if (campaignStars == 1) // won at normal
				{
					addLetter = "N";
				}
				else // won at hard
				{
					addLetter = "H";
				}

				return string.Format("{0}-Wave{1}{2}", SpawnManager.Instance.levelData.name, SpawnManager.Instance.GetCurrentWave(), addLetter );
			
			
			case LevelType.Event:
				string eventPrefix = string.Concat(SpecialEventManager.Instance.eventData.eventName[0], SpecialEventManager.Instance.eventData.eventName[1], SpecialEventManager.Instance.eventData.eventName[2]);

				return string.Format("{0}-Wave{1}", eventPrefix + SpawnManager.Instance.levelData.levelIndex.ToString(), SpawnManager.Instance.GetCurrentWave());

			default:
				Debug.Log("<color=yellow>LevelType Report not handled</color>");
				return string.Empty;
		}
	}
}
