using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionDetailsManager : MonoBehaviour 
{	
	// mission data (displayed)
	MissionData missionData;
	MissionEntry missionEntry;

	// Display References
	[Header("Display References")]
	public Text missionTitleLabel;
	
	public Text	successRateLabel;
	public GameObject[] skillIcons;
	public Text[] skillLabels;
    public Transform heroRoot;

	public Button deployButton;

	// mission calculation
	float successRate;
	int combatSkillTotal, intelSkillTotal, supportSkillTotal, medicSkillTotal;

	// heroes
	[HideInInspector]
	public List<HeroCard> selectedHeroes = new List<HeroCard>();

	// singleton setup
	static MissionDetailsManager _instance;
	public MissionData activeMissionData{
		get{
			return missionData;
		}
	}

	public static MissionDetailsManager Instance
	{
		get
		{
			return _instance;
		}
	}

	

	void Awake() 
	{
		if (_instance == null)
		{
			_instance = this;
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}

	// render mission details
	public void RenderMissionDetails(MissionEntry entry, MissionData data, string _missionTitle)
	{
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMissionDetailsMenu);
		missionData = data;
		missionEntry = entry;

		// labels
		missionTitleLabel.text = _missionTitle;
		

		// skill emphasis

		int lowest = data.lowestSkillIndex;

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

		RefreshMissionSkills();
		RefreshSuccessRate();
		
		SortMode order = SortMode.COMBAT;
		switch(lowest)
		{
			case 0:
				order = SortMode.COMBAT;
				break;
			case 1:
				order = SortMode.INTEL;
				break;
			case 2:
				order = SortMode.SUPPORT;
				break;
			case 3:
				order = SortMode.MEDIC;
				break;
			default:
				order = SortMode.COMBAT;
				break;
		}

		print(string.Format("Sorting by {0}", order));
        StartCoroutine(HeroPanelManager.Instance.ReparentMenuRoutine(heroRoot, order, InteractMode.ASSIGN_MISSION, false, true, true, false, HeroPanelMode.NORMAL));
		deployButton.interactable = false;
	}

	// recalculate mission skills
	void RefreshMissionSkills()
	{
		// reset variables
		combatSkillTotal = 0;
		intelSkillTotal = 0;
		supportSkillTotal = 0;
		medicSkillTotal = 0;

		// sum each heroe's stats
		for(int i = 0; i < selectedHeroes.Count; i++)
		{
			combatSkillTotal += selectedHeroes[i].characterData.combat;
			intelSkillTotal += selectedHeroes[i].characterData.intel;
			supportSkillTotal += selectedHeroes[i].characterData.support;
			medicSkillTotal += selectedHeroes[i].characterData.medic;
		}

		skillLabels[0].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(combatSkillTotal); // combat
		skillLabels[1].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(intelSkillTotal); // intel
		skillLabels[2].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(supportSkillTotal); // support
		skillLabels[3].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(medicSkillTotal); // medic
	}

	// recalculate mission results
	void RefreshSuccessRate()
	{
		// add up 
		successRate = missionData.baseSuccessRate;
		successRate += (float)combatSkillTotal / (float)missionData.combatLevel;
		successRate += (float)intelSkillTotal / (float)missionData.intelLevel;
		successRate += (float)supportSkillTotal / (float)missionData.supportLevel;
		successRate += (float)medicSkillTotal / (float)missionData.medicLevel;
		
		// clamp to 99
		successRate = Mathf.Clamp(successRate, 0f, 99f);

		// to string
		successRateLabel.text = string.Format("{0:00}", successRate);

	}

	// clears selected heroes and resets the hero panel parent
	public void ResetHeroMenu()
	{
		ResetSelectedHeroes();
		HeroPanelManager.Instance.ResetParent();
	}

	// deselects all selected heroes
    void ResetSelectedHeroes()
    {
        for(int i = 0; i < selectedHeroes.Count; i++)
		{
			selectedHeroes[i].selectedIcon.SetActive(false);
		}

		selectedHeroes = new List<HeroCard>();
    }

	// take in a heroe card reference
	public void AssignHero(HeroCard _heroCard)
	{
		// action for clicked herocard
		if(_heroCard.heroStatus == HeroStatus.FREE && CharacterDataManager.Instance.IsUnlocked(_heroCard.characterData.name))
		{
			
			// if selected, deselect, if not selected and mission less than 3, select
			if(_heroCard.selectedIcon.activeSelf)
			{
				// remove from party
				if(selectedHeroes.Contains(_heroCard))
				{
					// flip selected off
					_heroCard.selectedIcon.SetActive(false);
					
					// remove from list
					selectedHeroes.Remove(_heroCard);

					// recalculate mission skills
					RefreshMissionSkills();

					// recalculate success rate
					RefreshSuccessRate();

					AudioManager.Instance.Play("event:/UI/Back", 0f);
				}
			}
			else
			{
				// assign if less than three
				if(selectedHeroes.Count < 3)
				{
					// flip selected on
					_heroCard.selectedIcon.SetActive(true);

					// add to list
					selectedHeroes.Add(_heroCard);

					// recalculate mission skills
					RefreshMissionSkills();

					// recalculate success rate
					RefreshSuccessRate();

					AudioManager.Instance.Play("event:/UI/AssignCard", 0f);

				}
			}
		}
		else
		{
			Debug.Log("Not Selectable. Play boop Sound");
		}
		
		
		// check if deployable
		CheckDeployable();
	}
	
	// activate deploy button if party is ready
	void CheckDeployable()
	{
		if(selectedHeroes.Count == 3)
		{
			deployButton.interactable = true;
			
			// analytics
			PlayerActionTracker.Instance.ReportAction(PlayerAction.OnFullMissionTeamSelect);
		}
		else
		{
			deployButton.interactable = false;
		}
	}

	// when you tap deploy team
	public void Deploy()
	{
		// get current party
		PartyData partyData = PartyDataManager.Instance.GetActivePartyData();

		// add heroes in team and mission to current party and save
		for(int i = 0; i < selectedHeroes.Count; i++)
		{
			partyData.heroesInMissionsList.Add(new ActiveMissionHeroData(selectedHeroes[i].characterData.name, missionData.id));
		}

		// add clock-in time of mission
		partyData.activeMissionsList.Add(new ActiveMissionData(TimeTools.ConvertDateTimeToString(UnbiasedTime.Instance.Now()), missionData.id, successRate));
		

		// save party
		PartyDataManager.Instance.SaveNewParty(partyData);

		// show confirmation
		string team = string.Format(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.DeployedMission).GetStringDataByIndex(GameManager.language),
			selectedHeroes[0].characterData.displayName, selectedHeroes[1].characterData.displayName, selectedHeroes[2].characterData.displayName);

		// analytics
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDeployForMission, 
			new string[]{selectedHeroes[0].characterData.name, selectedHeroes[1].characterData.name, selectedHeroes[2].characterData.name});

		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
			Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.MissionControl).GetStringDataByIndex(GameManager.language), 
			team, null, null,
			PopUpColor.TEAL, ButtonOption.SINGLE, null));

		// reset things in display
		ResetSelectedHeroes();
		deployButton.interactable = false;
		HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);

		// reset mission entry in mission list
		MissionListManager.Instance.RefreshEntryInList(missionEntry);

		// sfx
		AudioManager.Instance.Play("event:/Stingers/MissionDeployed", 2f);

		Debug.Log("Deploy Mission");
	}



}
