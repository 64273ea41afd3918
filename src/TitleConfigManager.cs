/*
 * Loads the Title table once, on the first Instance call, into a private list that holds one
 * TitleConfig per CSV row.
 */
using System.Collections.Generic;
using UnityEngine;


public class TitleConfigManager
{
    private static TitleConfigManager ms_Instance = null;
    private const string CSV_PATH = "Title";

    private List<TitleConfig> _datas;

    /// <summary>
    /// The constructor does no loading, so a manager created with new outside Instance keeps a null
    /// list.
    /// </summary>
    public TitleConfigManager()
    {
 
    }

    public static TitleConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new TitleConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    void InitCSVConfig()
    {
        if (_datas == null)
        {
            _datas = new List<TitleConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TitleConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// Returns a TitleConfig with every field at its default value; no cell of the row is read.
    /// </summary>
    TitleConfig AnalyzeConfig(SingleContent sc)
    {
      return new TitleConfig();
    }
}
