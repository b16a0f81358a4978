using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Google2u;
using UnityEngine.UI;

[RequireComponent(typeof(MenuButton))]
public class MissionEntry : MonoBehaviour, IComparable<MissionEntry> 
{	
	// number of seconds, disable coroutine when not visible
	WaitForSeconds delay = new WaitForSeconds(1f); 
	
	// in seconds
	double timeRemaining = 100;


	
	MissionState missionState;
	MissionData data;

	// refs
	PartyData partyData;

	// display assigned
	[HideInInspector]
	public List<string> heroEntityNames;

	// results window
	[HideInInspector]
	public float missionSuccessRate;

	// Display References
	[Header("Display References")]
	public Text nameLabel;
	public Text	descriptionLabel;
	
	// rewards
	LootData reward;
	public Image rewardIcon;
	public Text rewardQuantityLabel;
	
	public GameObject[] skillIcons;
	public Image[]	heroIcons;
	public GameObject heroGroup;
	
	// level requirement
	public GameObject levelRequirementNotice;
	public Text levelRequirementLabel;

	public Text durationLabel;
	public GameObject shine;

	// panel colors
	public Image[] panels;
	public Material grayscaleMat;

    // buttons
    [Header("Buttons")]
	public GameObject setupButton;
	public GameObject speedUpButton;
	public GameObject resultButton;

	// button events
	public MenuButton menuButton;
	// speed up cost
	int speedUpCost;

	// unity operations

	void OnDisable()
	{
		// stop countdowns on entries out of view
		StopAllCoroutines();
	}

