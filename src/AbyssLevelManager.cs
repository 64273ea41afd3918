/*
 * Keeps abyss level state in a lazily created singleton whose power factors are overlaid from a
 * CSV config on first access. Levels are 1-based up to ABYSS_LEVEL_COUNT, with slot 0 unused. The
 * AbyssLevels setter stores the level array and derives the current level. RefreshLevelData
 * assigns level ids either in a fixed order or by random draws, depending on one achievement's
 * state.
 */
using UnityEngine;
using System.Globalization;

public class AbyssLevelManager
{
    public static int ABYSS_LEVEL_COUNT = 15;
    const string CSV_PATH = "abyssIndex_mobile";
    private static AbyssLevelManager ms_Instance;
    private int m_iCurrentLevel = 1;
    /// <summary>
    /// Indexed by level number, so CurrentLevelPowerFactor never reads slot 0; these defaults stay
    /// in effect for any level the CSV leaves out.
    /// </summary>
    private float[] m_arrLevelPowerFactor = new float[]
    {
        0,//fake
        0.6f,0.7f,0.8f,0.8f,0.8f,
        0.8f,0.85f,0.9f,1.0f,1.1f,
        1.2f,1.3f,1.4f,1.5f,1.8f
    };
    private AbyssLevel[] m_arrAbyssLevel = null;

    public static AbyssLevelManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new AbyssLevelManager();
            ms_Instance._LoadLevelPowerFactor();
        }
        return ms_Instance;
    }
    private void _LoadLevelPowerFactor()
    {
        SingleContent[] sCfgs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sCfg in sCfgs)
        {
            int index = int.Parse(sCfg["Index"]);
            float powerFactor = float.Parse(sCfg["PowerFactor"], CultureInfo.InvariantCulture);
            // The CSV Index column is used directly as the array slot, so it must lie in
            // 0..ABYSS_LEVEL_COUNT or the assignment throws.
            m_arrLevelPowerFactor[index] = powerFactor;
        }
    }
    public int CurrentLevelIndex { get { return m_iCurrentLevel; } }
    public bool IsAllLevelCleared
    {
        get
        {
            if (m_arrAbyssLevel == null) return false;
            return m_arrAbyssLevel[ABYSS_LEVEL_COUNT].isLock == false;
        }
    }
    public float CurrentLevelPowerFactor
    {
        get
        {
            if (m_iCurrentLevel <= ABYSS_LEVEL_COUNT) return m_arrLevelPowerFactor[m_iCurrentLevel];
            return 0;
        }
    }
    public AbyssLevel[] AbyssLevels
    {
        get { return m_arrAbyssLevel; }
        set
        {
            m_arrAbyssLevel = value;
            // The current level becomes the first locked level, or the last index when none is
            // locked; with levels 1-3 open and 4 locked it is 4.
            for (int i = 1; i < m_arrAbyssLevel.Length; i++)
            {
                m_iCurrentLevel = i;
                if (m_arrAbyssLevel[i].isLock) break;
            }
        }
    }
    public AbyssLevel CurrentAbyssLevel
    {
        get
        {
            if (m_iCurrentLevel <= ABYSS_LEVEL_COUNT) return m_arrAbyssLevel[m_iCurrentLevel];
            return null;
        }
    }
    /// <summary>
    /// With current level 4 this gives 15 - 4 = 11.
    /// </summary>
    public int LockedLevelCount { get { return ABYSS_LEVEL_COUNT - m_iCurrentLevel ; } }
    public bool IsInitedToday { get { return m_arrAbyssLevel != null && m_arrAbyssLevel[1].abyssLevelID != 0;} }

    public int HighFightYesterday { get; set; }
    public uint AbyssRefreshFightNumTime { get; set; }
    public bool m_isTeachFinish = false;
    public int DontFightInLevel { get; set; }
    public void RefreshLevelData()
    {
        if (m_arrAbyssLevel == null) return;
        // Before the achievement, levels from the current one up take ids from
        // BeforeAchievementOrder, with level i reading element i-1; levels below the current one
        // keep their ids.
        if (!AchievementManager.Instance().checkAchievementIsAchieved((int)AbyssLevelConfigManager.Instance().RandomConfig.AbyssAchievementID))
        {
            for (int i = m_iCurrentLevel; i <= ABYSS_LEVEL_COUNT; i++)
                m_arrAbyssLevel[i].abyssLevelID = (uint)AbyssLevelConfigManager.Instance().RandomConfig.BeforeAchievementOrder[i-1];
        }
        else
        {
            // After the achievement every level is redrawn, levels 1-7 and 8-15 from separate
            // pools, each id differing from the previous slot's id (slot 0 for level 1).
            for (int i = 1; i <= ABYSS_LEVEL_COUNT; i++)
            {
                if (i <= 7)
                {
                    int id = _RandomFromArray(AbyssLevelConfigManager.Instance().RandomConfig.AfterAchievementRandomSrc1_7, (int)m_arrAbyssLevel[i-1].abyssLevelID);
                    m_arrAbyssLevel[i].abyssLevelID = (uint)id;
                }
                else
                {
                    int id = _RandomFromArray(AbyssLevelConfigManager.Instance().RandomConfig.AfterAchievementRandomSrc8_15, (int)m_arrAbyssLevel[i-1].abyssLevelID);
                    m_arrAbyssLevel[i].abyssLevelID = (uint)id;
                }
            }
        }
        // Until the tutorial is finished, level 1 is forced to a fixed id while it is the current
        // level.
        if (!m_isTeachFinish && m_iCurrentLevel == 1)
            m_arrAbyssLevel[1].abyssLevelID = 19;
    }
    private int _RandomFromArray(int[] arr, int iNotEqual)
    {
        // Draws uniformly until the value differs from iNotEqual, so arr needs an entry unlike
        // iNotEqual for the loop to end.
        while (true)
        {
            int index = Random.Range(0, arr.Length);
            if (iNotEqual != arr[index]) return arr[index];
        }
    }
    public uint[] AbyssLevelIDArray
    {
        get
        {
            uint[] re = new uint[m_arrAbyssLevel.Length];
            for (int i = 0; i < re.Length; i++)
                re[i] = m_arrAbyssLevel[i].abyssLevelID;
            return re;
        }
    }
}
