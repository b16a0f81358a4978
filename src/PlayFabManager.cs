/*
 * Signs the player into PlayFab with a custom ID taken from the KTPlay account or the device
 * identifier, then on a first login asks five data managers to load their cloud data and counts
 * their reports until all five have arrived. One instance is kept in a static, and the login flag
 * and state are static as well. Start delays the login by 0.2 seconds. A successful first login
 * moves the state to Downloading and then to Resolving; any other successful login sets it to Done.
 * Then it updates the display name. Save and load work on one key per request.
 */
using System.Collections.Generic;
using UnityEngine;

using PlayFab;
using PlayFab.ClientModels;

public class PlayFabManager : MonoBehaviour
{
	public delegate void PlayerLoggedIn();
	public static event PlayerLoggedIn OnPlayerLoggedIn;
	public delegate void DataSaved();
	public static event DataSaved OnDataSaved;
	public delegate void DataResolved();
	public static event DataResolved OnDataResolved;
	public delegate void AllDataResolved();
	public static event AllDataResolved OnAllDataResolved;
	public delegate void DataLoaded(string data);
	private string _playerID                = string.Empty;
	public string playerID { get { return _playerID; } }
	private static bool _loggedIn 			= false;
	public static bool  loggedIn { get{ return _loggedIn; } }
	private static LoginState _loggedInState;
	public static LoginState loggedInState { get{ return _loggedInState; } }
	public CloudDataState cloudDataState;
	/// <summary>
	/// Counts ReportResolution calls since the last ResolvePlayerDataFromCloud reset it to zero.
	/// </summary>
	private int dataResolved;
	
	private static PlayFabManager  _instance;
	public static PlayFabManager Instance { get { return _instance; } }
	
	void  Awake(){
		if(_instance == null){
			_instance = this;
		}
		// A second copy destroys its whole game object, so the first instance stays the only one.
		if(_instance != this){
			Destroy(this.gameObject);
		}
	}
	
	// Use this for initialization
	void  Start () {
		// Invoke looks up the method by its string name, so renaming HandleLogin would stop the
		// login without any compile error.
		Invoke("HandleLogin", 0.2f);	
	}

	void OnApplicationFocus(bool hasFocus)
	{

	}

