/*
 * Loads the union blessing table into a list of UnionBlessingConfig rows and answers queries by
 * ID, by type and by level. Instance creates the shared manager and runs InitCSVConfig, which
 * parses each row through AnalyzeConfig. AnalyzeConfig also raises UNION_BUFF_LEN to the largest
 * blessing type number seen. GetUnionConfigsFirstByType relies on that maximum to decide how many
 * types to list, and every per-type query scans the same list in file order.
 */
using System.Collections.Generic;

/// <summary>
/// Plain row of auto-properties with no initializers. A blank cell leaves a number at 0, a string
/// at null and the type at enum value 0.
/// </summary>
public class UnionBlessingConfig
{
    public UnionBlessingConfig()
    { 
    }
    //记录祝福编号ID
    public int Benediction_ID
    {
        get;
        set;
    }
    //祝福名称
    public string Benediction_Name
    {
        get;
        set;
    }
    //祝福类型
    public EBuffTypeInUnion Benediction_type
    {
        get;
        set;
    }
    //祝福等级
    public int Benediction_Lv
    {
        get;
        set;
    }
    //后续学习祝福ID
    public int Latter_ID
    {
        get;
        set;
    }
    //个人学习贡献
    public int Learning_costs
    {
        get;
        set;
    }
    //祝福效果
    public int Effect
    {
        get;
        set;
    }
    //单体祝福道具ID
    public int Alone_costID
    {
        get;
        set;
    }
    //单体祝福道具数量
    public int Alone_costNum
    {
        get;
        set;
    }
    //单体祝福时间s
    public int Alone_Time
    {
        get;
        set;
    }
    //全体祝福道具ID
    public int All_costID
    {
        get;
        set;
    }
    //全体祝福道具数量
    public int All_costNum
    {
        get;
        set;
    }
    //全体祝福时间
    public int All_Time
    {
        get;
        set;
    }
    //astlas图集的名称
    public string icon_atlas
    {
        get;
        set;
    }
    //图标图片的名称
    public string icon
    {
        get;
        set;
    }
    //前置BUFF依赖BUFFID，不是依赖技能
    public int RelevanceBUFF_ID
    {
        get;
        set;
    }
}

public class UnionBlessingConfigManager
{
    private const string BLESSING_CONFIG = "Union_Blessing_mobile";

    /// <summary>
    /// Largest type number met while parsing, starting at 0. It only rises and is not reset when
    /// InitCSVConfig runs again.
    /// </summary>
    public int UNION_BUFF_LEN = 0;

    private List<UnionBlessingConfig> m_config;

    public UnionBlessingConfigManager()
    {
    }

    private static UnionBlessingConfigManager ms_intance = null;

    public static UnionBlessingConfigManager Instance()
    {
        if (ms_intance == null)
        {
            ms_intance = new UnionBlessingConfigManager();
            ms_intance.InitCSVConfig();
        }
        return ms_intance;
    }

    /// <summary>
    /// Returns the live list, which is null before InitCSVConfig runs.
    /// </summary>
    public List<UnionBlessingConfig> Config
    { 
        get
        {
            return m_config;
        } 
    }
    
	public void InitCSVConfig()
    {
        SingleContent[] arrContents = CSVHelper.ReadConfigFromCSV(BLESSING_CONFIG, true);
        // A reload replaces the list rather than appending to it.
        m_config = new List<UnionBlessingConfig>();
        foreach (SingleContent content in arrContents)
        {
            m_config.Add(AnalyzeConfig(content));
        }
    }

