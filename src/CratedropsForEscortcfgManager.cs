/*
 * Loads two escort tables once, on the first Instance() call, and answers lookups by ID on each. A
 * crate drop row describes the reward at a progress node for a level range: base exp and coin
 * amounts, a per-level parameter for each, and two item IDs with counts. An escort row gives the
 * goblin and carriage hit points of its escort ID.
 */
using System.Collections.Generic;

/// <summary>
/// The escort tables, loaded on the first Instance() call: the progress rewards (crate drops) by ID
/// and the escort tasks by ID.
/// </summary>
public class CratedropsForEscortcfgManager
{
    private const string CRATEDROPS_CSV_PATH = "cratedropsForEscort_mobile";
    private const string ESCORT_CSV_PATH = "escort_mobile";

    private static CratedropsForEscortcfgManager ms_Instance;

    /// <summary>
    /// The keys are int, from the id cell. The escort table below uses uint keys, so the two
    /// getters take different key types.
    /// </summary>
    private Dictionary<int, CratedropsForEscortcfg> m_CratedropsDict = new Dictionary<int, CratedropsForEscortcfg>();
    private Dictionary<uint, EscortConfig> m_EscortDict = new Dictionary<uint, EscortConfig>();

    public static CratedropsForEscortcfgManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new CratedropsForEscortcfgManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CRATEDROPS_CSV_PATH, true))
        {
            CratedropsForEscortcfg cfg = new CratedropsForEscortcfg();
            cfg.id = int.Parse(sc["id"]);
            cfg.ProgressNode = int.Parse(sc["ProgressNode"]);
            cfg.level_min = int.Parse(sc["level_min"]);
            cfg.level_max = int.Parse(sc["level_max"]);
            // uint.Parse throws on a negative or non-number cell, which stops the load in the
            // first Instance() call.
            cfg.RewardExpNum = uint.Parse(sc["RewardExpNum"]);
            cfg.levelExpPar = uint.Parse(sc["levelExpPar"]);
            cfg.RewardCoinNum = uint.Parse(sc["RewardCoinNum"]);
            cfg.levelCoinPar = uint.Parse(sc["levelCoinPar"]);
            cfg.RewardItemID_0 = uint.Parse(sc["RewardItemID_0"]);
            cfg.RewardItemNum_0 = uint.Parse(sc["RewardItemNum_0"]);
            cfg.RewardItemID_1 = uint.Parse(sc["RewardItemID_1"]);
            cfg.RewardItemNum_1 = uint.Parse(sc["RewardItemNum_1"]);
            // A repeated id keeps the last row.
            m_CratedropsDict[cfg.id] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(ESCORT_CSV_PATH, true))
        {
            EscortConfig cfg = new EscortConfig();
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.GoblinsHP = uint.Parse(sc["GoblinsHP"]);
            cfg.CarriageHP = uint.Parse(sc["CarriageHP"]);
            m_EscortDict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// The progress reward of that ID; null for an unknown one.
    /// </summary>
    public CratedropsForEscortcfg getCSVConfig(int iID)
    {
        CratedropsForEscortcfg cfg;
        // A missing ID leaves cfg null.
        m_CratedropsDict.TryGetValue(iID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for an unknown escort ID.
    /// </summary>
    public EscortConfig getEscortcfg(uint uiEscortID)
    {
        EscortConfig cfg;
        m_EscortDict.TryGetValue(uiEscortID, out cfg);
        return cfg;
    }
}
