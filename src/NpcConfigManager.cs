using System.Collections.Generic;

/// <summary>
/// The NPC table, loaded on the first Instance() call and looked up by NPC ID.
/// </summary>
public class NpcConfigManager
{
    private const string CSV_PATH = "npc_mobile";

    private static NpcConfigManager ms_Instance;

    private Dictionary<int, NpcConfig> m_Dict = new Dictionary<int, NpcConfig>();

    public static NpcConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new NpcConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            NpcConfig cfg = new NpcConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.ActorCfgID = int.Parse(sc["ActorCfgID"]);
            cfg.DialogID = uint.Parse(sc["DialogID"]);
            // The screen is written as its E_UINameType number; 0 (Unknow) opens none.
            cfg.FunctionUI = (GUIMenuConfig.E_UINameType)int.Parse(sc["FunctionUI"]);
            cfg.FuncCondition = int.Parse(sc["FuncCondition"]);
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public NpcConfig GetNpcConfig(int iNpcID)
    {
        NpcConfig cfg;
        m_Dict.TryGetValue(iNpcID, out cfg);
        return cfg;
    }
}
