using System.Collections.Generic;

/// <summary>
/// The table of the scenes that come in asset bundles, loaded on the first Instance() call.
/// </summary>
public class BundleScenesConfigManager
{
    private const string CSV_PATH = "bundleScenes_mobile";

    private static BundleScenesConfigManager ms_Instance;

    private Dictionary<string, string> m_Dict = new Dictionary<string, string>();

    public static BundleScenesConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new BundleScenesConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            m_Dict[sc["Scene"]] = sc["BundlePath"];
        }
    }

    /// <summary>
    /// The bundle the scene comes in, or null for a scene built into the game.
    /// </summary>
    public string checkInBundle(string strScene)
    {
        string strPath;
        m_Dict.TryGetValue(strScene, out strPath);
        return strPath;
    }
}
