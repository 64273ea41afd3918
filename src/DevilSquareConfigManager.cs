using System.Collections.Generic;

/// <summary>
/// The devil square wave table, loaded when the singleton is created and looked up by level and
/// wave.
/// </summary>
public class DevilSquareConfigManager : TSingleton<DevilSquareConfigManager>
{
    private const string CSV_PATH = "devilSquareWave_mobile";

    private List<DevilSquareWaveConfig> m_List = new List<DevilSquareWaveConfig>();

    public DevilSquareConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            DevilSquareWaveConfig cfg = new DevilSquareWaveConfig();
            cfg.Level = int.Parse(sc["Level"]);
            cfg.Wave = int.Parse(sc["Wave"]);
            cfg.Monsters = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["Monsters"]));
            cfg.MonsterNums = CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(sc["MonsterNums"]));
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// Null past the level's last wave.
    /// </summary>
    public DevilSquareWaveConfig GetWaveCfg(int iLevel, int iWave)
    {
        return m_List.Find(cfg => cfg.Level == iLevel && cfg.Wave == iWave);
    }
}
