/*
 * Reads the WxStructMsg table once into a list of TencentWxStructMsgConfig objects when Instance
 * is first called. Each CSV row passes through AnalyzeConfig before it is appended, and GetData
 * finds an entry by ID with a linear scan.
 */
using System.Collections.Generic;
using UnityEngine;

///微信图文分享所需数据
public class TencentWxStructMsgConfig
{
    //唯一标示
    public uint ID { get; set; }
    //显示的标题
    public string title { get; set; }
    //显示的描述
    public string des { get; set; }
    //微信透传字段
    public string tagName { get; set; }
    //本地图片路径
    public string imgPath { get; set; }
    //透传的消息
    public string messageExt { get; set; }
}

public class TencentWxStructMsgConfigManager
{
    private const string CSV_PATH = "WxStructMsg";

    private static TencentWxStructMsgConfigManager _Instance;

    private List<TencentWxStructMsgConfig> _datas;

    public List<TencentWxStructMsgConfig> Data
    {
        get { return _datas; }
    }

    public static TencentWxStructMsgConfigManager Instance()
    {
        if (_Instance == null)
        {
            _Instance = new TencentWxStructMsgConfigManager();
            _Instance.InitCSVCofig();
        }
        return _Instance;
    }

    private void InitCSVCofig()
    {
        if (_datas == null)
        {
            _datas = new List<TencentWxStructMsgConfig>();
        }

        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            TencentWxStructMsgConfig config = AnalyzeConfig(sc);
            if (config == null)
            {
                continue;
            }
            _datas.Add(config);
        }
    }

    /// <summary>
    /// ID is the only numeric column; title, des, tagName, imgPath and messageExt are copied as
    /// text. An empty cell leaves null, or 0 for ID, and a non-numeric ID makes uint.Parse throw
    /// and stops the load.
    /// </summary>
    private TencentWxStructMsgConfig AnalyzeConfig(SingleContent sc)
    {
        TencentWxStructMsgConfig config = new TencentWxStructMsgConfig();
        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = uint.Parse(sc["ID"]);
        }

        if (!string.IsNullOrEmpty(sc["title"]))
        {
            config.title = sc["title"];
        }

        if (!string.IsNullOrEmpty(sc["des"]))
        {
            config.des = sc["des"];
        }

        if (!string.IsNullOrEmpty(sc["tagName"]))
        {
            config.tagName = sc["tagName"];
        }

        if (!string.IsNullOrEmpty(sc["imgPath"]))
        {
            config.imgPath = sc["imgPath"];
        }

        if (!string.IsNullOrEmpty(sc["messageExt"]))
        {
            config.messageExt = sc["messageExt"];
        }
        return config;
    }

    /// <summary>
    /// Returns the first entry in file order whose ID matches, or null when there is none.
    /// </summary>
    public TencentWxStructMsgConfig GetData(uint id)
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
