/*
 * Tracks two stamina pools, regular and special-event. Each refills over time from a saved
 * timestamp, and players can spend stamina or refill a pool with crystals. A coroutine ticks once
 * a second to update each pool's countdown label. When an interval has passed, it adds whole gains
 * capped at the maximum and saves a new timestamp. A short spend opens a prompt whose answer
 * reaches StaminaPromptCallback, which relies on the pool recorded by the last UseStamina call.
 */
using UnityEngine;
using System.Collections;
using Google2u;

public class StaminaManager : MonoBehaviour
{
	public PlayerResourcesRenderer playerResourcesRenderer;

	/// <summary>
	/// Cached copies of the saved regen timestamps, read from PlayerDataManager when the timer
	/// routine starts and rewritten here and in storage together after each gain.
	/// </summary>
	[HideInInspector] public System.DateTime lastEvent = new System.DateTime ();
	[HideInInspector] public System.DateTime lastSpecialEvent = new System.DateTime ();
	public System.TimeSpan elapsedTime = new System.TimeSpan ();
	public System.TimeSpan specialElapsedTime = new System.TimeSpan ();
	private WaitForSeconds delay = new WaitForSeconds (1f);
	private string batterySpriteName = string.Empty;

	/// <summary>
	/// Set by UseStamina and read later by StaminaPromptCallback, so another spend before the
	/// prompt closes changes which pool a refill targets.
	/// </summary>
	private bool isEvent; // Flag for whether spending stamina for regular or special timer


	private static StaminaManager _instance;

	public static StaminaManager Instance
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
		if (_instance != this) 
		{
			Destroy (this.gameObject);
		}

