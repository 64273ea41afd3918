/*
 * Loads four CSV tables into memory once and answers lookups on them. Instance() creates the
 * single object and fills it through InitCSVConfig before returning it, so every getter sees
 * loaded tables, and no public member reloads them. Levels and positions are keyed by their own ID
 * and Index cells and chests by the row's ID cell. The random rules live in one object that each
 * row of their table overwrites. A malformed number cell makes a parse throw inside that first
 * Instance() call.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The abyss tables, loaded on the first Instance() call: the levels by ID, the 15 positions, the
/// chest gems by boss power and the rules for drawing the levels of a run.
/// </summary>
public class AbyssLevelConfigManager
{
    /// <summary>
    /// These names are passed to CSVHelper.ReadConfigFromCSV. No table's parsing reads another
    /// table, so the order of the four reads in InitCSVConfig does not matter.
    /// </summary>
    private const string LEVEL_CSV_PATH = "abyssLevel_mobile";
    private const string INDEX_CSV_PATH = "abyssIndex_mobile";
    private const string CHEST_CSV_PATH = "abyssChest_mobile";
    private const string RANDOM_CSV_PATH = "abyssRandom_mobile";

    /// <summary>
    /// Which levels fill the 15 positions: a fixed order until the achievement AbyssAchievementID is
    /// reached, then a draw from one list for positions 1-7 and another for 8-15.
    /// </summary>
    public class AbyssRandomConfig
    {
        public uint AbyssAchievementID;
        public int[] BeforeAchievementOrder;
        public int[] AfterAchievementRandomSrc1_7;
        public int[] AfterAchievementRandomSrc8_15;
    }

    /// <summary>
    /// Null until the first Instance() call, then the one loaded instance for the rest of the run.
    /// </summary>
    private static AbyssLevelConfigManager ms_Instance;

    /// <summary>
    /// Keyed by the ID cell. A repeated ID keeps the last row read, because the indexer overwrites.
    /// </summary>
    private Dictionary<int, AbyssLevelConfig> m_LevelDict = new Dictionary<int, AbyssLevelConfig>();
    private Dictionary<int, AbyssLevelIndexConfig> m_IndexDict = new Dictionary<int, AbyssLevelIndexConfig>();
    /// <summary>
    /// Keyed by the row's ID cell, which is not stored in AbyssLevelChestConfig itself.
    /// GetAbyssLevelChestConfig hands out this same dictionary.
    /// </summary>
    private Dictionary<int, AbyssLevelChestConfig> m_ChestDict = new Dictionary<int, AbyssLevelChestConfig>();
    /// <summary>
    /// Created empty up front, so RandomConfig is never null. Its arrays stay null if the random
    /// table has no rows.
    /// </summary>
    private AbyssRandomConfig m_RandomConfig = new AbyssRandomConfig();

    public static AbyssLevelConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new AbyssLevelConfigManager();
            // Loading runs before the instance is returned, so the getters work on filled tables.
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    public AbyssRandomConfig RandomConfig
    {
        get { return m_RandomConfig; }
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(LEVEL_CSV_PATH, true))
        {
            AbyssLevelConfig cfg = new AbyssLevelConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            // The cell holds the enum's number. A number with no named member still casts without
            // error.
            cfg.LevelType = (EAbyssLevelType)int.Parse(sc["LevelType"]);
            cfg.Desc = sc["Desc"];
            cfg.Desc2 = sc["Desc2"];
            cfg.Desc3 = sc["Desc3"];
            cfg.BossDesc = sc["BossDesc"];
            // InvariantCulture makes a dot the decimal mark whatever the device locale, so 1.5
            // reads as one and a half.
            cfg.PowerFactor = float.Parse(sc["PowerFactor"], CultureInfo.InvariantCulture);
            cfg.IconAtlas = sc["IconAtlas"];
            cfg.Category = sc["Category"];
            cfg.LockIconName = sc["LockIconName"];
            cfg.LevelID = int.Parse(sc["LevelID"]);
            cfg.FightAgainBuff2 = int.Parse(sc["FightAgainBuff2"]);
            cfg.BossPic = sc["BossPic"];
            cfg.RevengeID = int.Parse(sc["RevengeID"]);
            cfg.RevengeNum = int.Parse(sc["RevengeNum"]);
            // A repeated ID replaces the earlier row.
            m_LevelDict[cfg.ID] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(INDEX_CSV_PATH, true))
        {
            AbyssLevelIndexConfig cfg = new AbyssLevelIndexConfig();
            cfg.Index = int.Parse(sc["Index"]);
            cfg.PowerFactor = float.Parse(sc["PowerFactor"], CultureInfo.InvariantCulture);
            cfg.GoldFactor = float.Parse(sc["GoldFactor"], CultureInfo.InvariantCulture);
            cfg.SeeingFactor = float.Parse(sc["SeeingFactor"], CultureInfo.InvariantCulture);
            cfg.IncentivesProps = int.Parse(sc["IncentivesProps"]);
            cfg.amount = int.Parse(sc["amount"]);
            cfg.GemPackage = int.Parse(sc["GemPackage"]);
            cfg.Item1 = int.Parse(sc["Item1"]);
            cfg.Item1Num = int.Parse(sc["Item1Num"]);
            m_IndexDict[cfg.Index] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CHEST_CSV_PATH, true))
        {
            AbyssLevelChestConfig cfg = new AbyssLevelChestConfig();
            cfg.MinimumPower = int.Parse(sc["MinimumPower"]);
            cfg.MaximumPower = int.Parse(sc["MaximumPower"]);
            cfg.GemID = int.Parse(sc["GemID"]);
            // The ID is used only as the key and is not kept on the config object.
            m_ChestDict[int.Parse(sc["ID"])] = cfg;
        }

        // A single row.
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(RANDOM_CSV_PATH, true))
        {
            // Each row overwrites all four fields, so if the table held several rows the last one
            // would win.
            m_RandomConfig.AbyssAchievementID = uint.Parse(sc["AbyssAchievementID"]);
            // The cell is split by ConvertToArrayData and each piece is converted to an int.
            m_RandomConfig.BeforeAchievementOrder = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["BeforeAchievementOrder"]));
            m_RandomConfig.AfterAchievementRandomSrc1_7 = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["AfterAchievementRandomSrc1_7"]));
            m_RandomConfig.AfterAchievementRandomSrc8_15 = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["AfterAchievementRandomSrc8_15"]));
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public AbyssLevelConfig GetAbyssLevelConfig(int iID)
    {
        AbyssLevelConfig cfg;
        // TryGetValue sets cfg to null when the key is missing, so no exception is thrown.
        m_LevelDict.TryGetValue(iID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for a position the table does not hold.
    /// </summary>
    public AbyssLevelIndexConfig GetAbyssLevelIndexConfig(int iIndex)
    {
        AbyssLevelIndexConfig cfg;
        m_IndexDict.TryGetValue(iIndex, out cfg);
        return cfg;
    }

    public Dictionary<int, AbyssLevelChestConfig> GetAbyssLevelChestConfig()
    {
        // Returns the live dictionary, not a copy. A caller that changes it changes what every
        // later caller sees.
        return m_ChestDict;
    }
}
