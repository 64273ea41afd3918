using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level table, loaded on the first Instance() call and looked up by level ID or kind.
/// </summary>
public class LevelConfigManager
{
    private const string CSV_PATH = "level_mobile";

    private static LevelConfigManager ms_Instance;

    private Dictionary<int, LevelConfig> m_Dict = new Dictionary<int, LevelConfig>();
    private List<LevelConfig> m_List = new List<LevelConfig>();

    public static LevelConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new LevelConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            LevelConfig cfg = new LevelConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Type = (ELevelType)int.Parse(sc["Type"]);
            cfg.Desc = sc["Desc"];
            cfg.Scene = sc["Scene"];
            cfg.DesignWorks = sc["DesignWorks"];
            cfg.Reactable = sc["Reactable"];
            // Entry is a list of points, {{x;y;z};{x;y;z}}, and EntryYaw their yaws, {a;b}.
            string[] entries = CSVHelper.ConvertToArrayData(sc["Entry"]);
            cfg.Entry = new Vector3[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                cfg.Entry[i] = CSVHelper.ArrayDataConvertToVector3(CSVHelper.ConvertToArrayData(entries[i]));
            }
            cfg.EntryYaw = CSVHelper.ArrayDataConvertToFloat(CSVHelper.ConvertToArrayData(sc["EntryYaw"]));
            cfg.RequestPlayerNum = int.Parse(sc["RequestPlayerNum"]);
            cfg.Time = int.Parse(sc["Time"]);
            cfg.SweepExp = uint.Parse(sc["SweepExp"]);
            cfg.SweepMoney = uint.Parse(sc["SweepMoney"]);
            cfg.FootstepSFX = sc["FootstepSFX"];
            cfg.BGMusic = sc["BGMusic"];
            cfg.BGMusicNight = sc["BGMusicNight"];
            // A blank cell leaves BeginVoice null: the level plays no start voice.
            if (!string.IsNullOrEmpty(sc["BeginVoice"]))
            {
                cfg.BeginVoice = CSVHelper.ConvertToArrayData(sc["BeginVoice"]);
            }
            m_Dict[cfg.ID] = cfg;
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public LevelConfig GetLevelConfig(int iLevelID)
    {
        LevelConfig cfg;
        m_Dict.TryGetValue(iLevelID, out cfg);
        return cfg;
    }

    /// <summary>
    /// The first level of the table with this kind, for the kinds that have a single level (tower,
    /// devil square, crystal land); null when the table has none.
    /// </summary>
    public LevelConfig GetLevelConfigByLevelType(ELevelType eType)
    {
        foreach (LevelConfig cfg in m_List)
        {
            if (cfg.Type == eType)
            {
                return cfg;
            }
        }
        return null;
    }
}
