/*
 * Reads the level gift table once into a list in file order, exposes it through Data, and filters
 * it per job. The singleton is created and loaded on the first Instance() call. Rows returned by
 * GetData are the same objects held in Data, so setting HasReceive on one is visible through the
 * other. ResetData sets that flag back to false on all rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReachLevelConfigManager
{
    private const string CSV_PATH = "reachlevel_giftconfig";

    static private ReachLevelConfigManager _Instance;

    private List<ReachLevelConfig> _datas;
    /// <summary>
    /// The live list is returned, not a copy.
    /// </summary>
    public List<ReachLevelConfig> Data
    {
        get { return _datas; }
    }

    static public ReachLevelConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new ReachLevelConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<ReachLevelConfig>();
        }

        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);

        foreach (SingleContent sc in configs)
        {
            ReachLevelConfig config = AnalyzeConfig(sc);

            if (config != null)
            {
                // Every row read is added, including a row whose cells were all empty.
                _datas.Add(config);
            }
        }
    }

    /// <summary>
    /// This table's columns have no underscores (Item1ID, Item1Num). It uses Item1Level, Item2Level
    /// and Item3Level for the Lv properties and a capitalized Job column. Empty cells stay 0, while
    /// a non-numeric cell throws.
    /// </summary>
    private ReachLevelConfig AnalyzeConfig(SingleContent sc)
    {
        ReachLevelConfig config = new ReachLevelConfig();

        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = uint.Parse(sc["ID"]);
        }
        if (!string.IsNullOrEmpty(sc["needLevel"]))
        {
            config.needLevel = uint.Parse(sc["needLevel"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1ID"]))
        {
            config.Item1ID = uint.Parse(sc["Item1ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1Num"]))
        {
            config.Item1Num = uint.Parse(sc["Item1Num"]);
        }
        if (!string.IsNullOrEmpty(sc["Item1Level"]))
        {
            config.Item1Lv = uint.Parse(sc["Item1Level"]);
        }
        if (!string.IsNullOrEmpty(sc["Item2ID"]))
        {
            config.Item2ID = uint.Parse(sc["Item2ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item2Num"]))
        {
            config.Item2Num = uint.Parse(sc["Item2Num"]);
        }
        if (!string.IsNullOrEmpty(sc["Item2Level"]))
        {
            config.Item2Lv = uint.Parse(sc["Item2Level"]);
        }
        if (!string.IsNullOrEmpty(sc["Item3ID"]))
        {
            config.Item3ID = uint.Parse(sc["Item3ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Item3Num"]))
        {
            config.Item3Num = uint.Parse(sc["Item3Num"]);
        }
        if (!string.IsNullOrEmpty(sc["Item3Level"]))
        {
            config.Item3Lv = uint.Parse(sc["Item3Level"]);
        }
        if (!string.IsNullOrEmpty(sc["Job"]))
        {
            config.Job = (E_JOB_TYPE)(int.Parse(sc["Job"]));
        }

        return config;
    }


    /// <summary>
    /// Builds a new list on each call, holding rows for the given job plus rows marked NOTLIMIT.
    /// Order follows the file.
    /// </summary>
    public List<ReachLevelConfig> GetData(E_JOB_TYPE job)
    {
        List<ReachLevelConfig> _datasByType = new List<ReachLevelConfig>();
        foreach (ReachLevelConfig cfg in _datas)
        {
            if (cfg.Job == job || cfg.Job == E_JOB_TYPE.NOTLIMIT)
            {
                _datasByType.Add(cfg);
            }
        }

        return _datasByType;
    }

    /// <summary>
    /// Only HasReceive is cleared; the values loaded from the file stay as they are.
    /// </summary>
    public void ResetData()
    {
        if (_datas != null)
        {
            foreach (ReachLevelConfig cfg in _datas)
            {
                cfg.HasReceive = false;
            }
        }
    }
}
