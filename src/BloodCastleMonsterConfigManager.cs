using System.Collections.Generic;

/// <summary>
/// The blood castle monster table, loaded on the first Instance() call: for each map tier, the
/// experience a normal, elite and boss monster adds per level the player has above the tier's base.
/// </summary>
public class BloodCastleMonsterConfigManager
{
    private const string CSV_PATH = "bloodCastleMonster_mobile";

    private static BloodCastleMonsterConfigManager ms_Instance;

    private Dictionary<int, int[]> m_Dict = new Dictionary<int, int[]>();

    public static BloodCastleMonsterConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new BloodCastleMonsterConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            int[] coefficients = new int[]
            {
                int.Parse(sc["NormalExp"]),
                int.Parse(sc["EliteExp"]),
                int.Parse(sc["BossExp"]),
            };
            m_Dict[int.Parse(sc["MapLevel"])] = coefficients;
        }
    }

    /// <summary>
    /// iRank is 0 for a normal monster, 1 for an elite and 2 for a boss; 0 for a tier the table does
    /// not hold.
    /// </summary>
    public int getMonsterExpCoefficient(int iMapLevel, int iRank)
    {
        int[] coefficients;
        if (!m_Dict.TryGetValue(iMapLevel, out coefficients))
        {
            return 0;
        }
        return coefficients[iRank];
    }
}
