/*
 * Holds the rows of the QQPhotoMsg table in a list that is loaded once, when Instance is first
 * called. InitCSVCofig reads each CSV row, AnalyzeConfig turns it into a TencentQQPhotoMsgConfig,
 * and GetData finds an entry by ID with a linear scan.
 */
using System.Collections.Generic;
using UnityEngine;

///QQ图片分享所需数据
public class TencentQQPhotoMsgConfig
{
    //唯一标示
    public uint ID { get; set; }
    //用于区分那个渠道需要
    public int  channel { get; set; }
    //图片的网络地址
    public string imgNetUrl { get; set; }
    //本地图片路径
    public string imgLocalPath { get; set; }
}

public class TencentQQPhotoMsgConfigManager
{
    private const string CSV_PATH = "QQPhotoMsg";

    private static TencentQQPhotoMsgConfigManager _Instance;

    private List<TencentQQPhotoMsgConfig> _datas;

    public List<TencentQQPhotoMsgConfig> Data
    {
        get { return _datas; }
    }

    public static TencentQQPhotoMsgConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new TencentQQPhotoMsgConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<TencentQQPhotoMsgConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TencentQQPhotoMsgConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// Only ID, channel and imgNetUrl are read from the row. Empty cells leave 0 or null, and a
    /// non-numeric ID or channel makes Parse throw and aborts the load.
    /// </summary>
    private TencentQQPhotoMsgConfig AnalyzeConfig(SingleContent sc)
    {
        TencentQQPhotoMsgConfig config = new TencentQQPhotoMsgConfig();
        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = uint.Parse(sc["ID"]);
        }

        if (!string.IsNullOrEmpty(sc["channel"]))
        {
            config.channel = int.Parse(sc["channel"]);
        }

        if (!string.IsNullOrEmpty(sc["imgNetUrl"]))
        {
            config.imgNetUrl = sc["imgNetUrl"];
        }
        return config;
    }

    /// <summary>
    /// Returns the first entry in file order whose ID matches, so when IDs repeat the later rows
    /// are never returned. Returns null when nothing matches.
    /// </summary>
    public TencentQQPhotoMsgConfig GetData(uint id)
    {
        if (_datas == null)
        {
            return null;
        }
        for (int i = 0; i < _datas.Count; i++)
        {
            if (_datas[i].ID == id)
            {
                return _datas[i];
            }
        }
        return null;
    }
}
