/*
 * Pauses the back-button manager while this object is enabled and unpauses it on disable, logging
 * the object's name on each pause.
 */
using UnityEngine;

public class AndroidBackButtonInhibitor : MonoBehaviour
{
    private void OnEnable()
    {
        if (AndroidBackButtonManager.Instance)
        {
            Debug.Log(gameObject.name + " inhibited Android Back button");
            AndroidBackButtonManager.Instance.PauseBackButton();
        }
    }

    private void OnDisable()
    {
        if (AndroidBackButtonManager.Instance)
        {
            AndroidBackButtonManager.Instance.UnpauseBackButton();
        }
    }
}
