/*
 * Keeps the QQStructMsg table as a list of TencentQQStructMsgConfig objects, read once on the
 * first Instance call. InitCSVCofig hands each CSV row to AnalyzeConfig and appends the result.
 * GetData scans that list for an ID.
 */
using System.Collections.Generic;
using UnityEngine;

///QQ图文分享所需数据（存放在csv中）
public class TencentQQStructMsgConfig
{
    //唯一标示
    public uint ID { get; set; }
    //用于区分那个渠道需要
    public int  channel { get; set; }

    //显示的标题
    public string title { get; set; }

    //显示的描述
    public string des { get; set; }

    //跳转的url
    public string targetUrl { get; set; }

    //图片类型
    public int imgType { get; set; }

    //图片的网络地址
    public string imgNetUrl { get; set; }
}

public class TencentQQStructMsgConfigManager
{
    private const string CSV_PATH = "QQStructMsg";

    private static TencentQQStructMsgConfigManager _Instance;

    private List<TencentQQStructMsgConfig> _datas;

    public List<TencentQQStructMsgConfig> Data
    {
        get { return _datas; }
    }

    public static TencentQQStructMsgConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new TencentQQStructMsgConfigManager();
            // The instance is stored before the load runs, so a second call never reloads the
            // table.
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<TencentQQStructMsgConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TencentQQStructMsgConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// Reads ID, channel, title, des, targetUrl, imgType and imgNetUrl. An empty cell leaves that
    /// field at 0 or null. A non-numeric ID, channel or imgType makes Parse throw, so no later row
    /// is loaded.
    /// </summary>
    private TencentQQStructMsgConfig AnalyzeConfig(SingleContent sc)
    {
        TencentQQStructMsgConfig config = new TencentQQStructMsgConfig();
        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = uint.Parse(sc["ID"]);
        }

        if (!string.IsNullOrEmpty(sc["channel"]))
        {
            config.channel = int.Parse(sc["channel"]);
        }

        if (!string.IsNullOrEmpty(sc["title"]))
        {
            config.title = sc["title"];
        }

        if (!string.IsNullOrEmpty(sc["des"]))
        {
            config.des = sc["des"];
        }

        if (!string.IsNullOrEmpty(sc["targetUrl"]))
        {
            config.targetUrl = sc["targetUrl"];
        }

        // imgType is kept as the raw integer from the table; no mapping to named values happens
        // here.
        if (!string.IsNullOrEmpty(sc["imgType"]))
        {
            config.imgType = int.Parse(sc["imgType"]);
        }

        if (!string.IsNullOrEmpty(sc["imgNetUrl"]))
        {
            config.imgNetUrl = sc["imgNetUrl"];
        }
        return config;
    }

    /// <summary>
    /// Linear scan in file order: the first row with a matching ID wins, and null comes back when
    /// none matches.
    /// </summary>
    public TencentQQStructMsgConfig GetData(uint id)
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
