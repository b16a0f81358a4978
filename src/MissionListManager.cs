using UnityEngine;
using Google2u;
using System.Collections.Generic;
using System;

public class MissionListManager : MonoBehaviour 
{	
	[Header("Mission Data")]
	public Transform contentRoot;
	public GameObject entryTemplate;

	// sibling sort
	public Transform missionBar;
	public Transform missionHost;
	public Transform dragArea;

	// initialized
	bool isInitialized;

	// mission master source
	List<MissionEntry> entries = new List<MissionEntry>();

    // singleton setup
	static MissionListManager _instance;

	public static MissionListManager Instance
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

	void OnEnable()
	{
		PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
		if(!isInitialized)
		{
			isInitialized = true;
			PopulateMissionList();
		}
		else
		{
			// come back from other menus
			RefreshAll();
		}
		
		SortList();
	}

	void OnDisable()
	{
		PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
	}
	void OnDestroy()
	{
		PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
	}

	// changes made to this level require a refresh
	void HandlePlayerAction(PlayerAction action, params string[] param)
	{
		if(action == PlayerAction.OnClaimRewards)
		{
			RefreshAll();
		}
	}

	// keep entry list
	void PopulateMissionList()
	{
		// clear exisiting content
		ClearList();
		RenderMissionList();
	}
	void ClearList()
	{
		for(int i = 0; i < entries.Count; i++)
		{
			if(entries[i])
			{
				Destroy(entries[i].gameObject);
			}
		}
		entries = new List<MissionEntry>();
	}

	// sort list by mission state
	void SortList()
	{
		print("Sorting mission");
		entries.Sort();
		for(int i = 0; i < entries.Count; i++)
		{
			entries[i].transform.SetAsLastSibling();
		}

		missionBar.SetAsFirstSibling();
		missionHost.SetAsFirstSibling();
		dragArea.SetAsFirstSibling();
	}

	// main actions
	void RenderMissionList()
	{
		
		// iterate through each data, create an entry, set up all mission entries
		for(int i = 0; i < MissionManager.Instance.missionDataList.list.Count; i++)
		{
			GameObject entryObject = Instantiate(entryTemplate, contentRoot);
			
			// call render on each entry
			MissionEntry _entry = entryObject.GetComponent<MissionEntry>();
			_entry.RenderEntry(MissionManager.Instance.missionDataList.list[i]);

			// naming and parenting
			entryObject.name = string.Format("MissionEntry{0}", i);
			entries.Add(_entry);

			entryObject.SetActive(true);

		}
	}

	// refresh on each
	void RefreshAll()
	{
		for(int i = 0; i < entries.Count; i++)
		{
			RefreshEntryInList(entries[i]);
		}
	}

	// update one entry
	public void RefreshEntryInList(MissionEntry entryReference)
	{
		// find entry reference in master list
		int index = entries.IndexOf(entryReference);

		// call refresh on entry in index
		entries[index].RefreshEntry();
	}
}
