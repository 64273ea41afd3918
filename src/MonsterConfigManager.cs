/*
 * Builds an in-memory table of monster settings from the monster_mobile CSV and serves lookups by
 * integer ID. Instance() creates the single object on first use and fills it once through
 * InitCSVConfig, which turns each row's columns into a MonsterConfig keyed by its ID; later calls
 * reuse that table.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The monster table, loaded on the first Instance() call and looked up by monster ID.
/// </summary>
public class MonsterConfigManager
{
    private const string CSV_PATH = "monster_mobile";

    private static MonsterConfigManager ms_Instance;

    private Dictionary<int, MonsterConfig> m_Dict = new Dictionary<int, MonsterConfig>();

    public static MonsterConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new MonsterConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            MonsterConfig cfg = new MonsterConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.Level = int.Parse(sc["Level"]);
            cfg.Exp = int.Parse(sc["Exp"]);
            cfg.ActorCfgID = int.Parse(sc["ActorCfgID"]);
            cfg.MonsterType = (EMonsterType)int.Parse(sc["MonsterType"]);
            // Only the exact text 1 sets the flag; 0, an empty cell or the word true all give
            // false.
            cfg.Isitem = sc["Isitem"] == "1";
            // Invariant culture makes 1.5 parse as 1.5 even where the device locale writes
            // decimals with a comma; the int columns above are parsed without it.
            cfg.RingScale = float.Parse(sc["RingScale"], CultureInfo.InvariantCulture);
            cfg.QteID = int.Parse(sc["QteID"]);
            cfg.Skills = CSVHelper.ArrayDataConvertToUint(CSVHelper.ConvertToArrayData(sc["Skills"]));
            cfg.MaxHP = float.Parse(sc["MaxHP"], CultureInfo.InvariantCulture);
            cfg.MaxMP = float.Parse(sc["MaxMP"], CultureInfo.InvariantCulture);
            cfg.AtkFinal = float.Parse(sc["AtkFinal"], CultureInfo.InvariantCulture);
            cfg.Hit = float.Parse(sc["Hit"], CultureInfo.InvariantCulture);
            // The indexer is used rather than Add, so a repeated ID keeps the later row instead of
            // throwing.
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public MonsterConfig GetMonsterConfigFromCSV(int iMonsterID)
    {
        MonsterConfig cfg;
        m_Dict.TryGetValue(iMonsterID, out cfg);
        return cfg;
    }
}
