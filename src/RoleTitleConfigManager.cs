/*
 * Reads the title table once into a list, leaves out rows whose Isshow cell is 0, and exposes the
 * list through Data. Instance() creates and loads the singleton on first use. Each row becomes a
 * RoleTitleConfig whose fields copy the cells one to one. This loader does not set the isHave
 * flag, so it starts false. The list has no lookup by id, so callers search Data themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoleTitleConfigManager
{
    private const string CSV_PATH = "Title_mobile";

    static private RoleTitleConfigManager _Instance;

    private List<RoleTitleConfig> _datas;
    public List<RoleTitleConfig> Data
    {
        get { return _datas; }
    }

    static public RoleTitleConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new RoleTitleConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<RoleTitleConfig>();
        }

        SingleContent[] configs = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);

        foreach (SingleContent sc in configs)
        {
            RoleTitleConfig config = AnalyzeConfig(sc);

            if (config != null)
            {
                // Here the null check matters: AnalyzeConfig returns null for hidden rows, which
                // are then left out.
                _datas.Add(config);
            }
        }
    }

    /// <summary>
    /// Empty cells leave defaults. The id column is lowercase here, and icon_ID and Effect_ID are
    /// kept as strings rather than parsed.
    /// </summary>
    private RoleTitleConfig AnalyzeConfig(SingleContent sc)
    {
        RoleTitleConfig config = new RoleTitleConfig();

        if (!string.IsNullOrEmpty(sc["id"]))
        {
            config.id = int.Parse(sc["id"]);
        }
        if (!string.IsNullOrEmpty(sc["name"]))
        {
            config.name =sc["name"];
        }
        if (!string.IsNullOrEmpty(sc["description"]))
        {
            config.description = sc["description"];
        }
        if (!string.IsNullOrEmpty(sc["Quality"]))
        {
            config.Quality = int.Parse(sc["Quality"]);
        }
        if (!string.IsNullOrEmpty(sc["ExpiryDate_type"]))
        {
            config.ExpiryDate_type = int.Parse(sc["ExpiryDate_type"]);
        }
        if (!string.IsNullOrEmpty(sc["ExpiryDate_num"]))
        {
            config.ExpiryDate_num = int.Parse(sc["ExpiryDate_num"]);
        }
        if (!string.IsNullOrEmpty(sc["Activation_type"]))
        {
            config.Activation_type = int.Parse(sc["Activation_type"]);
        }
        if (!string.IsNullOrEmpty(sc["param1"]))
        {
            config.param1 = int.Parse(sc["param1"]);
        }
        if (!string.IsNullOrEmpty(sc["param2"]))
        {
            config.param2 = int.Parse(sc["param2"]);
        }
        if (!string.IsNullOrEmpty(sc["param3"]))
        {
            config.param3 = int.Parse(sc["param3"]);
        }
        if (!string.IsNullOrEmpty(sc["Property1"]))
        {
            config.Property1 = int.Parse(sc["Property1"]);
        }
        if (!string.IsNullOrEmpty(sc["Value1"]))
        {
            config.Value1 = int.Parse(sc["Value1"]);
        }
        if (!string.IsNullOrEmpty(sc["Property2"]))
        {
            config.Property2 = int.Parse(sc["Property2"]);
        }
        if (!string.IsNullOrEmpty(sc["Value2"]))
        {
            config.Value2 = int.Parse(sc["Value2"]);
        }
        if (!string.IsNullOrEmpty(sc["Property3"]))
        {
            config.Property3 = int.Parse(sc["Property3"]);
        }
        if (!string.IsNullOrEmpty(sc["Value3"]))
        {
            config.Value3 = int.Parse(sc["Value3"]);
        }
        if (!string.IsNullOrEmpty(sc["icon_ID"]))
        {
            config.icon_ID = sc["icon_ID"];
        }
        if (!string.IsNullOrEmpty(sc["Effect_ID"]))
        {
            config.Effect_ID = sc["Effect_ID"];
        }
        // The Isshow test runs after every other cell is parsed, so a hidden row with a malformed
        // number still throws. Trim lets " 0 " count as hidden, and any other trimmed value keeps
        // the row.
        if (sc["Isshow"].Trim() == "0")
        {
            return null;
        }
        return config;
    }

   
}
/// <summary>
/// Plain field holder for one title row. A field left at 0 or null means its cell was empty.
/// </summary>
public class RoleTitleConfig
{
    public int id;
    public string name;
    public string description;
    public int Quality;
    public int ExpiryDate_type;
    public int ExpiryDate_num;
    public int Activation_type;
    public int param1;
    public int param2;
    public int param3;
    public int Property1;
    public int Value1;
    public int Property2;
    public int Value2;
    public int Property3;
    public int Value3;
    public string icon_ID;
    public string Effect_ID;

    //是否满足达成条件
    public bool isHave = false;

}
