/*
 * Reads the tower reward table once into a list in file order, where each row's ReachNum column
 * becomes TowerNum. Instance() creates the singleton and loads it on first use. GetData gives a
 * per-job view built from the same row objects, so an IsRcv flag set through it shows in Data.
 * ResetData clears that flag on every row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReachTowerConfigManager
{
    private const string CSV_PATH = "Operation_ReachTower";

    static private ReachTowerConfigManager _Instance;

    private List<ReachTowerConfig> _datas;
    /// <summary>
    /// The live list is returned, not a copy.
    /// </summary>
    public List<ReachTowerConfig> Data
    {
        get { return _datas; }
    }

    static public ReachTowerConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new ReachTowerConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<ReachTowerConfig>();
        }

        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);

        foreach (SingleContent sc in configs)
        {
            ReachTowerConfig config = AnalyzeConfig(sc);

            if (config != null)
            {
                _datas.Add(config);
            }
        }
    }

    /// <summary>
    /// Uses the same column names as the fight-value table, including the lowercase job column and
    /// ReachNum; only the target property differs. An empty cell leaves 0, and a malformed number
    /// throws.
    /// </summary>
    private ReachTowerConfig AnalyzeConfig(SingleContent sc)
    {
        ReachTowerConfig config = new ReachTowerConfig();

        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = uint.Parse(sc["ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1_ID"]))
        {
            config.Item1ID = uint.Parse(sc["Item1_ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1_Num"]))
        {
            config.Item1Num = uint.Parse(sc["Item1_Num"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1_Level"]))
        {
            config.Item1Level = uint.Parse(sc["Item1_Level"]);
        }
        if (!string.IsNullOrEmpty(sc["Item2_ID"]))
        {
            config.Item2ID = uint.Parse(sc["Item2_ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item2_Num"]))
        {
            config.Item2Num = uint.Parse(sc["Item2_Num"]);
        }
        if (!string.IsNullOrEmpty(sc["Item3_ID"]))
        {
            config.Item3ID = uint.Parse(sc["Item3_ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item3_Num"]))
        {
            config.Item3Num = uint.Parse(sc["Item3_Num"]);
        }
        if (!string.IsNullOrEmpty(sc["job"]))
        {
            config.Job = (E_JOB_TYPE)(int.Parse(sc["job"]));
        }
        if (!string.IsNullOrEmpty(sc["ReachNum"]))
        {
            config.TowerNum = uint.Parse(sc["ReachNum"]);
        }

        return config;
    }

    /// <summary>
    /// Rows whose Job equals job or NOTLIMIT are copied into a new list in file order. The row
    /// objects themselves are shared with Data.
    /// </summary>
    public List<ReachTowerConfig> GetData(E_JOB_TYPE job)
    {
        List<ReachTowerConfig> _datasByType = new List<ReachTowerConfig>();
        foreach (ReachTowerConfig cfg in _datas)
        {
            if (cfg.Job == job || cfg.Job == E_JOB_TYPE.NOTLIMIT)
            {
                _datasByType.Add(cfg);
            }
        }

        return _datasByType;
    }

    /// <summary>
    /// Does nothing before the list exists; otherwise it sets IsRcv back to false on every row.
    /// </summary>
    public void ResetData()
    {
        if (_datas != null)
        {
            foreach (ReachTowerConfig cfg in _datas)
            {
                cfg.IsRcv = false;
            }
        }
    }
}
