using System.Collections.Generic;

/// <summary>
/// The world boss quiz table, loaded when the singleton is created and looked up by question ID.
/// </summary>
public class WorldBossQuestionConfigManager : TSingleton<WorldBossQuestionConfigManager>
{
    private const string CSV_PATH = "worldBossQuestion_mobile";

    private Dictionary<int, WorldBossQuestionConfig> m_Dict = new Dictionary<int, WorldBossQuestionConfig>();

    public WorldBossQuestionConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            WorldBossQuestionConfig cfg = new WorldBossQuestionConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Question = sc["Question"];
            cfg.OptionA = sc["OptionA"];
            cfg.OptionB = sc["OptionB"];
            cfg.RightA = sc["RightA"] == "1";
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown question.
    /// </summary>
    public WorldBossQuestionConfig GetQuestionCfg(int iID)
    {
        WorldBossQuestionConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
