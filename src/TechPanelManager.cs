/*
 * Builds one tier row per tier in the life tech data, after a 0.2-second delay on Start, and
 * refreshes every row when loot or gold changes while enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TechPanelManager : MonoBehaviour
{
	// REFERENCES
	public Transform contentRoot;

	public RectTransform contentRect;

	public GameObject techTierPrefab;

	// CACHE
	private static TechPanelManager _instance;

	public static TechPanelManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private List<TechTierRenderer> techTiers = new List<TechTierRenderer>();

	// UNITY BUILT-IN
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		else if (_instance == this)
		{
			Destroy(gameObject);
		}
	}

	private void OnEnable()
	{
		PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
	}

	private void OnDisable()
	{
		PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
	}

	private void Start()
	{
		Invoke("InitializeTechPanelManager", 0.2f);
	}

	// METHODS
	private void InitializeTechPanelManager()
	{
		// The tier count comes from lifeTechData alone, and each row renders all tech types at
		// that index.
		for (int i = 0 ; i < TechDataManager.Instance.lifeTechData.tiers.Count ; i++)
		{
			GameObject _techTier = Instantiate(techTierPrefab, contentRoot);

			techTiers.Add(_techTier.GetComponent<TechTierRenderer>());
			techTiers[i].InitializeTechTier(i);
		}

		LayoutRebuilder.ForceRebuildLayoutImmediate(contentRect);
	}

	public void RefreshTechPanelManager()
	{
		// This only re-initializes rows that already exist; before the delayed build runs, the
		// list is empty and this does nothing.
		for (int i = 0 ; i < techTiers.Count ; i++)
		{
			techTiers[i].InitializeTechTier(i);
		}
	}

	// PLAYER ACTIONS
	public void HandlePlayerAction(PlayerAction action, params string[] param)
	{
		switch (action)
		{
			case PlayerAction.OnUpdateLoot:
			{
				RefreshTechPanelManager();
				break;
			}
		
			case PlayerAction.OnUpdateGold:
			{
				RefreshTechPanelManager();
				break;
			}
		}
	}
}
