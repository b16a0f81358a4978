/*
 * Builds the loot panel with one block per loot type and refreshes them when loot changes or the
 * loot menu is viewed. Start delays creation by 0.2 seconds, and the blocks are then kept in a
 * list that each refresh walks. Player actions arrive through the tracker's static event, which is
 * subscribed only while this object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LootPanelManager : MonoBehaviour
{
    private static LootPanelManager _instance;
    public static LootPanelManager Instance { get { return _instance; } }

    public GameObject lootBlockPrefab;
    public RectTransform lootRoot;

    private List<LootBlock> lootBlockList = new List<LootBlock>();

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        Invoke("InitializeLootPanelManager", 0.2f);
    }

    private void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    private void InitializeLootPanelManager()
    {
        // Starts at 1, so loot value 0 gets no block. With a total of 5, blocks are made for loot
        // 1 through 4, and block i-1 holds loot i.
        for (int i = 1; i < LootDataUtility.totalDatabaseLoot; i++)
        {
            GameObject lootBlock = Instantiate(lootBlockPrefab, lootRoot.transform);

            lootBlockList.Add(lootBlock.GetComponent<LootBlock>());
            lootBlockList[i - 1].Initialize((Loot)i);
        }

        LayoutRebuilder.ForceRebuildLayoutImmediate(lootRoot);
    }

    public void HandlePlayerAction(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnUpdateLoot:
                RefreshAllLoot();
                break;

            case PlayerAction.OnViewLootMenu:
                RefreshAllLoot();
                break;

            default:
                break;
        }
    }

    public void RefreshAllLoot()
    {
        StartCoroutine(RefreshAllLootRoutine());
    }

    IEnumerator RefreshAllLootRoutine()
    {
        // The refresh runs one frame after the request.
        yield return null;
        
        for (int i = 0; i < lootBlockList.Count; i++)
        {
            lootBlockList[i].Refresh();
        }

        // Rebuilds the layout at once so hidden blocks no longer take up space.
        LayoutRebuilder.ForceRebuildLayoutImmediate(lootRoot);

        StopAllCoroutines();
    }
}