	void HandleLogin()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			
			// Using the KTPlay user ID as the custom ID ties the PlayFab account to the social
			// account; without it, the account is tied to this device.
			if (KTAccountManager.isLoggedIn ()) {
				Debug.Log ("KTPlay logged in. Logging into PlayFab now");
				LoginPlayFab (true, KTAccountManager.CurrentAccount ().userId, null);
			} else {
				Debug.Log ("Logging into PlayFab without KT Play");
				LoginPlayFab (true, PlayFabSettings.DeviceUniqueIdentifier, null); 
			}
		} else {
			Debug.Log ("Setting cloud state offline");
			SetCloudState (CloudDataState.Offline);
		}
	}

	public void LoginPlayFab(bool initLogin, string userID, System.Action<bool> LoginCallback = null)
	{
		if(Application.internetReachability != NetworkReachability.NotReachable){
			// CreateAccount = true makes an unseen custom ID create a new account instead of
			// failing the login.
			PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest(){CreateAccount = true, CustomId = userID, TitleId = "YOUR_TITLE_ID"},	(result) => {
				_playerID = result.PlayFabId;
				SetCloudState(initLogin ? CloudDataState.Downloading : CloudDataState.Done);
				Debug.Log("<color=green>Logged In : </color>" + result.PlayFabId);
				_loggedIn = true;
				if(initLogin){
					// The load requests go out before OnPlayerLoggedIn fires, so the state is
					// already Resolving when listeners run.
					ResolvePlayerDataFromCloud();
				}
				if (OnPlayerLoggedIn != null){ OnPlayerLoggedIn(); }
				if(LoginCallback != null){
					LoginCallback(true);
				}
				// Runs after the event and the callback on every successful login.
				UpdatePlayFabDisplayName();
			},
				(errorCallback) => {
				SetCloudState(CloudDataState.Failed);
				string errorMessage = errorCallback.ErrorMessage;
				Debug.Log(string.Format("<color=red>ERROR</color> {0}",errorMessage));
				_loggedIn = false;
				if(LoginCallback != null){
					LoginCallback(false);
				}
			});
		} else {
			_loggedIn = false;
			Debug.LogWarning("Unable to login to PlayFab. No Internet connectivity");
			SetCloudState(CloudDataState.Offline);
			if(LoginCallback != null){
				LoginCallback(false);
			}
		}
	}

	private void UpdatePlayFabDisplayName()
	{
		if (KTPlay.IsEnabled ()) {
			if (KTAccountManager.isLoggedIn ()) {
				Debug.Log ("Updating PlayFab display Name");
				UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest ();
				request.DisplayName = KTAccountManager.CurrentAccount ().nickname;
				PlayFabClientAPI.UpdateUserTitleDisplayName (request, (resultCallback) => {
					Debug.Log("Updated PlayFab Nickname");
				},
					(errorCallback) => {
						Debug.Log(errorCallback.ErrorMessage);
					});
			} else {
				UpdatePlayFabDisplayNameWithUniqueID ();
			}
		} else {
			UpdatePlayFabDisplayNameWithUniqueID ();
		}
	}

	private void UpdatePlayFabDisplayNameWithUniqueID()
	{
		UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
		// For example, a playerID of ABC123 gives the name "PLAYER ABC123".
		request.DisplayName = "PLAYER " + playerID;
		PlayFabClientAPI.UpdateUserTitleDisplayName(request, (resultCallback) => {
			Debug.Log("Updated PlayFab Nickname");
		},
			(errorCallback) => {
				Debug.Log(errorCallback.ErrorMessage);
			});
	}

	void ResolvePlayerDataFromCloud(){
		SetCloudState(CloudDataState.Resolving);
		// The reset has to come before the loads, because each manager's ReportResolution adds to
		// this count.
		dataResolved = 0;
		Debug.Log("Resolving player data");
		// Player Data //
		PlayerDataManager.Instance.LoadPlayerData();
		// Party Data //
		PartyDataManager.Instance.LoadPartyData();
		// Entity Data //
		CharacterDataManager.Instance.LoadEntityData();
		// Tech Data //
		TechDataManager.Instance.LoadTechData();
		// Loot Data //
		LootDataManager.Instance.LoadLootData();
	}

	public void ReportResolution(){
		dataResolved++;	
		Debug.Log("Data Resolved: " + dataResolved);
		if(OnDataResolved != null){ OnDataResolved(); }
		// Five matches the number of Load calls in ResolvePlayerDataFromCloud. Adding a data set
		// there means raising this number, or Done would be set too early.
		if(dataResolved >= 5){
			SetCloudState(CloudDataState.Done);
			if(OnAllDataResolved != null){ OnAllDataResolved(); }
		}
	}

	public void SaveDataToPlayFab(string key, string value){
		// When not logged in, nothing is sent and OnDataSaved is not raised.
		if(loggedIn){
			PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest(){Data = new System.Collections.Generic.Dictionary<string, string>() {{key, value}}	}, (result) => { 
				Debug.Log(key + " saved to cloud");
				if(OnDataSaved != null){ OnDataSaved(); }
			},(error) => {
				Debug.LogWarning(key + " Error: " + error.ErrorMessage);
			});
		}
	}
	
	public void LoadDataFromPlayFab(string key, DataLoaded Callback){
		// Stays empty when the key is absent or the request fails, so the callback then gets an
		// empty string. When result.Data is null, the callback is not invoked at all.
		string gameData = string.Empty;
		PlayFabClientAPI.GetUserData(new GetUserDataRequest(){ Keys = new List<string>{key}},(result) => {
			Debug.Log(key + " loaded from cloud");
			if(result.Data != null){
				if(result.Data.ContainsKey(key))
				{ gameData = result.Data[key].Value; }
				if(Callback != null){
					Callback(gameData);
				}
			}
		},	(error) => {
			Debug.LogWarning(key + " Error: " + error.ErrorMessage);
			if(Callback != null){
				Callback(gameData);
			}
		});
	}
	
	private void SetCloudState(CloudDataState c){
		cloudDataState = c;
		Debug.Log("Current CloudState: " + c);
	}
}
