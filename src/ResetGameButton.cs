using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayFab;

/// <summary>
/// Deletes all Game Manager files and network files related to game progress
/// </summary>
public class ResetGameButton : ButtonBehaviour 
{
    // Local storage of total data that should be reset
    private int totalDataReset;

    /// <summary>
    /// Clear data files and, if client is logged in with PlayFab, reset network data after delete confirmation
    /// </summary>
    public void OnClickResetGame() {
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData("WARNING","Are you sure you want to reset the game? You will lose all your progress and goodies.", null,null, PopUpColor.RED, ButtonOption.DOUBLE, OnRespond));
    }

    /// <summary>
    /// Deletes game data when the player confirms the reset
    /// </summary>
    /// <param name="result"> Player response from the prompt</param>
    private void OnRespond(bool result) {
        // Player has chosen YES
        if(result) {
            StartCoroutine(DeleteFilesRoutine());
        } else {
            
        }
    }

    /// <summary>
    /// Delete all data 
    /// </summary>
    IEnumerator DeleteFilesRoutine() 
    {
        Debug.Log("Starting File Deletion Sequence");
        // Do network data resets only when the user is logged in 
        bool resolveNetworkData = false;
        BusyScreen.Instance.Show();

        // Give a few seconds to clear everything out
        yield return new WaitForSeconds(3f);

        // Reset network data if client is logged in and internet is available
        if(PlayFabClientAPI.IsClientLoggedIn() && Application.internetReachability != NetworkReachability.NotReachable) {
            Debug.Log("Using PlayFab: Setting up network callbacks");

            // Will need to resolve and check when network data has reset
            resolveNetworkData = true;

            // Subscribe to event
            PlayFabManager.OnDataSaved += DataResetComplete;

            // Network storage reset
            totalDataReset = GameManager.Instance.DeleteAllData();

        } else {
            GameManager.Instance.DeleteAllData();
        }

        // Give it a second 
        yield return new WaitForSeconds(1f);

        // No network data to reset, just reload the scene
        if(!resolveNetworkData) {
            totalDataReset = 0;
            DataResetComplete();
        }
    }

    /// <summary>
    /// Data for resetting game was completed
    /// </summary>
    void DataResetComplete() {
        totalDataReset--;

        // Completion of data reset
        if(totalDataReset <= 0) {
            // Stop Coroutine
            StopAllCoroutines();

            Debug.Log("Data Reset Complete");

            // Unsubscribe from event; removing a handler that was not added does nothing
            PlayFabManager.OnDataSaved -= DataResetComplete;

            // Hide the busy screen
            BusyScreen.Instance.Hide();

            // Reload the scene to reset values
            Debug.Log("Reloading Scene");
            AudioManager.Instance.StopBGM(true);
            SceneManager.LoadScene("Splashscreen");
        }
    }
}
