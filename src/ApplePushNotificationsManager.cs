/*
 * Keeps one reachable instance: the first to wake registers itself, and later copies destroy their
 * game objects.
 */
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

public class ApplePushNotificationsManager : MonoBehaviour
{
	private static ApplePushNotificationsManager _instance;

	public static ApplePushNotificationsManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Awake ()
	{
		if (_instance == null) 
		{
			_instance = this;
		}
		if (_instance != this) 
		{
			Destroy (gameObject);
		}
	}

	void Start ()
	{
	}

	public void RegisterPushNotifications()
	{
		// Progress must be strictly above GameSettings.allowEventAtProgress.
		if (PlayerDataManager.Instance.GetPlayerProgress () > GameSettings.allowEventAtProgress) 
		{
		}
	}

	void RegisterPlayFabPushNotifications ()
	{
	}
}
