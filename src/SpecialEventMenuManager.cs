/*
 * Builds and runs the special event menu from SpecialEventManager's data. InitializeMenu rebuilds
 * the episode nodes, fills the title and loot labels and starts a per-second countdown to the
 * event's end date. It then swaps the main menu for the event menu. A PlayerActionTracker
 * subscription refreshes the loot count when the menu is viewed. An interstitial is preloaded at
 * Start and shown on opening while event progress is 0.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Google2u;

public class SpecialEventMenuManager : MonoBehaviour
{
	[SerializeField]
	private GameObject nodeTemplate;
  	[SerializeField]
	private Image lootIcon;
  	[SerializeField]
	private Text lootCountLabel;
  	[SerializeField]
	private Text titleLabel;
  	[SerializeField]
	private Text timerLabel;
  	[SerializeField]
	private Transform contentRoot;
	[SerializeField]
	private MenuButton menuButton;

	private static SpecialEventMenuManager _instance;
  	
	private List<GameObject> nodesList = new List<GameObject>();
	private DateTime nextReset = new DateTime();
    private string localizedCountdownText = string.Empty;
  	/// <summary>
  	/// Cached and reused for each tick of the countdown.
  	/// </summary>
  	private WaitForSeconds delay = new WaitForSeconds(1f);
	
	public static SpecialEventMenuManager Instance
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

	private void Start() 
	{			
        if(PlayerDataManager.Instance && KTPlayManager.Instance && PlayerDataManager.Instance.GetEventProgress() == 0)
        {
            KTPlayManager.Instance.PreloadInterstitial("200");
        }
	}

	private void OnEnable()
	{
		PlayerActionTracker.OnPlayerAction += Refresh;
	}

	private void OnDisable()
	{
		PlayerActionTracker.OnPlayerAction -= Refresh;
	}

	public void InitializeMenu()
	{
		// Reported first, so Refresh also runs through this component's own subscription.
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewSpecialEventMenu);
		// Nodes from a previous opening are destroyed, so reopening the menu does not duplicate
		// episodes.
		if(nodesList.Count > 0)
		{
			for (int i = 0; i < nodesList.Count; i++)
			{
				Destroy(nodesList[i]);
			}
			nodesList.Clear();
		}

		titleLabel.text = SpecialEventManager.Instance.eventData.eventName.ToUpper();
		lootIcon.sprite = LootDataUtility.Instance.GetIcon(SpecialEventManager.Instance.eventData.eventLoot);
		lootCountLabel.text = LootDataManager.Instance.GetLootQuantity(SpecialEventManager.Instance.eventData.eventLoot).ToString();
		StartCountdown();

		nodeTemplate.SetActive(false);
		// Indexes eventLevelDatas up to levelCount, so GetAllEventContent must already have filled
		// it.
		for (int i = 0; i < SpecialEventManager.Instance.eventData.levelCount; i++)
		{
			GameObject newNode = Instantiate(nodeTemplate, contentRoot);
			newNode.GetComponent<SpecialEventEpisodeNode>().InitializeNode(SpecialEventManager.Instance.eventLevelDatas[i]);
			newNode.name = string.Format("Episode ({0})", i+1);
			nodesList.Add(newNode);
			newNode.SetActive(true);

			// Each new node moves to the top, so episodes appear in reverse order. Example: with 3
			// levels the hierarchy reads Episode (3), Episode (2), Episode (1).
			newNode.transform.SetAsFirstSibling(); 
		}			
		
		MenuEventManager.Instance.ShowMenu("EventMenu");
		MenuEventManager.Instance.HideMenu("MainMenu");
        
		if(PlayerDataManager.Instance.GetEventProgress() == 0)
        {
            KTPlayManager.Instance.ShowInterstitial("200");

        }
    }

	private void Refresh(PlayerAction action, params string[] param)
	{
		if(action == PlayerAction.OnViewSpecialEventMenu)
		{
			lootCountLabel.text = LootDataManager.Instance.GetLootQuantity(SpecialEventManager.Instance.eventData.eventLoot).ToString();
			return;
		}
	}
		
	public void HideSpecialEventMenu()
	{
		// Stops the countdown coroutine along with the menu.
		StopAllCoroutines();
		menuButton.HideMenu("EventMenu");
	}

	private void StartCountdown()	
	{
		nextReset = TimeTools.ConvertStringToDateTime(SpecialEventManager.Instance.eventData.endDate);
		
		nextReset = nextReset.ToLocalTime();
        localizedCountdownText = UIDB.Instance.GetRow(UIDB.rowIds.EventEnd).GetStringDataByIndex(GameManager.language);

        // Stopping first keeps a single countdown running when the menu is opened again.
        StopAllCoroutines();
        StartCoroutine(CountdownRoutine());
	}

	private IEnumerator CountdownRoutine()
	{
		bool count = true;
		while(count)
		{
			TimeSpan timeLeft = nextReset - UnbiasedTime.Instance.Now();
			if (timeLeft.TotalSeconds > 0)
			{
				// The localized format receives days, hours, minutes and seconds as arguments 0 to
				// 3.
				timerLabel.text = string.Format(localizedCountdownText,  timeLeft.Days, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
			}
			else
			{
				// Once the end date passes, the ended text is shown and the loop exits after one
				// more one-second wait.
				count = false;
				timerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.EventEnded).GetStringDataByIndex(GameManager.language);
			}

			yield return delay;
		}
		StopAllCoroutines();
	}	
}
