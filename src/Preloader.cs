/*
 * Decides where the app goes after launch. It waits for the player data manager, then either
 * starts the game or shows the first-time canvas, which offers guest play or a KTPlay login. Both
 * choices set the InitLaunchCheck preference to 1, so later launches skip the canvas. Starting the
 * game waits until PlayFab cloud data has settled or is unreachable. It then opens the intro for
 * new players and the menu otherwise.
 */
using UnityEngine;
using Google2u;

public class Preloader : MonoBehaviour 
{
	public GameObject initLaunchCanvas;
	
	void Start () 
	{
		Invoke("CheckConditions", 0.5f);
	}


    // Checks if player has completed first-time setup canvas
    private void CheckConditions()
    {
    	if (PlayerDataManager.Instance)
    	{
			// GetInt returns 0 for a missing key, so a fresh install shows the canvas; 1 is
			// written only after a guest or KTPlay choice.
			if(PlayerPrefs.GetInt("InitLaunchCheck") == 1)
			{
				Debug.Log("Continuing Game");
				LaunchGame();
				AudioManager.Instance.Play("event:/Stingers/Fanfare", 0f);
			}
			else
			{
				ShowFirstTimeCanvas();
				AudioManager.Instance.Play("event:/Stingers/Fanfare", 0f);
			}
		}
		else
		{
			// Polls every half second until PlayerDataManager.Instance exists, since both branches
			// above depend on it.
			Invoke("CheckConditions", 0.5f);
		}
    }

    //First-time Canvas

	public void ShowFirstTimeCanvas()
    {
        initLaunchCanvas.SetActive(true);
    }

    public void HideFirstTimeCanvas()
    {
		initLaunchCanvas.SetActive(false);
    }

    // Player wants to play as guest; ask for confirmation first
    public void PlayAsGuest()
    {
    	string body = Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.GuestInfo).GetStringDataByIndex(GameManager.language);
    	// The sheet text holds literal backslash-n pairs; replacing them with real line breaks
    	// lets the prompt body span several lines.
    	body = body.Replace(@"\n" , System.Environment.NewLine);
    	GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.GuestAccount).GetStringDataByIndex(GameManager.language).ToUpper(), body, null, null, PopUpColor.VIOLET, ButtonOption.DOUBLE, LaunchGameAsGuest));
    }

    private void LaunchGameAsGuest(bool result)
    {
    	// Only the confirm button (true) goes ahead; declining leaves the canvas open.
    	if(result)
    	{
    		HideFirstTimeCanvas();
			PlayerPrefs.SetInt("InitLaunchCheck", 1);
			Debug.Log("Playing as Guest");
			LaunchGame();
		}
    }


    // Launch playfab with KTPlay

    public void LaunchKTPlay()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(KTPlay.IsEnabled())
				KTAccountManager.ShowLoginView(true, HandleKTShowLoginViewDelegate);
			else
				ShowUnsupportedDevicePrompt();
		}
		else
		{
			ShowNoInternetPrompt();
		}
	}

	private void HandleKTShowLoginViewDelegate (KTUser user, KTError error)
	{
		if (error == null) 
		{
			HideFirstTimeCanvas();
			PlayerPrefs.SetInt("InitLaunchCheck", 1);
			Debug.Log("Directly logging into playfab using KTPlay credentials");
			// LoginCallback returns to the splash scene whether or not login succeeded; the saved
			// flag then sends the next pass straight to LaunchGame.
			PlayFabManager.Instance.LoginPlayFab(true, user.userId, LoginCallback);
		} 
		else 
		{
			GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData("Error", error.description, null, null, PopUpColor.RED, ButtonOption.SINGLE, null));
		}
	}

	private void LoginCallback(bool isSuccessful)
	{
		Debug.Log("LoginCallback: " + isSuccessful);
		TransitionManager.Instance.TransitionOut("Splashscreen");
	}

	//Launch Game

	private void LaunchGame()
	{
		if (isLaunchable)
		{
			// Progress 0 means a new player, who sees the intro first.
			if (PlayerDataManager.Instance.GetPlayerProgress () == 0)
			{
				TransitionManager.Instance.TransitionOut ("Intro");
            } 
			else 
			{
				TransitionManager.Instance.TransitionOut ("Menu");
            }
		} 
		else 
		{
			Debug.Log("Retrying to launch game: PlayFab not initialized");
			// Retries every 0.1 seconds with no attempt limit until isLaunchable holds.
			Invoke("LaunchGame", 0.1f);
		}
	}

	bool isLaunchable {
		get {
			// True once cloud data has finished, failed or gone offline, or when there is no
			// network at all, or in the editor with cloud data turned off; any other state keeps
			// LaunchGame waiting.
			if( (PlayFabManager.Instance.cloudDataState == CloudDataState.Done) || (PlayFabManager.Instance.cloudDataState == CloudDataState.Failed) || (PlayFabManager.Instance.cloudDataState == CloudDataState.Offline) || (Application.internetReachability == NetworkReachability.NotReachable) || (Application.isEditor && !GameEditorSettings.useCloudDataInEditor) )
			{ 
				return true;
			}
			return false;
		}
	}

	//Error Prompts

	private void ShowNoInternetPrompt()
	{
		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), "No internet connection", null, null, PopUpColor.TEAL, ButtonOption.SINGLE, null)); 
	}

	private void ShowUnsupportedDevicePrompt()
	{
		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), "Device or OS not supported", null, null, PopUpColor.TEAL, ButtonOption.SINGLE, null)); 
	}
}
