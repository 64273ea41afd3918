/*
 * Loads the WxPhotoMsg table once, on the first Instance call, into a list of
 * TencentWxPhotoMsgConfig entries. InitCSVCofig converts each CSV row through AnalyzeConfig, and
 * GetData looks an entry up by ID.
 */
using System.Collections.Generic;
using UnityEngine;

///微信图片分享所需数据
public class TencentWxPhotoMsgConfig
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

public class TencentWxPhotoMsgConfigManager
{
    private const string CSV_PATH = "WxPhotoMsg";

    private static TencentWxPhotoMsgConfigManager _Instance;

    private List<TencentWxPhotoMsgConfig> _datas;

    public List<TencentWxPhotoMsgConfig> Data
    {
        get { return _datas; }
    }

    public static TencentWxPhotoMsgConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new TencentWxPhotoMsgConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<TencentWxPhotoMsgConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TencentWxPhotoMsgConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// Fills ID, channel and imgNetUrl only. An empty cell keeps 0 or null, and non-numeric text in
    /// ID or channel makes Parse throw and halts the load.
    /// </summary>
    private TencentWxPhotoMsgConfig AnalyzeConfig(SingleContent sc)
    {
        TencentWxPhotoMsgConfig config = new TencentWxPhotoMsgConfig();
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
    /// Walks the list in file order and returns the first ID match, so later rows with a repeated
    /// ID stay unreachable. Returns null if no row matches.
    /// </summary>
    public TencentWxPhotoMsgConfig GetData(uint id)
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