	public void RenderEntry(MissionData _data)
	{
		// start from a clean slate
		StopAllCoroutines();
		gameObject.SetActive(true);

		// copy over data reference
		data = _data;

		// get party data
		partyData = PartyDataManager.Instance.GetActivePartyData();

		// set labels from databases
		nameLabel.text = MissionDB.Instance.GetRow(data.missionName).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));
		descriptionLabel.text = MissionDescriptionDB.Instance.GetRow(data.missionDescription).GetStringDataByIndex(PlayerPrefs.GetInt("Language"));

		// find skill emphasis
		int lowest = data.lowestSkillIndex;

		// activate skill requirement

		for(int i = 0; i < skillIcons.Length; i++)
		{
			if(i == lowest)
			{
				skillIcons[i].SetActive(true);
			}
			else
			{
				skillIcons[i].SetActive(false);
			}
		}

		// find reward
		reward = data.lootReward;
		
		// has quantity and material
		if(reward.lootType != Loot.None)
		{
			rewardIcon.sprite = LootDataUtility.Instance.GetIcon(reward.lootType);
			rewardQuantityLabel.text = string.Format("X{0}", data.lootReward.quantity);
		}
		// cash rewards
		else
		{
			rewardIcon.sprite = LootDataUtility.Instance.GetCoinIcon();
			rewardQuantityLabel.text = string.Format("X{0}", data.goldReward);
		}

		// set states for the current entry
		missionState = MissionState.INACTIVE;

		// check each id in active mission data list, if match, then set state to active
		for(int i = 0; i < partyData.activeMissionsList.Count; i++)
		{
			if(partyData.activeMissionsList[i].id == data.id)
			{
				// change state ot active
				missionState = MissionState.ACTIVE;

				missionSuccessRate = partyData.activeMissionsList[i].successRate;
			}
		}

		// determine heroes, if state is active
		if(missionState == MissionState.ACTIVE)
		{
			int index = 0;
			heroEntityNames = new List<string>();
			// check each hero in active heroes list data
			for(int i = 0; i < partyData.heroesInMissionsList.Count; i++)
			{
				// hero icons
				if(index < 3)
				{
					if(partyData.heroesInMissionsList[i].id == data.id)
					{
						heroEntityNames.Add(partyData.heroesInMissionsList[i].name);
						heroIcons[index].sprite = CharacterDataUtility.Instance.GetCard(partyData.heroesInMissionsList[i].name);
						index++;
					}
				}
			}
		}

		// determine states actions
		SetActionButtons();

		// begin countdown
		if(missionState == MissionState.INACTIVE || missionState == MissionState.LOCKED)
		{
            durationLabel.text = TimeTools.ConvertSecondsToStringFormat(data.time, "{0}:{1}:{2}", "00");
		}
		else
		{
			StartCoroutine("CountdownMissionRoutine");
		}
	}

	// bring things up to date
	public void RefreshEntry()
	{
		RenderEntry(data);
	}

	void SetActionButtons()
	{
		setupButton.SetActive(false);
		speedUpButton.SetActive(false);
		resultButton.SetActive(false);
		heroGroup.SetActive(false);
		levelRequirementNotice.SetActive(false);

		 int playerLevel = PlayerDataManager.Instance.GetPlayerLevel();
		if(playerLevel >= data.levelRequired)
		{
			SetPanelColor(true);
		

			switch(missionState)
			{
				case MissionState.INACTIVE:
					setupButton.SetActive(true);
					break;
				
				case MissionState.ACTIVE:
					speedUpButton.SetActive(true);
					heroGroup.SetActive(true);

					break;
				case MissionState.COMPLETE:
					resultButton.SetActive(true);
					heroGroup.SetActive(true);
					break;
				case MissionState.LOCKED:
					setupButton.SetActive(false);
					break;
				default:
					setupButton.SetActive(true);
					break;
			}
		}
		else
		{
			missionState = MissionState.LOCKED;
			SetPanelColor(false);
			levelRequirementNotice.SetActive(true);

			// reformat label
			levelRequirementLabel.text = string.Format(UIDB.Instance.GetRow(UIDB.rowIds.LevelRequired).GetStringDataByIndex(GameManager.language), data.levelRequired);

		}
	}

	IEnumerator CountdownMissionRoutine()
	{
		// find start time of this mission from the ActiveMissionsList in Player Data
		DateTime missionStartTime = TimeTools.ConvertStringToDateTime(partyData.GetMissionStartTime(data.id));
		timeRemaining = 100;

		while(true)
		{
			// compare the start time with the server's time.
			timeRemaining = TimeTools.GetTimeRemaining(data.time, missionStartTime, UnbiasedTime.Instance.Now());


			// cash out if active
			if(timeRemaining > 0)
			{
				// H:M:S  60:20:5 150H
				durationLabel.text = TimeTools.ConvertSecondsToStringFormat(timeRemaining, "{0}:{1}:{2}", "00");
			}
			else
			{
				// change durationLabel text to "Completed"
				durationLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Completed).GetStringDataByIndex(GameManager.language);

				// set state to complete
				missionState = MissionState.COMPLETE;

				// call setactionbuttons
				SetActionButtons();

				// stop coroutines
				StopAllCoroutines();
			}
			
			yield return delay;
		}
	}

	// MENU OPTIONS

	public void ShowMissionDetails()
	{
		Debug.Log("ShowMissionDetails()");
		// call manager to set index and rendering data for mission details manager
		MissionDetailsManager.Instance.RenderMissionDetails(this, data, nameLabel.text);

		// turn on mission details screen
		menuButton.ShowMenu("MissionDetailsMenu");
	}

	// speed up encounter
	public void SpeedUpMission()
	{
		
		// remaining time in started five-minute blocks * cost of one block
		speedUpCost = Mathf.CeilToInt((float)(timeRemaining / 300.0)) * GameSettings.missionFiveMinuteSpeedUpCost;
        

		Debug.Log("SpeedUpMission()");
		Debug.Log("Call generic prompt");
		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
			UIDB.Instance.GetRow(UIDB.rowIds.Mission).GetStringDataByIndex(GameManager.language), 
			PromptsDB.Instance.GetRow(PromptsDB.rowIds.SpeedUpMissionDescription).GetStringDataByIndex(GameManager.language),speedUpCost.ToString(), "HexCrystal",
			PopUpColor.PURPLE, ButtonOption.DOUBLE, SpeedUpCallback));
	}

	void SpeedUpCallback(bool result)
	{
		if(result)
		{
			// check if player has cash
			if(PlayerDataManager.Instance.GetPlayerCrystal() >= speedUpCost)
			{
				// deduct amount
				PlayerDataManager.Instance.SavePlayerCrystal(-speedUpCost);

				// end mission by speeding up
				GetMissionResults();
			}
			else
			{
				GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
					PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
					PromptsDB.Instance.GetRow(PromptsDB.rowIds.InsufficientCrystalDescription).GetStringDataByIndex(GameManager.language),
					string.Empty, string.Empty, PopUpColor.RED, ButtonOption.SINGLE, null));
			}
			
		}
		else
		{
			Debug.Log("Cancelled");
		}
	}

	// show reward results
	public void GetMissionResults()
	{
		// render reward screen with results
		Debug.Log("GetMissionResults()");

		// show mission results menu
		menuButton.ShowMenu("MissionResultsMenu");
		MissionResultsManager.Instance.ShowResults(this, data);
	}

	// param true color, false dim
	void SetPanelColor(bool colored)
	{
		if(colored)
		{
			for(int i = 0; i < panels.Length; i++)
			{
				panels[i].material = null;
			}
		}
		else
		{
			for(int i = 0; i < panels.Length; i++)
			{
				panels[i].material = grayscaleMat;
			}
		}
		
	}


	// ICOMPARABLE 

	// for sorting through a list to check which mission appears first
	public int CompareTo(MissionEntry other)
	{
		// if there are no other, this mission is bigger
		if(other == null)
		{
			return -1;
		}

		// check if this mission is smaller than the other

		switch(missionState)
		{
			case MissionState.LOCKED:
				if(other.missionState != MissionState.LOCKED)
				{
					return 1;
				}
				else
				{
					// locked ones are sorted by level required ascending
					if(other.data.levelRequired > data.levelRequired)
					{
						return -1;
					}
					else if(other.data.levelRequired < data.levelRequired)
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
			
			case MissionState.INACTIVE:

				// if other is bigger, other, lock, else
				if(other.missionState == MissionState.LOCKED)
				{
					return -1;
				}
				else if(other.missionState == MissionState.ACTIVE)
				{
					return 1;
				}
				else if(other.missionState == MissionState.INACTIVE)
				{
					// inactive ones are sorted by unlock id 
					if(other.data.id > data.id)
					{
						return -1;
					}
					else if(other.data.id < data.id)
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
				else
				{
					// if other is complete... and ongoing, other missions are smaller
					return 1;
				}

			case MissionState.ACTIVE:
				// check other save state and time elapsed
				if(other.missionState == MissionState.COMPLETE)
				{
					// if other is complete, this is bigger
					return 1;
				}
				else if(other.missionState == MissionState.ACTIVE)
				{
					// other is ongoing
					return 0;
				}
				else
				{
					// if other is inactive, this is smaller
					return -1;
				}

			case MissionState.COMPLETE:

				// completed missions are equal to each other
				if(other.missionState == MissionState.COMPLETE)
				{
					return 0;
				}
				else
				{
					return -1;
				}

			default:
				return 0;
		}
	}
}
