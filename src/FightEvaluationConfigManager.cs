using System.Collections.Generic;

/// <summary>
/// The fight evaluation table, loaded on the first Instance() call and looked up by system and
/// level.
/// </summary>
public class FightEvaluationConfigManager
{
    private const string CSV_PATH = "fightEvaluation_mobile";

    private static FightEvaluationConfigManager ms_Instance;

    private List<FightEvaluationConfig> m_List = new List<FightEvaluationConfig>();

    public static FightEvaluationConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new FightEvaluationConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            FightEvaluationConfig cfg = new FightEvaluationConfig();
            cfg.Type = (E_FIGHTEVALUATION_TYPE)int.Parse(sc["Type"]);
            cfg.Level = int.Parse(sc["Level"]);
            cfg.Name = sc["Name"];
            cfg.Icon = sc["Icon"];
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// The first row of each system, ordered by system: entry i is system i + 1. The systems are
    /// numbered without gaps from 1.
    /// </summary>
    public FightEvaluationConfig[] GetSystemFirstCfg()
    {
        List<FightEvaluationConfig> firsts = new List<FightEvaluationConfig>();
        for (int iType = 1; ; iType++)
        {
            FightEvaluationConfig cfg = m_List.Find(c => (int)c.Type == iType);
            if (cfg == null)
            {
                return firsts.ToArray();
            }
            firsts.Add(cfg);
        }
    }

    /// <summary>
    /// The row of a levelled system (pet, wing) at that level; null when there is none.
    /// </summary>
    public FightEvaluationConfig GetPetWingConfigByLevel(E_FIGHTEVALUATION_TYPE eType, int iLevel)
    {
        return m_List.Find(cfg => cfg.Type == eType && cfg.Level == iLevel);
    }
}
