// Unity 
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using System;

/// <summary>
/// Scene singleton that maps loot types to sprites in one atlas and to localized names.
/// </summary>
public class LootDataUtility : MonoBehaviour
{
    #region Singleton

    private static LootDataUtility _instance;

    public static LootDataUtility Instance
    {
        get { return _instance; }
    }

    private void Awake()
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

    #endregion

    [SerializeField] private SpriteAtlas lootAtlas;

    /// <summary>
    /// Sprite names in the atlas must equal the Loot member names.
    /// </summary>
    public Sprite GetIcon(Loot lootType)
    {
        return lootAtlas.GetSprite(lootType.ToString());
    }

    public Sprite GetCoinIcon()
    {
        return lootAtlas.GetSprite("HexCoin");
    }

    public Sprite GetCrystalIcon()
    {
        return lootAtlas.GetSprite("HexCrystal");
    }

    public Sprite GetContainerIcon()
    {
        return lootAtlas.GetSprite("Container");
    }

    public Sprite GetMedalIcon()
    {
        return lootAtlas.GetSprite("Medal");
    }

    /// <summary>
    /// Casts by number, so Loot and LootDB.rowIds must share a value for each loot type.
    /// </summary>
    public Google2u.LootDB.rowIds GetLootName(Loot lootType)
    {
        int id = (int)lootType;

        return (Google2u.LootDB.rowIds)id;
    }

    /// <summary>
    /// Uses the same numeric cast as GetLootName, then reads the row's text for the current
    /// language.
    /// </summary>
    public string GetLootDisplayName(Loot lootType)
    {
        int id = (int)lootType;

        return Google2u.LootDB.Instance.GetRow((Google2u.LootDB.rowIds)id).GetStringDataByIndex(GameManager.language);
    }

    /// <summary>
    /// Counts every name in Loot, Loot.None included.
    /// </summary>
    public static int totalDatabaseLoot
    {
        get { return Enum.GetNames(typeof(Loot)).Length; }
    }
}
