using System.Collections.Generic;

/// <summary>
/// The strengthening milestone gifts (forgingEquip_mobile), in table order, loaded on the first
/// Instance() call; their claimed flags are the player's, set as the server sends them.
/// </summary>
public class ForgingEquipConfigManager
{
    private const string CSV_PATH = "forgingEquip_mobile";

    private static ForgingEquipConfigManager ms_Instance;

    private List<ForgingEquipConfig> m_List = new List<ForgingEquipConfig>();

    public static ForgingEquipConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ForgingEquipConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    public List<ForgingEquipConfig> Data
    {
        get { return m_List; }
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            ForgingEquipConfig cfg = new ForgingEquipConfig();
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.ForgingGrade = int.Parse(sc["ForgingGrade"]);
            cfg.Item1ID = uint.Parse(sc["Item1_ID"]);
            cfg.Item1Num = uint.Parse(sc["Item1_Num"]);
            cfg.Item2ID = uint.Parse(sc["Item2_ID"]);
            cfg.Item2Num = uint.Parse(sc["Item2_Num"]);
            cfg.Item3ID = uint.Parse(sc["Item3_ID"]);
            cfg.Item3Num = uint.Parse(sc["Item3_Num"]);
            m_List.Add(cfg);
        }
    }
}
