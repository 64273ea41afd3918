/*
 * Reads the treasure hunt's mine table once and keeps each row under its ID. The first Instance()
 * call makes the one manager and fills it; GetMineConfig then looks a mine up in that dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// The mine table of the treasure hunt, loaded on the first Instance() call; mines are numbered
/// from 1.
/// </summary>
public class ScoopMineConfigmanager
{
    private const string CSV_PATH = "scoopMine_mobile";

    private static ScoopMineConfigmanager ms_Instance;

    private Dictionary<int, ScoopMineConfig> m_Dict = new Dictionary<int, ScoopMineConfig>();

    public static ScoopMineConfigmanager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ScoopMineConfigmanager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            ScoopMineConfig cfg = new ScoopMineConfig();
            // Every cell is read with int.Parse, so a blank or non-numeric cell throws and stops
            // the load.
            cfg.ID = int.Parse(sc["ID"]);
            cfg.CoinPerTenMinu = int.Parse(sc["CoinPerTenMinu"]);
            cfg.ExpPerTenMinu = int.Parse(sc["ExpPerTenMinu"]);
            // Each mine has three drop slots, and each slot is an item ID with its count.
            cfg.FallItem1_ID = int.Parse(sc["FallItem1_ID"]);
            cfg.FallItem1_Num = int.Parse(sc["FallItem1_Num"]);
            cfg.FallItem2_ID = int.Parse(sc["FallItem2_ID"]);
            cfg.FallItem2_Num = int.Parse(sc["FallItem2_Num"]);
            cfg.FallItem3_ID = int.Parse(sc["FallItem3_ID"]);
            cfg.FallItem3_Num = int.Parse(sc["FallItem3_Num"]);
            // A later row with the same ID replaces the earlier one.
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown mine.
    /// </summary>
    public ScoopMineConfig GetMineConfig(int iID)
    {
        ScoopMineConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