    private UnionBlessingConfig AnalyzeConfig(SingleContent sc)
    {
        UnionBlessingConfig config = new UnionBlessingConfig();
        if (!string.IsNullOrEmpty(sc["Benediction_ID"]))
        {
            config.Benediction_ID = int.Parse(sc["Benediction_ID"]);
        }
        if (!string.IsNullOrEmpty(sc["Benediction_Name"]))
        {
            config.Benediction_Name = sc["Benediction_Name"]; 
        }
        
        if (!string.IsNullOrEmpty(sc["Benediction_type"]))
        {
            // The number is cast to EBuffTypeInUnion without a range check. A value with no named
            // member is still stored and still counts toward UNION_BUFF_LEN.
            config.Benediction_type = (EBuffTypeInUnion)(int.Parse(sc["Benediction_type"]));
        }
        if (!string.IsNullOrEmpty(sc["Benediction_Lv"]))
        {
            config.Benediction_Lv = int.Parse(sc["Benediction_Lv"]);
        }
        if (!string.IsNullOrEmpty(sc["Latter_ID"]))
        {
            config.Latter_ID = int.Parse(sc["Latter_ID"]);
        } 
        if (!string.IsNullOrEmpty(sc["Learning_costs"]))
        {
            config.Learning_costs = int.Parse(sc["Learning_costs"]);
        }
        if (!string.IsNullOrEmpty(sc["Effect"]))
        {
            config.Effect = int.Parse(sc["Effect"]);
        }
        if (!string.IsNullOrEmpty(sc["Alone_costID"]))
        {
            config.Alone_costID = int.Parse(sc["Alone_costID"]);
        }
        if (!string.IsNullOrEmpty(sc["Alone_costNum"]))
        {
            config.Alone_costNum = int.Parse(sc["Alone_costNum"]);
        } 
        if (!string.IsNullOrEmpty(sc["Alone_Time"]))
        {
            config.Alone_Time = int.Parse(sc["Alone_Time"]);
        }
        if (!string.IsNullOrEmpty(sc["All_costID"]))
        {
            config.All_costID = int.Parse(sc["All_costID"]);
        }
        if (!string.IsNullOrEmpty(sc["All_costNum"]))
        {
            config.All_costNum = int.Parse(sc["All_costNum"]);
        } 
        if (!string.IsNullOrEmpty(sc["All_Time"]))
        {
            config.All_Time = int.Parse(sc["All_Time"]);
        }
        if (!string.IsNullOrEmpty(sc["icon_atlas"]))
        {
            config.icon_atlas = sc["icon_atlas"];
        }
        if (!string.IsNullOrEmpty(sc["icon"]))
        {
            config.icon = sc["icon"]; 
        }      
        
        if (!string.IsNullOrEmpty(sc["RelevanceBUFF_ID"]))
        {
            config.RelevanceBUFF_ID = int.Parse(sc["RelevanceBUFF_ID"]); 
        }

        // Example: rows of type 1, 3 and 2, in that order, leave UNION_BUFF_LEN at 3.
        if ((int)config.Benediction_type > this.UNION_BUFF_LEN)
        {
            this.UNION_BUFF_LEN = (int)config.Benediction_type;
        }
        return config;
    }

	/// <summary>
	/// Returns the first row with this ID in file order, or null.
	/// </summary>
	public UnionBlessingConfig GetUnionConfigByID(int id)
	{
	    for (int i = 0; i < m_config.Count; i++)
        {
            if (m_config[i].Benediction_ID == id)
            {
                return m_config[i];
            }
        }
        return null;
	}

	/// <summary>
	/// Picks the level 1 row of the type, so it returns null when the type has rows but none at
	/// level 1.
	/// </summary>
	public UnionBlessingConfig GetUnionConfigFirstByType(EBuffTypeInUnion type)
	{
		for (int i = 0; i < m_config.Count; i++)
		{
			if (m_config[i].Benediction_type == type && m_config[i].Benediction_Lv == 1)
			{
				return m_config[i];
			}
		}
		return null;
	}

	public int GetMaxLevByType(EBuffTypeInUnion type)
	{
		// Starts at 0, so a type with no rows, or only rows at level 0 or below, yields 0. Levels
		// 1, 3 and 2 yield 3.
		int maxLevel = 0;
		for (int i = 0; i < m_config.Count; i++)
		{
			if (m_config[i].Benediction_type == type && m_config[i].Benediction_Lv > maxLevel)
			{
				maxLevel = m_config[i].Benediction_Lv;
			}
		}
		return maxLevel;
	}

	/// <summary>
	/// Loops over types 1 to UNION_BUFF_LEN, so type 0 is not visited. For example, with a maximum
	/// of 4 the list holds types 1, 2, 3 and 4. Entries are null where a type lacks a level 1 row.
	/// </summary>
	public List<UnionBlessingConfig> GetUnionConfigsFirstByType()
	{
		List<UnionBlessingConfig> returnList = new List<UnionBlessingConfig>();
		for (int i=1; i<=UNION_BUFF_LEN; ++i)
		{
			returnList.Add(GetUnionConfigFirstByType((EBuffTypeInUnion)i));
		}
		return returnList;
	}
}
