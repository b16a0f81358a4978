/*
 * Loads the player's online inventory and shows it as the mailbox. RequestMail checks connectivity
 * and the login flag, shows the busy screen and asks the KTPlay manager to verify login. On
 * success, RequestAccountMail fetches the inventory, reports whether it is empty and renders one
 * row per item. Rows and inventory entries are kept at matching indexes so that a claimed item can
 * be removed from both. Every failure goes through ShowErrorAndQuit, which hides the busy screen
 * and the mailbox and shows a prompt.
 */
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class MailboxManager : MonoBehaviour
{
    [SerializeField] private Transform contentPanel;
    [SerializeField] private GameObject mailboxItemTemplate;

    private List<ItemInstance> inventory = new List<ItemInstance>();
    private List<GameObject> itemsInstanceList = new List<GameObject>();
    
    private static MailboxManager _instance;
    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its own
    /// GameObject.
    /// </summary>
    public static MailboxManager Instance { get { return _instance; } }
    
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    
    void Start()
    {
        // This is a background check at start-up and does not render anything.
        CheckMail();
    }
    
    void CheckMail()
    {
        // MailboxButtonNotice set to 0 when user has not viewed mailbox since last playfab check
        if((PlayerPrefs.GetInt("MailboxButtonNotice") == 0) && (Application.internetReachability != NetworkReachability.NotReachable) && PlayFabClientAPI.IsClientLoggedIn())
        {
            // On success, mailbox will report content to any mail listeners
            PlayFabClientAPI.GetUserInventory(
                new GetUserInventoryRequest(),
                obj => { inventory = obj.Inventory; ReportMailboxContent(); },
                null
            );
        }
    }

    [ContextMenu("Request Mail")]
    public void RequestMail ()
    {   
        // Make sure the player has an internet connection before allowing them to open the Mailbox
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Make sure the playfab"login" is up to date
            if(CheckLogin())
            {
                BusyScreen.Instance.Show();
                // VerifyLogin calls RequestAccountMail with a flag saying whether the login
                // succeeded.
                KTPlayManager.Instance.VerifyLogin(RequestAccountMail);
            }
        }
        else 
        {
            ShowErrorAndQuit(PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoInternet).GetStringDataByIndex(GameManager.language));
        }
    }

    void RequestAccountMail(bool result)
    {
        if(result)
        {
            GetUserInventoryRequest request = new GetUserInventoryRequest();
            
            PlayFabClientAPI.GetUserInventory(request, 
                obj => { 
                        // The response replaces the whole cached list, so RenderMailbox clears any
                        // rows drawn from an older list.
                        inventory = obj.Inventory;
                        ReportMailboxContent();
                        RenderMailbox(); },
                obj => { ShowErrorAndQuit(obj.ErrorMessage); });
        }
        else 
        {
            ShowErrorAndQuit("PFAB-Mail: Login failed");
        }
    }

    [ContextMenu("Render Mailbox")]
    void RenderMailbox()
    {   
        // Rows from an earlier render are destroyed so they cannot pile up or drift away from the
        // new inventory.
        ClearItemInstanceList();

        // Iterate in reverse order so the items can be removed from the list
        for(int i = inventory.Count - 1; i >= 0; i --)
        {  
            // If it is StarterPack, remove it from the inventory
            if(inventory[i].ItemClass == "StarterPack")
            {
                // Consume Item so that a player only gets a nullpack once
                // No reward generated, no listings
                ConsumeItemRequest request = new ConsumeItemRequest {
                    ItemInstanceId = inventory[i].ItemInstanceId, 
                    ConsumeCount = 1 };

                // The item is consumed without waiting and without a reward, and both callbacks
                // only log, so the entry is dropped locally whatever the server answers.
                PlayFabClientAPI.ConsumeItem(
                    request, 
                    obj => {Debug.Log("Removed StarterPack");}, 
                    obj => {Debug.Log("Removed StarterPack");});

                // Remove item from inventory list
                inventory.RemoveAt(i);
            }
        }

        // Populate Mailbox
        for(int i = 0; i < inventory.Count; i ++)
        {
            // Adding rows in inventory order keeps itemsInstanceList[i] paired with inventory[i],
            // and RefreshMailbox depends on that pairing.
            GameObject newItem = GameObject.Instantiate(mailboxItemTemplate, contentPanel);
            newItem.GetComponent<MailboxItem>().RenderItem(inventory[i]);
            itemsInstanceList.Add(newItem);
        }

        MenuEventManager.Instance.ShowMenu("MailboxMenu");
        BusyScreen.Instance.Hide();
    }

    public void RefreshMailbox (ItemInstance lastConsumedItem)
    {
        // The claimed entry is found by reference, and the entry and row at the same index are
        // removed, so claiming the third item removes index 2 from both lists.
        int index = inventory.IndexOf(lastConsumedItem);
        inventory.RemoveAt(index);

        GameObject itemToRemove = itemsInstanceList[index];
        itemsInstanceList.RemoveAt(index);
        Destroy(itemToRemove);

        ReportMailboxContent();
    }

    void ClearItemInstanceList ()
    {
        foreach (GameObject _i in itemsInstanceList)
        {
            Destroy(_i);
        }
        itemsInstanceList = new List<GameObject>();
    }

    public ItemInstance GetItemAtIndex (int index)
    {
        return inventory[index];
    }

    public void CloseMailbox ()
    {   
        // The content is reported again on close so listeners see the count left after any claims.
        ReportMailboxContent();
        MenuEventManager.Instance.HideMenu("MailboxMenu");
    }

    void ReportMailboxContent ()
    {
        if (inventory.Any(i => i.ItemClass != "StarterPack"))
        {
            PlayerActionTracker.Instance.ReportAction (PlayerAction.OnMailboxFilled);
        } 
        else 
        {
            PlayerActionTracker.Instance.ReportAction (PlayerAction.OnMailboxEmpty);
        }
    }

    bool CheckLogin ()
    {
        // Only the cached flag is read, and when it is false the error is shown and the request
        // stops.
        if(PlayFabManager.loggedIn)
        {
            return true;
        }
        
        ShowErrorAndQuit("Not Logged In");
        return false;
    }

    /** @brief Used to show a popup when an error occurs, and then close the mailbox
     * 	@param message The error to show in the popup.
     */
    public void ShowErrorAndQuit (string message)
    {   
        BusyScreen.Instance.Hide();
        MenuEventManager.Instance.HideMenu("MailboxMenu");

        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), 
            message));
    }
}
