using System.Collections.Generic;

/// <summary>
/// The item mall table, loaded on the first Instance() call and looked up by goods index or by the
/// item sold.
/// </summary>
public class ItemMallConfigManager
{
    private const string CSV_PATH = "itemMall_mobile";

    private static ItemMallConfigManager ms_Instance;

    private List<ItemMallConfig> m_List = new List<ItemMallConfig>();

    public static ItemMallConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ItemMallConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            ItemMallConfig cfg = new ItemMallConfig();
            cfg.Index = int.Parse(sc["Index"]);
            cfg.ItemId = int.Parse(sc["ItemId"]);
            cfg.ItemName = sc["ItemName"];
            cfg.StoreType = int.Parse(sc["StoreType"]);
            cfg.UnitPrice = uint.Parse(sc["UnitPrice"]);
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// Null for an unknown goods index.
    /// </summary>
    public ItemMallConfig GetConfigByIndex(int iIndex)
    {
        return m_List.Find(cfg => cfg.Index == iIndex);
    }

    /// <summary>
    /// The first goods entry that sells the item, for buying it on the player's behalf; null when
    /// the mall does not sell it.
    /// </summary>
    public ItemMallConfig GetItemCfgListByBuyTypeForAutoBuy(int iItemID)
    {
        return m_List.Find(cfg => cfg.ItemId == iItemID);
    }
}
