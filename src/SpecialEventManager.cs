/*
 * Decides whether a special event is running and loads its content from PlayFab title data. After
 * login or when the menu scene loads, CheckEventState checks eligibility. It then reads the
 * SpecialEventData key and sets state to Outdated, PostGame, Active or Inactive. A new event name
 * resets the player's saved event progress. GetAllEventContent must run after that, since it
 * relies on the stored event's levelCount. It fetches each level, the endless level, the item list
 * and the dialogs, then reports success or failure through its callback.
 */
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab;
using System;
using System.Collections.Generic;
using System.Globalization;

public class SpecialEventManager : MonoBehaviour
{
	[SerializeField]
    private SpecialEventData _eventData;
    public SpecialEventData eventData
    {
    	get
    	{
    		// In the editor with fake data on, every read builds a new SpecialEventData instead of
    		// returning the stored one.
    		if(Application.isEditor && GameEditorSettings.useFakeEventData)
    		{
    			return new SpecialEventData(true);
    		}

    		return _eventData;
    	}
    }
    
    [SerializeField]
    private List<LevelData> _eventLevelDatas = new List<LevelData>();
	public List<LevelData> eventLevelDatas
	{
		get
		{
			return _eventLevelDatas;
		}
	}

    private LevelData _endlessLevelData;
    public LevelData endlessLevelData
    {
    	get
    	{
    		return _endlessLevelData;
    	}
    }

    [SerializeField]
	private List<string> _eventDialogDatas = new List<string>();
    public List<string> eventDialogDatas
	{
		get
		{
			return _eventDialogDatas;
		}
	}

	[SerializeField]
	private PurchasableDataContainer _eventItemsList;
    public PurchasableDataContainer eventItemsList
	{
		get
		{
			return _eventItemsList;
		}
	}
	
	[SerializeField]
    private SpecialEventStatus _state = SpecialEventStatus.Inactive;
	public SpecialEventStatus state
	{
		get
		{
			return _state;
		}
	}

