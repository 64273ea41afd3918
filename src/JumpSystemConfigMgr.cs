using System.Collections.Generic;

/// <summary>
/// The feature jump table, loaded when the singleton is created and looked up by jump ID.
/// </summary>
public class JumpSystemConfigMgr : TSingleton<JumpSystemConfigMgr>
{
    private const string CSV_PATH = "jumpSystem_mobile";

    private Dictionary<int, JumpSystemConfig> m_Dict = new Dictionary<int, JumpSystemConfig>();

    public JumpSystemConfigMgr()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            JumpSystemConfig cfg = new JumpSystemConfig();
            cfg.mId = int.Parse(sc["ID"]);
            cfg.mLevelLimit = int.Parse(sc["LevelLimit"]);
            cfg.mNeedServerCallback = sc["NeedServerCallback"] == "1";
            cfg.mNeedCloseAll = sc["NeedCloseAll"] == "1";
            cfg.mCallMethod = sc["CallMethod"];
            cfg.mMenuType = int.Parse(sc["MenuType"]);
            cfg.mCallMenuMethod = sc["CallMenuMethod"];
            m_Dict[cfg.mId] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown jump.
    /// </summary>
    public JumpSystemConfig GetJumpSystemCfg(int iID)
    {
        JumpSystemConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
