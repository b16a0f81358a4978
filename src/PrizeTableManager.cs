/*
 * Loads the prize table from PlayFab title data under the PrizeTableData key and shows it in place
 * of the leaderboard. StartRequestPrizeTable shows a busy screen and sends the request. On success
 * the JSON is parsed, previous rows are destroyed, and one row per prize is cloned from a template
 * under the content panel; then the leaderboard hides and the prize menu opens. On failure the
 * leaderboard menu is shown and an error prompt replaces the prize menu. ClosePrizeTableMenu
 * reverses the menu swap.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

public class PrizeTableManager : MonoBehaviour
{
    [SerializeField]
    private GameObject entryTemplate;

    [SerializeField]
    private Transform contentPanel;
    
    /// <summary>
    /// Tracks spawned rows so the next render can destroy them before adding new ones.
    /// </summary>
    private List<GameObject> entryInstanceList = new List<GameObject>();

    public void StartRequestPrizeTable()
    {
        BusyScreen.Instance.Show();
        RequestPrizeTable();
    }

    private void RequestPrizeTable()
    {
        var request = new GetTitleDataRequest { Keys = new List<string> {"PrizeTableData" } };
        PlayFabClientAPI.GetTitleData(request, (obj) => 
        {
            RenderPrizeTable(obj.Data["PrizeTableData"]);
        }, (obj) => 
        {
            MenuEventManager.Instance.ShowMenu("LeaderboardMenu");
            ShowErrorAndQuit(obj.ErrorMessage);
        });
    }

    private void RenderPrizeTable(string prizeTableData)
    {
        BusyScreen.Instance.Hide();
        
        PrizeTableDataList prizeTableDataList = new PrizeTableDataList();
        prizeTableDataList = JsonUtility.FromJson<PrizeTableDataList>(prizeTableData);

        ClearEntryInstanceList();
        for(int i = 0; i < prizeTableDataList.prizes.Count; i++)
        {
            GameObject entryInstance = Instantiate(entryTemplate,contentPanel);
            entryInstanceList.Add(entryInstance);
            entryInstance.GetComponent<PrizeTableEntry>().RenderEntry(prizeTableDataList.prizes[i]);
        }
        
        LeaderboardManager.Instance.HideLeaderboard();
        MenuEventManager.Instance.ShowMenu("PrizeTableMenu");

        BusyScreen.Instance.Hide();
    }

    private void ClearEntryInstanceList()
    {
        foreach(GameObject entryInstance in entryInstanceList)
        {
            Destroy(entryInstance);
        }
        // A fresh list replaces the old one after the loop, so the references are dropped even
        // though Unity's Destroy only takes effect later in the frame.
        entryInstanceList = new List<GameObject>();
    }

    public void ClosePrizeTableMenu()
    {
        MenuEventManager.Instance.HideMenu("PrizeTableMenu");
        LeaderboardManager.Instance.ShowLeaderboard();
    }

    private bool CheckLogin()
    {
        if (PlayFabManager.loggedIn)
        {
            return true;
        }

        ShowErrorAndQuit("Not Logged In");
        return false;
    }

    public void ShowErrorAndQuit(string message)
    {
        BusyScreen.Instance.Hide();
        MenuEventManager.Instance.HideMenu("PrizeTableMenu");
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), message, null, null, PopUpColor.RED, ButtonOption.SINGLE, null));
    }
}
