/*
 * Blinks a set of flash objects on for one frame plus 0.02 seconds, restarting the blink if Flash
 * is called again mid-blink.
 */
using UnityEngine;
using System.Collections;

public class CharacterFlasher : MonoBehaviour
{
	public GameObject[] flashObjects;

	public void Flash()
	{
		StopAllCoroutines();

        // A coroutine needs an active object, so inactive characters skip the flash.
        if(gameObject.activeInHierarchy) {
            StartCoroutine("FlashRoutine");
        }
	}

	private IEnumerator FlashRoutine()
	{
		ToggleFlash(false);
		yield return null;
		ToggleFlash(true);

        yield return new WaitForSeconds(0.02f);

        ToggleFlash(false);

        StopAllCoroutines();
	}

	public void ToggleFlash(bool isVisible)
	{
		for(int i = 0; i < flashObjects.Length; i++)
		{
			if(flashObjects[i])
			{
				flashObjects[i].SetActive(isVisible);
			}
			else
			{
				Debug.LogError("Some flash objects not assigned");
			}
		}
	}
}
