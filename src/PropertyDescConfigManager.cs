/*
 * Loads the propertyDesc_mobile CSV once, when the lazily created singleton is first requested,
 * into PropertyDescConfig entries keyed by the Type column. GetCofig returns the entry for a type,
 * or null when there is none.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropertyDescConfig
{
    public PropertyDescConfig()
    {

    }
    /// <summary>
    /// 字段在CSVserver脚本的protoData.cs.txt文件中寻找 默认为配置表内容
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 汉语版的WorldBoss Value 对应服务器传过来的characterInfo的一几个值
    /// </summary>
    public string Chinese { get; set; }

    /// <summary>
    /// 英语版的WorldBoss Value 对应服务器传过来的characterInfo的一几个值
    /// </summary>
    public string English { get; set; }

    /// <summary>
    /// Always returns the Chinese text, whatever English holds; the result is null when the Chinese
    /// cell was empty.
    /// </summary>
    public string GetValue()
    {

        return Chinese;
    }
}
/// <summary>
/// 对Key管理
/// </summary>
public class PropertyDescConfigManager
{
    const string Path = "propertyDesc_mobile";

    private static PropertyDescConfigManager m_instance = null;
    Dictionary<int, PropertyDescConfig> m_configs = new Dictionary<int, PropertyDescConfig>();
    public PropertyDescConfigManager()
    {
        Init();
    }
    public static PropertyDescConfigManager Instance()
    {
        if (null == m_instance)
        {
            m_instance = new PropertyDescConfigManager();
        }
        return m_instance;
    }

    public PropertyDescConfig GetCofig(int type)
    {
        PropertyDescConfig curConfig;
        if (m_configs.TryGetValue(type, out curConfig))
        {
            return curConfig;
        }
        return null;
    }

    private void Init()
    {
        SingleContent[] scArray = CSVHelper.ReadConfigFromCSV(Path, false);
        foreach (SingleContent sc in scArray)
        {
            // A later row with the same Type overwrites the earlier one. int.Parse throws on an
            // empty or non-numeric Type, which ends the load.
            int type = int.Parse(sc["Type"]);
            m_configs[type] = AnalyzeConfig(sc);
        }
    }

    private PropertyDescConfig AnalyzeConfig(SingleContent sc)
    {
        PropertyDescConfig config = new PropertyDescConfig();
        // Empty cells leave the property at its default: 0 for type, null for the strings.
        if (!string.IsNullOrEmpty(sc["Type"]))
        {
            config.type = int.Parse(sc["Type"]);
        }
        if (!string.IsNullOrEmpty(sc["Chinese"]))
        {
            config.Chinese = sc["Chinese"];
        }

        if (!string.IsNullOrEmpty(sc["English"]))
        {
            config.English = sc["English"];
        }

        return config;
    }
}
