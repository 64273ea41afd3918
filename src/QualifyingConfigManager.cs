using System.Collections.Generic;

/// <summary>
/// The qualifying robot table, loaded on the first Instance() call and looked up by ranking and rank.
/// </summary>
public class QualifyingConfigManager
{
    private const string CSV_PATH = "qualifyingRobotRoles_mobile";

    private static QualifyingConfigManager ms_Instance;

    private List<QualifyingRobotRolesConfig> m_RobotRoles = new List<QualifyingRobotRolesConfig>();

    public static QualifyingConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new QualifyingConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            QualifyingRobotRolesConfig cfg = new QualifyingRobotRolesConfig();
            cfg.Global = sc["Global"] == "1";
            cfg.Rank = int.Parse(sc["Rank"]);
            m_RobotRoles.Add(cfg);
        }
    }

    /// <summary>
    /// The robot at that rank of the cross-server ranking (bGlobal) or of this server's; null when a
    /// player holds the rank.
    /// </summary>
    public QualifyingRobotRolesConfig GetRobotRolsConfigCSV(bool bGlobal, int iRank)
    {
        return m_RobotRoles.Find(cfg => cfg.Global == bGlobal && cfg.Rank == iRank);
    }
}
