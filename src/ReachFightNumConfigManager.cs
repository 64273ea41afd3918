/*
 * Reads the fight-value reward table once into a list kept in file order, and hands out per-job
 * views of it. Instance() builds and loads the singleton on first use. GetData returns a fresh
 * list whose elements are the same objects held in Data. So the CanBeGet and IsRev flags a caller
 * sets through either list are seen by both, and ResetData clears them on every row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReachFightNumConfigManager
{
    private const string CSV_PATH = "Operation_ReachFightNum";

    static private ReachFightNumConfigManager _Instance;

    private List<ReachFightNumConfig> _datas;
    /// <summary>
    /// Returns the live list, not a copy, so changes to it affect later GetData calls.
    /// </summary>
    public List<ReachFightNumConfig> Data
    {
        get { return _datas; }
    }

    static public ReachFightNumConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new ReachFightNumConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<ReachFightNumConfig>();
        }

        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);

        foreach (SingleContent sc in configs)
        {
            ReachFightNumConfig config = AnalyzeConfig(sc);

            if (config != null)
            {
                // Every row read is added, including a row whose cells were all empty.
                _datas.Add(config);
            }
        }
    }

    /// <summary>
    /// Column names differ from the property names: Item1_ID style with underscores, a lowercase
    /// job column, and ReachNum feeding FightNum. Empty cells stay 0, and a malformed number
    /// throws.
    /// </summary>
    private ReachFightNumConfig AnalyzeConfig(SingleContent sc)
    {
        ReachFightNumConfig config = new ReachFightNumConfig();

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
            // The job integer is cast to E_JOB_TYPE without a range check, so any int is accepted.
            config.Job = (E_JOB_TYPE)(int.Parse(sc["job"]));
        }
        if (!string.IsNullOrEmpty(sc["ReachNum"]))
        {
            config.FightNum = uint.Parse(sc["ReachNum"]);
        }

        return config;
    }


    /// <summary>
    /// Keeps rows whose Job equals job or is NOTLIMIT, in file order. Each call builds a new list.
    /// </summary>
    public List<ReachFightNumConfig> GetData(E_JOB_TYPE job)
    {
        List<ReachFightNumConfig> _datasByType = new List<ReachFightNumConfig>();
        foreach (ReachFightNumConfig cfg in _datas)
        {
            if (cfg.Job == job || cfg.Job == E_JOB_TYPE.NOTLIMIT)
            {
                _datasByType.Add(cfg);
            }
        }

        return _datasByType;
    }

    /// <summary>
    /// Clears both flags on every loaded row so the state can be worked out again. It does not
    /// reload the file.
    /// </summary>
    public void ResetData()
    {
        if (_datas != null)
        {
           foreach (ReachFightNumConfig cfg in _datas)
           {
               cfg.CanBeGet = false;//是否可领取
               cfg.IsRev = false; //是否已领取
           }
        }
    }

}
