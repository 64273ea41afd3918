/*
 * Loads the fight and manor tables from two CSV files once, when the singleton is constructed, and
 * keys each row by its ID column. After that the class only answers lookups, and no code here
 * changes or reloads the tables.
 */
using System.Collections.Generic;

/// <summary>
/// The guild fight tables, loaded when the singleton is created: the fights and the manors they
/// are fought for, each by ID.
/// </summary>
public class UnionFightConfigManager : TSingleton<UnionFightConfigManager>
{
    private const string FIGHT_CSV_PATH = "unionFight_mobile";
    private const string MANOR_CSV_PATH = "unionManor_mobile";

    private Dictionary<int, UnionFightConfig> m_FightDict = new Dictionary<int, UnionFightConfig>();
    private Dictionary<int, UnionManorConfig> m_ManorDict = new Dictionary<int, UnionManorConfig>();

    public UnionFightConfigManager()
    {
        // Every numeric column goes through int.Parse, so a non-numeric or empty cell throws out
        // of the constructor and no manager is built.
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(FIGHT_CSV_PATH, true))
        {
            UnionFightConfig cfg = new UnionFightConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.LevelID = int.Parse(sc["LevelID"]);
            cfg.AttendNum = int.Parse(sc["AttendNum"]);
            cfg.Start = int.Parse(sc["Start"]);
            cfg.PrepareDuration = int.Parse(sc["PrepareDuration"]);
            cfg.FightDuration = int.Parse(sc["FightDuration"]);
            cfg.KillNum = int.Parse(sc["KillNum"]);
            cfg.Score = int.Parse(sc["Score"]);
            cfg.Explain = sc["Explain"];
            cfg.Group = int.Parse(sc["Group"]);
            // Assigning by key means a repeated ID replaces the earlier row, so the last matching
            // line in the file wins.
            m_FightDict[cfg.ID] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(MANOR_CSV_PATH, true))
        {
            UnionManorConfig cfg = new UnionManorConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.Icon = sc["Icon"];
            cfg.Quality = int.Parse(sc["Quality"]);
            cfg.Day1 = int.Parse(sc["Day1"]);
            cfg.Time1 = int.Parse(sc["Time1"]);
            cfg.Day2 = int.Parse(sc["Day2"]);
            cfg.Time2 = int.Parse(sc["Time2"]);
            cfg.BidStartTime = int.Parse(sc["BidStartTime"]);
            cfg.BidKeepTime = int.Parse(sc["BidKeepTime"]);
            // Award and AwardNum each pass through the same two-step conversion into their own int
            // arrays.
            cfg.Award = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["Award"]));
            cfg.AwardNum = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["AwardNum"]));
            m_ManorDict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown fight.
    /// </summary>
    public UnionFightConfig GetUnionFightConfig(int iID)
    {
        UnionFightConfig cfg;
        // On a miss, TryGetValue leaves cfg at its default, and that is where the null comes from.
        m_FightDict.TryGetValue(iID, out cfg);
        return cfg;
    }

    public UnionFightConfig GetUnionFightConfig(uint uiID)
    {
        // The cast keeps the bits, so a uint above int.MaxValue becomes a negative key: 4294967295
        // looks up -1.
        return GetUnionFightConfig((int)uiID);
    }

    /// <summary>
    /// Null for an unknown manor.
    /// </summary>
    public UnionManorConfig GetUnionManorConfig(int iID)
    {
        UnionManorConfig cfg;
        // Misses behave as in the fight lookup: an ID not in the manor table gives null.
        m_ManorDict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
