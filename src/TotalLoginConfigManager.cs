/*
 * Loads the LoginSevenDaysGift table once into a list of TotalLoginConfig rows and serves them by
 * job or by ID. Instance creates the manager and runs InitCSVCofig, which passes each CSV row to
 * AnalyzeConfig. GetData(job) returns a new list that holds the same TotalLoginConfig objects. A
 * claim state set on a row through one list is therefore seen through every other, and ResetData
 * clears the states of all rows at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class TotalLoginConfigManager
{
    private const string CSV_PATH = "LoginSevenDaysGift";

    private static TotalLoginConfigManager _Instance;

    private List<TotalLoginConfig> _datas;

    public List<TotalLoginConfig> Data
    {
        get { return _datas; }
    }

    public static TotalLoginConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new TotalLoginConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<TotalLoginConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TotalLoginConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// Each of the five item slots has its own ID, Num and Level columns, each parsed only when
    /// non-empty, so a slot with no ID cell keeps an item ID of 0. Any non-numeric cell makes
    /// uint.Parse throw and ends the load.
    /// </summary>
    private TotalLoginConfig AnalyzeConfig(SingleContent sc)
    {
        TotalLoginConfig config = new TotalLoginConfig();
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

        if (!string.IsNullOrEmpty(sc["Item2_Level"]))
        {
            config.Item2Level = uint.Parse(sc["Item2_Level"]);
        }

        if (!string.IsNullOrEmpty(sc["Item3_ID"]))
        {
            config.Item3ID = uint.Parse(sc["Item3_ID"]);
        }

        if (!string.IsNullOrEmpty(sc["Item3_Num"]))
        {
            config.Item3Num = uint.Parse(sc["Item3_Num"]);
        }

        if (!string.IsNullOrEmpty(sc["Item3_Level"]))
        {
            config.Item3Level = uint.Parse(sc["Item3_Level"]);
        }

        if (!string.IsNullOrEmpty(sc["Item4_ID"]))
        {
            config.Item4ID = uint.Parse(sc["Item4_ID"]);
        }

        if (!string.IsNullOrEmpty(sc["Item4_Num"]))
        {
            config.Item4Num = uint.Parse(sc["Item4_Num"]);
        }

        if (!string.IsNullOrEmpty(sc["Item4_Level"]))
        {
            config.Item4Level = uint.Parse(sc["Item4_Level"]);
        }

        if (!string.IsNullOrEmpty(sc["Item5_ID"]))
        {
            config.Item5ID = uint.Parse(sc["Item5_ID"]);
        }

        if (!string.IsNullOrEmpty(sc["Item5_Num"]))
        {
            config.Item5Num = uint.Parse(sc["Item5_Num"]);
        }

        if (!string.IsNullOrEmpty(sc["Item5_Level"]))
        {
            config.Item5Level = uint.Parse(sc["Item5_Level"]);
        }

        if (!string.IsNullOrEmpty(sc["job"]))
        {
            // The job number is cast to E_JOB_TYPE without a range check; an empty cell leaves Job
            // at 0.
            config.Job = (E_JOB_TYPE)(int.Parse(sc["job"]));
        }

        if (!string.IsNullOrEmpty(sc["day"]))
        {
            config.TotalDay = uint.Parse(sc["day"]); 
        }
        return config;
    }

    /// <summary>
    /// Rows marked NOTLIMIT count for every job: asking for one job returns that job's rows plus
    /// all NOTLIMIT rows, in file order. The list is built fresh on each call.
    /// </summary>
    public List<TotalLoginConfig> GetData(E_JOB_TYPE job)
    {
        List<TotalLoginConfig> configs = new List<TotalLoginConfig>();
        foreach (TotalLoginConfig config in _datas)
        {
            if (config.Job == job || config.Job == E_JOB_TYPE.NOTLIMIT)
            {
                configs.Add(config);
            }
        }
        return configs;
    }

    /// <summary>
    /// Returns the first row in file order with this ID, or null. It relies on _datas having been
    /// created through Instance.
    /// </summary>
    public TotalLoginConfig GetData(uint id)
    {
        for (int i = 0; i < _datas.Count; i++)
        {
            if (_datas[i].ID == id)
            {
                return _datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 重置 标记活动状态
    /// </summary>
    public void ResetData()
    {
        // Puts every row back to CanotGet, the same state a freshly loaded row has.
        if (_datas != null)
        {
            foreach (TotalLoginConfig config in _datas)
            {
                config.stateType = TotalLoginConfig.ETpye.CanotGet;
            }
        }
    }
}
