/*
 * Shows the PlayFab player ID as "[ ID: ... ]" in a text label, once at start and only if already
 * logged in.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupportIDRenderer : MonoBehaviour 
{

	[SerializeField] Text label;

	void Start()
	{
        if (PlayFabManager.loggedIn)
        {
            label.text = string.Format("[ ID: {0} ]", PlayFabManager.Instance.playerID);
        }
	}
}
