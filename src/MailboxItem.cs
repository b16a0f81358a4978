/*
 * Displays one inventory entry in the mailbox and claims it. Everything shown comes from the
 * entry's ItemClass string. Its prefix picks the reward type, the part after the first period
 * gives the quantity, and for loot the digits between the leading letter and that period give the
 * loot id. A claim either consumes one of the entry and grants the matching reward, or, for
 * containers, unlocks the container on the server and reloads the whole mailbox. The busy screen
 * shown at the start of a claim is hidden by RewardPlayer, by the mailbox render, or by the
 * manager's error handler.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class MailboxItem : MonoBehaviour
{
    /// <summary>
    /// RenderItem sets this, and every getter below reads its ItemClass, so none of them may be
    /// called before the item is rendered.
    /// </summary>
    private ItemInstance itemData; 

    [Header("Elements")]
    [SerializeField] private Image itemIcon;
    [SerializeField] private Text itemQuantity;
    [SerializeField] private Text annotation;

    public void RenderItem (ItemInstance i)
    {
        itemData = i;
        annotation.text = GetItemDescription();

        switch(GetItemType())
        {
            case RewardType.CRYSTAL:
                itemIcon.sprite = LootDataUtility.Instance.GetCrystalIcon();
            break;
            case RewardType.COIN:
                itemIcon.sprite = LootDataUtility.Instance.GetCoinIcon();
            break;
            case RewardType.LOOT:
                itemIcon.sprite = LootDataUtility.Instance.GetIcon(GetLootType());
            break;
            case RewardType.CONTAINER:
                itemIcon.sprite = LootDataUtility.Instance.GetContainerIcon();
            break;
            default:
                Debug.Log("<color=yellow>UNDEFINED ITEM</color>");
            break;
        }

        // Containers always show "x1", while other items show the number after the first period,
        // for example "x50" for the class "CRY.50".
        itemQuantity.text = "x" + GetItemQuantity();

        this.gameObject.SetActive(true); 
    }

    [ContextMenu("Test Claim Item")]
    public void TestClaimItem ()
    {
        ClaimItem();
    }

    public void ClaimItem ()
    {   
        BusyScreen.Instance.Show();    
        
        // Every non-container item goes through the consume path, and only containers are unlocked
        // instead.
        if(GetItemType() != RewardType.CONTAINER)
        {
            ConsumeItemRequest request = new ConsumeItemRequest {
            ConsumeCount = 1, 
            ItemInstanceId = itemData.ItemInstanceId};
            
            PlayFabClientAPI.ConsumeItem(request, obj => {
                RewardPlayer ();
                // This removes the entry and its row from the manager's lists rather than
                // reloading everything.
                MailboxManager.Instance.RefreshMailbox (itemData);
                }, obj => {
                    MailboxManager.Instance.ShowErrorAndQuit (obj.ErrorMessage);
                }, null, null);
        }
        else 
        {
            UnlockContainerItemRequest req = new UnlockContainerItemRequest {
                CatalogVersion = "Master",
                ContainerItemId = itemData.ItemId
            };

            PlayFabClientAPI.UnlockContainerItem(req, obj => {
                // Opening a container changes the inventory, so the whole mailbox is requested
                // again rather than one row being removed.
                MailboxManager.Instance.RequestMail();
            }, obj => {
               MailboxManager.Instance.ShowErrorAndQuit(obj.ErrorMessage);
            }, null, null);
        }
    }

    void RewardPlayer ()
    {
        BusyScreen.Instance.Hide();

        Reward item;
        item = new Reward();
        item.rewardType = GetItemType();  
        item.quantity = GetItemQuantity();
        if(item.rewardType == RewardType.LOOT)
        {
            item.loot = GetLootType();
        }

        // One reward of the item's type and quantity is granted, and loot is set only for LOOT
        // items.
        RewardManager.Instance.InitializeAndSaveRewards(new List<Reward>{item}, Rarity.COMMON, true);
        RewardManager.Instance.ShowRewardMenu(true);
    }

    RewardType GetItemType ()
    {
        // This is checked before the three-letter prefixes, so any class starting with "L" is
        // loot. A class that does not start with "L" must be at least three characters long, or
        // Substring throws.
        if(itemData.ItemClass.Substring(0,1) == "L")
        {
            return RewardType.LOOT;
        }

        switch (itemData.ItemClass.Substring(0,3))
        {
            case "CRY":
                return RewardType.CRYSTAL;
            case "HCO":
                return RewardType.COIN;
            case "PRZ":
                return RewardType.CONTAINER;
            case "DVG":
                return RewardType.CONTAINER;
            case "Sta":
                return RewardType.NULLPACK;
            // An unknown prefix logs an error and falls back to COIN.
            default:
                Debug.LogError("<color=yellow>UNDEFINED ITEM</color>");
                return RewardType.COIN;
        }
    }

    Loot GetLootType ()
    {
        // For example, "L12.5" becomes "12.5", with the period at index 2, giving loot 12.
        // int.Parse throws if the text before the period is not a number, and a class with no
        // period makes Substring throw.
        string lootString = itemData.ItemClass.Substring(1);
        int firstPeriod = lootString.IndexOf(".");
        string lootNumber = lootString.Substring(0, firstPeriod);
        int loot = int.Parse(lootNumber);
        return (Loot)loot;
    }

    int GetItemQuantity ()
    {
        if(GetItemType() == RewardType.CONTAINER || GetItemType() == RewardType.NULLPACK)
        {
            return 1;
        }

        // For "L12.5" the period is at index 3 and "5" is parsed, so the text after the first
        // period must be a whole number.
        int firstPeriod = itemData.ItemClass.IndexOf(".");
        string quantity = itemData.ItemClass.Substring(firstPeriod+1);
        return int.Parse(quantity);
    }

    string GetItemDescription ()
    {
        string description = string.Empty;
        RewardType t = GetItemType();

        if(t != RewardType.CONTAINER)
        { 
            string itemType = string.Empty;
            switch (t)
            {
                case RewardType.COIN:
                    itemType = UIDB.Instance.GetRow(UIDB.rowIds.HexCoins).GetStringDataByIndex(GameManager.language);
                break;
                case RewardType.CRYSTAL:
                    itemType = UIDB.Instance.GetRow(UIDB.rowIds.HexCrystals).GetStringDataByIndex(GameManager.language);
                break;
                case RewardType.LOOT:
                    itemType = LootDataUtility.Instance.GetLootDisplayName(GetLootType());
                break;
                default:
                    Debug.LogError("<color=yellow>UNDEFINED ITEM</color>");
                break;
            }

            // The localized item name fills the {0} slot of the localized mailbox line, and if the
            // type matched no case, itemType stays empty.
            description = string.Format (UIDB.Instance.GetRow(UIDB.rowIds.MailboxItem).GetStringDataByIndex(GameManager.language), itemType);
        }
        else
        {
            // Prize07 is the fallback for any container whose suffix matches no case below.
            UIDB.rowIds row = UIDB.rowIds.Prize07;

            if (itemData.ItemClass.Substring(0,3) == "PRZ")
            {
                // This switches on the two-digit suffix after the prefix, so "PRZ03" gives "03"
                // and Prize03.
                switch (itemData.ItemClass.Substring(3))
                {
                    case "01":
                        row = UIDB.rowIds.Prize01;
                    break;
                    case "02":
                        row = UIDB.rowIds.Prize02;
                    break;
                    case "03":
                        row = UIDB.rowIds.Prize03;
                    break;
                    case "04":
                        row = UIDB.rowIds.Prize04;
                    break;
                    case "05":
                        row = UIDB.rowIds.Prize05;
                    break;
                    case "06":
                        row = UIDB.rowIds.Prize06;
                    break;
                    case "07":
                        row = UIDB.rowIds.Prize07;
                    break;
                    default:
                        Debug.LogError("<color=yellow>UNDEFINED ITEM</color>");
                    break;
                }
            }
            else if (itemData.ItemClass.Substring(0,3) == "DVG")
            {
                switch (itemData.ItemClass.Substring(3))
                {
                    case "01":
                        row = UIDB.rowIds.DevGiftThanks;
                    break;
                    case "02":
                        row = UIDB.rowIds.DevGiftSorry;
                    break;
                    default:
                        Debug.LogError("<color=yellow>UNDEFINED ITEM</color>");
                    break;
                }
            }

            description = UIDB.Instance.GetRow(row).GetStringDataByIndex(GameManager.language);
            // This turns the literal backslash-n pairs in the localized text into real line
            // breaks.
            description = description.Replace("\\n", System.Environment.NewLine);
        }
        return description;
    }
}