	private static SpecialEventManager _instance;
	public static SpecialEventManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		
		// destroy this gameobject if this instance is not set
		if (_instance != this)
		{
			Destroy(this.gameObject);
		}
	}

	private void OnEnable()
	{
		PlayFabManager.OnPlayerLoggedIn += CheckEventState;
		PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
	}

	private void OnDisable()
	{
		PlayFabManager.OnPlayerLoggedIn -= CheckEventState;
		PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
	}
	private void HandlePlayerAction(PlayerAction action, string[] param)
	{
		if (action == PlayerAction.OnLoadedMenuScene)
		{
			CheckEventState();
		}

	}

	/// <summary>
	/// Besides returning false, an ineligible player also gets the event disabled and
	/// OnLoadedMainHubWithoutEvents reported.
	/// </summary>
	private bool isPlayerEligible()
	{
		// Requires network reachability and a PlayFab login first, then progress at least
		// GameSettings.allowEventAtProgress.
		if(Application.internetReachability != NetworkReachability.NotReachable && PlayFabManager.loggedIn)
		{
			if(PlayerDataManager.Instance.GetPlayerProgress() >= GameSettings.allowEventAtProgress)
			{
				return true;
			}
			else
			{
				Debug.Log("Player Progress not eligible for event");
				if(SpecialEventAccessManager.Instance)
				{
					SpecialEventAccessManager.Instance.DisableEvent();
					PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedMainHubWithoutEvents);
				}
				return false;
			}
		}
        else
        {
			Debug.Log("Player Not connected or logged in");
			if(SpecialEventAccessManager.Instance)
			{
				SpecialEventAccessManager.Instance.DisableEvent();
				PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedMainHubWithoutEvents);
			}
			return false;
		}
	}
	
	public void CheckEventState()
	{
		if(isPlayerEligible())
		{
			GetTitleDataRequest request = new GetTitleDataRequest
			{
				Keys = new List<string>() {"SpecialEventData"}
			};
			PlayFabClientAPI.GetTitleData(request,
			result => {
				string eventDataJson;
				// TryGetValue leaves eventDataJson null when the key is absent, which leads to the
				// Inactive branch below.
				result.Data.TryGetValue("SpecialEventData", out eventDataJson);
				Debug.Log("Checking EventKey Validity: " + eventDataJson);
				if(eventDataJson != null)
				{
					_eventData = JsonUtility.FromJson<SpecialEventData>(eventDataJson);

					bool isOfflineEventForced = false;
					// The forced test mode renames the event and takes the active branch even when
					// the server data says the event is inactive.
					if(GameSettings.forceEventOn)
					{
						isOfflineEventForced = GameSettings.forceEventOn;
						_eventData.eventName = GameSettings.testEventName;
					}

					if(_eventData.eventActive || isOfflineEventForced)
					{
						// A changed event name means a new event: progress goes to 0, purchased
						// items are cleared and stamina is refilled.
						if(PlayerDataManager.Instance.GetLastEventName() != _eventData.eventName)
						{
							PlayerDataManager.Instance.SaveEventProgress(0, Operation.Overwrite);
							PlayerDataManager.Instance.SaveLastEventName(_eventData.eventName);
							PlayerDataManager.Instance.ResetEventItemsPurchased();
							// Read through the eventData property, so in the editor with fake data
							// on, the stamina cap comes from the fake instance.
							PlayerDataManager.Instance.SaveSpecialStamina(eventData.maxSpecialStamina, Operation.Overwrite);
						}

						// Outdated is checked before PostGame, so an old app reports Outdated even
						// after the event ended. All three results still enable event access.
						if(isAppOutDated(_eventData.minAppVersion))
						{
							_state = SpecialEventStatus.Outdated;
						}
						else if(hasEventEnded(_eventData.endDate))
						{
							_state = SpecialEventStatus.PostGame;
						}
						else
						{
							_state = SpecialEventStatus.Active;
						}

						if(SpecialEventAccessManager.Instance)
						{
							SpecialEventAccessManager.Instance.EnableEvent();
						}
					}
					else
					{					
						_state = SpecialEventStatus.Inactive;
						if(SpecialEventAccessManager.Instance)
						{
							SpecialEventAccessManager.Instance.DisableEvent();
							PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedMainHubWithoutEvents);
						}
					}
				}
				else
				{
					_state = SpecialEventStatus.Inactive;
					if(SpecialEventAccessManager.Instance)
					{
						SpecialEventAccessManager.Instance.DisableEvent();
						PlayerActionTracker.Instance.ReportAction(PlayerAction.OnLoadedMainHubWithoutEvents);
					}
				}
			},
			error => 
			{
				// On a request error only the message is logged; state and access keep their
				// previous values.
				Debug.Log(error.ErrorMessage);
			});
		}
	}
	
	/// <summary>
	/// Compares versions numerically, part by part, with major first. Example: 1.4.10 against a
	/// minimum of 1.5.0 has equal majors and minor 4 &lt; 5, so it returns true. 1.10.0 counts as
	/// newer than 1.9.0. Both strings must have the form major.minor.build with integer parts.
	/// </summary>
	private bool isAppOutDated(string minAppVersion)
	{
	    string currAppVersion = Application.version;

	    string currAppMajor = currAppVersion.Substring(0, currAppVersion.IndexOf("."));
	    currAppVersion = currAppVersion.Substring(currAppVersion.IndexOf(".") + 1);
	    string currAppMinor = currAppVersion.Substring(0, currAppVersion.IndexOf("."));
	    currAppVersion = currAppVersion.Substring(currAppVersion.IndexOf(".") + 1);
	    string currAppBuild = currAppVersion;

	    string targetVersion = minAppVersion;
	    string targetAppMajor = targetVersion.Substring(0, targetVersion.IndexOf("."));
	    targetVersion = targetVersion.Substring(targetVersion.IndexOf(".") + 1);
	    string targetAppMinor = targetVersion.Substring(0, targetVersion.IndexOf("."));
	    targetVersion = targetVersion.Substring(targetVersion.IndexOf(".") + 1);
	    string targetAppBuild = targetVersion;

	    int currMajor = Int32.Parse(currAppMajor);
	    int targetMajor = Int32.Parse(targetAppMajor);
	    if(currMajor != targetMajor)
	    {
	      return currMajor < targetMajor;
	    }
	    int currMinor = Int32.Parse(currAppMinor);
	    int targetMinor = Int32.Parse(targetAppMinor);
	    if(currMinor != targetMinor)
	    {
	      return currMinor < targetMinor;
	    }
	    return Int32.Parse(currAppBuild) < Int32.Parse(targetAppBuild);
	}

	private bool hasEventEnded(string endDateString)
	{
		// The end date is parsed with the invariant culture and converted to local time, then
		// compared with UnbiasedTime's clock.
		DateTime eventDate = DateTime.Parse(endDateString, CultureInfo.InvariantCulture);
		eventDate = eventDate.ToLocalTime();

		TimeSpan endTime = eventDate - UnbiasedTime.Instance.Now();
		// Zero seconds left already counts as ended.
		if(endTime.TotalSeconds <= 0)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	public void GetAllEventContent(Action<bool> OnRetrievedContent)
	{
		// Key order example for levelCount 2: EventLevel0, EventLevel1, EndlessLevel,
		// EventItemsList, EventDialog0, EventDialog1. The callback reads each key with the
		// indexer, so each key must exist in the result.
		List<string> contentList = new List<string>();

		for (int i = 0; i < _eventData.levelCount; i++)
		{
			contentList.Add(string.Format("EventLevel{0}", i));
		}
		contentList.Add("EndlessLevel");
		contentList.Add("EventItemsList");
		for (int i = 0; i < _eventData.levelCount; i++)
		{
			contentList.Add(string.Format("EventDialog{0}", i));
		}

        PlayFabClientAPI.GetTitleData(
            new GetTitleDataRequest
        	{
                Keys = contentList
            },
            result => 
            {
            	Debug.Log("Retrieving level data");
            	// Lists are cleared before refilling, so repeated calls replace the content rather
            	// than appending.
            	_eventLevelDatas.Clear();
            	for (int i = 0; i < _eventData.levelCount; i++)
            	{
            		string levelKey = string.Format("EventLevel{0}", i);
					Debug.Log("Getting " + levelKey);            		
					// LevelData is a ScriptableObject, which JsonUtility cannot create through
					// FromJson. An instance is created first and then filled with
					// FromJsonOverwrite.
					LevelData newLevelData = ScriptableObject.CreateInstance<LevelData>();
            		JsonUtility.FromJsonOverwrite(result.Data[levelKey], newLevelData);
            		_eventLevelDatas.Add(newLevelData);
            		
            	}

            	Debug.Log("Retrieving Endless level data");
				_endlessLevelData = ScriptableObject.CreateInstance<LevelData>();
            	JsonUtility.FromJsonOverwrite(result.Data["EndlessLevel"], _endlessLevelData);
            	Debug.Log("Retrieved all level data. Now retrieving item data.");
        		_eventItemsList = JsonUtility.FromJson<PurchasableDataContainer>(result.Data["EventItemsList"]);
            	Debug.Log("Retrieved all item data."); 

            	_eventDialogDatas.Clear();
            	for (int i = 0; i < _eventData.levelCount; i++)
            	{
            		string dialogKey = string.Format("EventDialog{0}", i);
					Debug.Log("Getting " + dialogKey);
            		_eventDialogDatas.Add(result.Data[dialogKey]);
            	}
            	
            	if(SpecialEventAccessManager.Instance)
            	{
					SpecialEventAccessManager.Instance.EnableEvent();
				}	
				Debug.Log("<color=green>Retrieved all data from server. Event Enabled.</color>");	
				// Invoked only after every key is parsed; the error path passes false instead.
				OnRetrievedContent.Invoke(true);
            },
            error => 
            {
            	Debug.LogWarning(error.ErrorMessage);
            	OnRetrievedContent.Invoke(false);
            }
        );
	}
}
