/*
 * Shows the special-event shop: one card per event item, cloned from a template the first time the
 * shop is enabled, plus a counter for the event's featured loot. While enabled, it listens to
 * PlayerActionTracker and refreshes the counter whenever loot changes. CloseEventShop returns to
 * the event menu or the hub depending on the event state.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using System.Collections.Generic;

public class EventShopManager : MonoBehaviour
{
    private bool isInitialized = false;
    public GameObject itemTemplate;
    public RectTransform contentPanel;
    public RectTransform cardRoot;
    List<GameObject> itemList = new List<GameObject>();

    [Header("Loot Counter")]
    public SpriteAtlas lootAtlas;
    public Text lootCountLabel;
    public Image lootIcon;

    //Singleton
    static EventShopManager _instance;
    public static EventShopManager Instance { get{ return _instance; } }

    // Use this for initialization
    void Awake ()
    {
        // Keeps the first instance as the singleton; a later copy destroys its own GameObject.
        if(_instance == null)
        {
            _instance = this;
        }
        
        if(_instance != this)
        {
            Destroy(gameObject);
        }
    }

    void OnEnable()
    {
        // Cards are built on the first enable only; later enables just reset contentPanel to its
        // origin and refresh the counter.
        InitializeShopItems();

        contentPanel.anchoredPosition = Vector2.zero;

        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
        UpdateLootCounter();
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    void OnDestroy()
    {
        // Removing the handler again on destroy is harmless if OnDisable already removed it.
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }


    /// <summary>
    /// Each item gets a clone under cardRoot, named by its index and given its data and index
    /// through Purchasable. The template is hidden afterwards, and the layout is rebuilt at once so
    /// card sizes are correct this frame. Because the build runs once, items added to the list
    /// later are not shown.
    /// </summary>
    public void InitializeShopItems()
    {
        if(!isInitialized)
        {
            isInitialized = true;
            for (int i = 0; i < SpecialEventManager.Instance.eventItemsList.list.Count; i++)
            {
                GameObject g = Instantiate(itemTemplate, cardRoot.transform);
                itemList.Add(g);
                g.name = string.Format("EventCard {0}", i);
                g.SetActive(true);
                g.GetComponent<Purchasable>().InitializeFromData(SpecialEventManager.Instance.eventItemsList.list[i], i);
            }
            itemTemplate.SetActive(false);

            LayoutRebuilder.ForceRebuildLayoutImmediate(cardRoot);
        }
    }

    void HandlePlayerAction(PlayerAction act, params string[] param)
    {
        if(act == PlayerAction.OnUpdateLoot)
        {
            UpdateLootCounter();
        }
    }

    void UpdateLootCounter()
    {
        // The atlas sprite name is the event loot's enum name.
        lootIcon.sprite = lootAtlas.GetSprite(SpecialEventManager.Instance.eventData.eventLoot.ToString());
        lootCountLabel.text = LootDataManager.Instance.GetLootQuantity(SpecialEventManager.Instance.eventData.eventLoot).ToString();
    }


    public void CloseEventShop()
    {
        // Active returns to EventMenu, and PostGame only hides the shop and reports the hub view.
        // Any other state logs an error and leaves the shop open.
        switch(SpecialEventManager.Instance.state)
        {
            case SpecialEventStatus.Active:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewSpecialEventMenu);
                MenuEventManager.Instance.ShowMenu("EventMenu");
                MenuEventManager.Instance.HideMenu("EventShopMenu");
                break;

            case SpecialEventStatus.PostGame:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewMainHub);
                MenuEventManager.Instance.HideMenu("EventShopMenu");
                break;

            default:
                Debug.LogError("Event shop error");
                break;
        }
    }

}
