/*
 * On enable, if a TransitionManager exists, waits 0.1 seconds and then checks the last loaded
 * scene. Returning from "Game" hides the title menu and reports the main hub; any other scene name
 * shows the title menu and reports the title screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleScreen : MonoBehaviour
{
	// UNITY BUILT-IN

	private void OnEnable()
	{
		if (TransitionManager.Instance)
		{
			StartCoroutine(CheckLastLoadedScene(TransitionManager.Instance.lastLoadedScene));
		}
	}
	
	private IEnumerator CheckLastLoadedScene(string sceneName)
	{
		yield return new WaitForSeconds(0.1f);

		switch (sceneName)
		{
			case "Game":
			{
				MenuEventManager.Instance.HideMenu("TitleMenu");
				PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
				break;
			}
			default:
			{
				MenuEventManager.Instance.ShowMenu("TitleMenu");
				PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewTitleScreen);
				break;
			}
		}

		StopAllCoroutines();
	}
}