		StartStaminaTimer ();
	}


	public void StartStaminaTimer()
	{
		// Stopping all coroutines first keeps a single timer loop running; calling this again also
		// reloads both timestamps from storage.
		StopAllCoroutines ();
		StartCoroutine (StaminaTimerRoutine ());
	}

	IEnumerator StaminaTimerRoutine()
	{
		// Timestamps are read only after the first one-second wait; then both pools update once
		// per second.
		yield return delay;
		lastEvent = PlayerDataManager.Instance.GetLastStaminaEvent();
		lastSpecialEvent = PlayerDataManager.Instance.GetLastSpecialStaminaEvent();
		while (true)
		{
		    UpdateStamina();
		    UpdateSpecialStamina();
			yield return delay;
		}
	}

	private void UpdateStamina()
	{
	    // At or above the maximum, the countdown is hidden and lastEvent is left unchanged.
	    if (PlayerDataManager.Instance.GetPlayerStamina() >= PlayerDataManager.Instance.GetPlayerMaxStamina())
		{
			playerResourcesRenderer.SetStaminaTimer (false);
			RefreshRender ();
			return;
		}
		else
		{
			System.TimeSpan elapsed = UnbiasedTime.Instance.Now() - lastEvent;

			// Time left to the next gain, shown as mm:ss: a 300 s interval with 75 s elapsed
			// leaves 225 s, shown as 03:45.
			System.TimeSpan timer = System.TimeSpan.FromSeconds(GameSettings.secondsPerStaminaGain - elapsed.TotalSeconds);
			playerResourcesRenderer.UpdateStaminaTimerLabel (string.Format("{0}:{1}", timer.Minutes.ToString("00"), timer.Seconds.ToString("00")));
			playerResourcesRenderer.SetStaminaTimer (true);

			if(elapsed.TotalSeconds > GameSettings.secondsPerStaminaGain)
			{
				double leftOver = 0;
				int staminaGains = CalculateStaminaGainsFromDateTime(this.lastEvent, GameSettings.secondsPerStaminaGain, out leftOver);
				// Gains are capped at the maximum: with max 10, stamina 8 and 3 gains, stamina is
				// overwritten to 10 instead of added to.
				if(staminaGains + PlayerDataManager.Instance.GetPlayerStamina() > PlayerDataManager.Instance.GetPlayerMaxStamina())
				{
					PlayerDataManager.Instance.SaveStamina(PlayerDataManager.Instance.GetPlayerMaxStamina(), Operation.Overwrite);
				}
				else
				{
					PlayerDataManager.Instance.SaveStamina (staminaGains, Operation.Addition);
				}

				// The resource display refreshes 0.3 seconds later through Invoke by method name.
				Invoke("RefreshRender", 0.3f);

				// This local shadows the field. The new anchor is now, moved back by leftOver
				// while stamina stays below the maximum, so the partial interval counts toward the
				// next gain.
				System.DateTime lastEvent = UnbiasedTime.Instance.Now();
				if(PlayerDataManager.Instance.GetPlayerStamina() < PlayerDataManager.Instance.GetPlayerMaxStamina())
					lastEvent = lastEvent.Subtract(System.TimeSpan.FromSeconds(leftOver));
				this.lastEvent = lastEvent;

				PlayerDataManager.Instance.SaveStaminaEvent(lastEvent);
			}
		}
	}



	/// <summary>
	/// Counts whole intervals since eventTime on UnbiasedTime and returns the remainder in
	/// leftOver: 1000 s elapsed at 300 s per gain gives 3 gains and 100 s left over. Elapsed time
	/// at or below one interval returns 0 with leftOver 0.
	/// </summary>
	public int CalculateStaminaGainsFromDateTime(System.DateTime eventTime, double secondsPerStaminaGain, out double leftOver)
	{
		System.TimeSpan elapsed = UnbiasedTime.Instance.Now () - eventTime;
		leftOver = 0;
		if (elapsed.TotalSeconds > secondsPerStaminaGain)
		{
			double intervals = elapsed.TotalSeconds / secondsPerStaminaGain;
			int staminaGains = Mathf.FloorToInt((float)intervals);
			leftOver = elapsed.TotalSeconds - (secondsPerStaminaGain * staminaGains);
			return staminaGains;
		}
		return 0;
	}


	void RefreshRender()
	{
		playerResourcesRenderer.UpdateResourceRenderer ();
	}


	///////////////////
	///Special Event
	//////////////////
	private void UpdateSpecialStamina()
	{
		// While no special event runs, nothing happens, and its timer label is left as it was.
		if(SpecialEventManager.Instance.state == SpecialEventStatus.Inactive)
			return;

	    if (PlayerDataManager.Instance.GetPlayerSpecialStamina() >= SpecialEventManager.Instance.eventData.maxSpecialStamina)
		{
			playerResourcesRenderer.SetSpecialStaminaTimer (false);
			return;
		}
		else
		{
			System.TimeSpan elapsed = UnbiasedTime.Instance.Now() - lastSpecialEvent;

			 System.TimeSpan timer = System.TimeSpan.FromSeconds(SpecialEventManager.Instance.eventData.secondsPerSpecialStaminaGain - elapsed.TotalSeconds);
			playerResourcesRenderer.UpdateSpecialStaminaTimerLabel (string.Format("{0}:{1}", timer.Minutes.ToString("00"), timer.Seconds.ToString("00")));
			playerResourcesRenderer.SetSpecialStaminaTimer (true);

			if(elapsed.TotalSeconds > SpecialEventManager.Instance.eventData.secondsPerSpecialStaminaGain)
			{
				double leftOver = 0;
				int staminaGains = CalculateStaminaGainsFromDateTime(lastSpecialEvent, SpecialEventManager.Instance.eventData.secondsPerSpecialStaminaGain, out leftOver);
				if(staminaGains + PlayerDataManager.Instance.GetPlayerSpecialStamina() > SpecialEventManager.Instance.eventData.maxSpecialStamina)
				{
					PlayerDataManager.Instance.SaveSpecialStamina(SpecialEventManager.Instance.eventData.maxSpecialStamina, Operation.Overwrite);
				}
				else
				{
					PlayerDataManager.Instance.SaveSpecialStamina(staminaGains, Operation.Addition);
				}

				System.DateTime lastEvent = UnbiasedTime.Instance.Now();
				// The remainder carries over only while special stamina is still below the event
				// maximum; once the pool is full, the anchor is simply now.
				if(PlayerDataManager.Instance.GetPlayerSpecialStamina() < SpecialEventManager.Instance.eventData.maxSpecialStamina)
					lastEvent = lastEvent.Subtract(System.TimeSpan.FromSeconds(leftOver));
				this.lastSpecialEvent = lastEvent;

				PlayerDataManager.Instance.SaveSpecialStaminaEvent(lastEvent);
			}
		}
	}


	public bool UseStamina(int cost, bool? _isEvent = false)
	{
		// The argument must not be null, because Value is read directly.
		isEvent = _isEvent.Value;
		int stamina = 0;
		int crystalCost = 0;
		if(!isEvent){
			stamina = PlayerDataManager.Instance.GetPlayerStamina ();
			batterySpriteName = "Battery";
			crystalCost = GameSettings.staminaRefillCrystalCost;
		} else {
			stamina = PlayerDataManager.Instance.GetPlayerSpecialStamina ();
			batterySpriteName = "SpecialBattery";
			crystalCost = SpecialEventManager.Instance.eventData.staminaRefillCrystalCost;
		}
		// A failed check spends nothing and returns false; the prompt offers a refill for
		// crystalCost, shown with the pool's battery sprite.
		if (cost > stamina)
		{
			//Not enough stamina points.
			AudioManager.Instance.Play("event:/UI/Error", 0f);
			string bodyOfSentence =  Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.NoStamina).GetStringDataByIndex(GameManager.language);
			bodyOfSentence = bodyOfSentence.Replace(@"\n" , System.Environment.NewLine);
			GenericPromptData promptData = new GenericPromptData(Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), bodyOfSentence, crystalCost.ToString(), batterySpriteName, PopUpColor.TEAL, ButtonOption.DOUBLE, StaminaPromptCallback);
			GenericPromptManager.Instance.ShowGenericPromptMenu(promptData);

			return false;
		}

		if(!isEvent){
			PlayerDataManager.Instance.SaveStamina (cost, Operation.Subtract);
		} else{
			PlayerDataManager.Instance.SaveSpecialStamina (cost, Operation.Subtract);
		}

		return true;
	}

	private void StaminaPromptCallback(bool result)
	{
		if (result) {

			int crystalCost = 0;
			// The cost is read again here, using the pool named by isEvent.
			if(!isEvent){
				crystalCost = GameSettings.staminaRefillCrystalCost;
			} else {
				crystalCost = SpecialEventManager.Instance.eventData.staminaRefillCrystalCost;
			}

			// A refill removes crystalCost crystals and overwrites the pool with its maximum.
			if (PlayerDataManager.Instance.GetPlayerCrystal () >= crystalCost) {
				//Refill stamina.

				AudioManager.Instance.Play("event:/Stingers/RecoverStamina", 0f);
				PlayerDataManager.Instance.SavePlayerCrystal (-crystalCost, false);

				if(!isEvent){
					PlayerDataManager.Instance.SaveStamina (PlayerDataManager.Instance.GetPlayerMaxStamina (), Operation.Overwrite);
				} else{
					PlayerDataManager.Instance.SaveSpecialStamina (SpecialEventManager.Instance.eventData.maxSpecialStamina, Operation.Overwrite);
				}
					
				GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.Awesome).GetStringDataByIndex(GameManager.language), Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.StaminaRefilled).GetStringDataByIndex(GameManager.language), null, batterySpriteName , PopUpColor.TEAL, ButtonOption.SINGLE, null));

			} else {
				//Not enough crystals
				AudioManager.Instance.Play("event:/UI/Error", 0f);
				GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), Google2u.PromptsDB.Instance.GetRow( Google2u.PromptsDB.rowIds.NoCrystal).GetStringDataByIndex(GameManager.language), null, "HexCrystal", PopUpColor.TEAL, ButtonOption.SINGLE, null));
			}
		} else {
			GenericPromptManager.Instance.HideGenericPromptMenuWithoutCallback ();
		}
	}
}
