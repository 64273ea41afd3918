using System.Collections.Generic;

/// <summary>
/// The treasure box tables, loaded on the first Instance() call: the prizes by ID and the draw pages
/// (LotteryPaper) with their prices.
/// </summary>
public class OpenValueableboxConfigManager
{
    private const string ITEM_CSV_PATH = "openValueableboxItem_mobile";
    private const string PAPER_CSV_PATH = "openValueableboxPaper_mobile";

    private static OpenValueableboxConfigManager ms_Instance;

    private Dictionary<uint, OpenValueableboxConfig> m_ItemDict = new Dictionary<uint, OpenValueableboxConfig>();
    private Dictionary<int, LotteryPaper> m_PaperDict = new Dictionary<int, LotteryPaper>();

    public static OpenValueableboxConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new OpenValueableboxConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(ITEM_CSV_PATH, true))
        {
            OpenValueableboxConfig cfg = new OpenValueableboxConfig();
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.itemName = sc["itemName"];
            cfg.itemRare = int.Parse(sc["itemRare"]);
            m_ItemDict[cfg.ID] = cfg;
        }

        // The price of one draw and of ten draws on each page.
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(PAPER_CSV_PATH, true))
        {
            LotteryPaper paper = new LotteryPaper();
            paper.useCrystalNum_1 = uint.Parse(sc["useCrystalNum_1"]);
            paper.useCrystalNum_10 = uint.Parse(sc["useCrystalNum_10"]);
            m_PaperDict[int.Parse(sc["paper"])] = paper;
        }
    }

    /// <summary>
    /// Null for an unknown prize.
    /// </summary>
    public OpenValueableboxConfig getitemcfg(uint uiID)
    {
        OpenValueableboxConfig cfg;
        m_ItemDict.TryGetValue(uiID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for an unknown page.
    /// </summary>
    public LotteryPaper getLotteryPaper(int iPaper)
    {
        LotteryPaper paper;
        m_PaperDict.TryGetValue(iPaper, out paper);
        return paper;
    }
}
