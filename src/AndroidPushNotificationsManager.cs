/*
 * Holds a push token, PlayFab ID and last message as public fields only.
 */
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

public class AndroidPushNotificationsManager : MonoBehaviour
{
	public string pushToken;
	public string playFabId;
	public string lastMsg;
}
