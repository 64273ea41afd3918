/*
 * Loads the tower buff table once into a dictionary keyed by buff ID and answers lookups from it.
 * Instance creates the single manager through the private constructor and runs _Init before
 * returning it.
 */
using System.Collections.Generic;
using System.Globalization;

public class TowerBuffConfigManager
{
    private static TowerBuffConfigManager ms_Instance = null;
    private const string TOWER_BUFF_CONFIG = "TowerBufAtt_mobile";

    private Dictionary<uint, TowerBuffConfig> m_Dict = new Dictionary<uint, TowerBuffConfig>();

    private TowerBuffConfigManager()
    {

    }

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public Dictionary<uint, TowerBuffConfig> Dict
    {
        get { return m_Dict; }
    }

    public static TowerBuffConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new TowerBuffConfigManager();
            ms_Instance._Init();
        }
        return ms_Instance;
    }

    void _Init()
    {
        SingleContent[] sc = CSVHelper.ReadConfigFromCSV(TOWER_BUFF_CONFIG, true);
        foreach (var datas in sc)
        {
            TowerBuffConfig buffConfigConfig = new TowerBuffConfig();

            if (!string.IsNullOrEmpty(datas["ID"]))
            {
                buffConfigConfig.ID = uint.Parse(datas["ID"]);
            }
            if (!string.IsNullOrEmpty(datas["Buff1"]))
            {
                buffConfigConfig.Buff1 = int.Parse(datas["Buff1"]);
            }
            if (!string.IsNullOrEmpty(datas["Factor1"]))
            {
                // Factor columns hold percentages, so a cell of "25" becomes 0.25f.
                // InvariantCulture fixes the decimal separator as '.', so "12.5" parses the same
                // under any device locale.
                buffConfigConfig.Rate1 = float.Parse(datas["Factor1"], CultureInfo.InvariantCulture) * 0.01f;
            }
            if (!string.IsNullOrEmpty(datas["Buff2"]))
            {
                buffConfigConfig.Buff2 = int.Parse(datas["Buff2"]);
            }
            if (!string.IsNullOrEmpty(datas["Factor2"]))
            {
                buffConfigConfig.Rate2 = float.Parse(datas["Factor2"], CultureInfo.InvariantCulture) * 0.01f;
            }
            if (!string.IsNullOrEmpty(datas["Buff3"]))
            {
                buffConfigConfig.Buff3 = int.Parse(datas["Buff3"]);
            }
            if (!string.IsNullOrEmpty(datas["Factor3"]))
            {
                // Same percent to fraction step.
                buffConfigConfig.Rate3 = float.Parse(datas["Factor3"], CultureInfo.InvariantCulture)*0.01f;
            }
            if (!string.IsNullOrEmpty(datas["cost"]))
            {
                buffConfigConfig.Cost =int.Parse(datas["cost"]);
            }
            // Uses indexer assignment rather than Add, so a repeated ID replaces the earlier row.
            // Rows with an empty ID all share key 0, so only the last of them remains.
            m_Dict[buffConfigConfig.ID] = buffConfigConfig;
        }
    }

    public TowerBuffConfig GetTowerBuffConfig(uint uiID)
    {
        // Returns null instead of throwing when the ID is absent.
        if (m_Dict.ContainsKey(uiID))
        {
            return m_Dict[uiID];
        }
        return null;
    }
}
