using System.Collections.Generic;

/// <summary>
/// The back key table, loaded when the singleton is created and looked up by screen
/// (GUIMenuConfig.E_UINameType number).
/// </summary>
public class AndroidBackMenuConfigManager : TSingleton<AndroidBackMenuConfigManager>
{
    private const string CSV_PATH = "androidBackMenu_mobile";

    private Dictionary<int, AndroidBackMenuConfig> m_Dict = new Dictionary<int, AndroidBackMenuConfig>();

    public AndroidBackMenuConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            AndroidBackMenuConfig cfg = new AndroidBackMenuConfig();
            cfg.menuType = int.Parse(sc["menuType"]);
            cfg.closeFunction = sc["closeFunction"];
            cfg.openFunction = sc["openFunction"];
            cfg.openUICtrlMenuType = int.Parse(sc["openUICtrlMenuType"]);
            m_Dict[cfg.menuType] = cfg;
        }
    }

    /// <summary>
    /// Null for a screen the back key does not handle.
    /// </summary>
    public AndroidBackMenuConfig GetMenuCfg(int iMenuType)
    {
        AndroidBackMenuConfig cfg;
        m_Dict.TryGetValue(iMenuType, out cfg);
        return cfg;
    }

    public bool IsAndroidBackMenu(int iMenuType)
    {
        return m_Dict.ContainsKey(iMenuType);
    }
}
