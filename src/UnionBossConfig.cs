/*
 * Reads the UnionBoss_mobile table once into boss rows and sorts each row into one of two lists by
 * its IsUnionBoss flag. Instance creates the manager through a private constructor and calls Init.
 * Init fills a full list, plus a union list and a dungeon list that hold the same row objects.
 * UnionBossList and DungeonBossList expose the two subsets, and GetUnionBossCfg searches the full
 * list by ID.
 */
using System.Collections.Generic;
using System.Globalization;

public class UnionBossConfig
{
    /// <summary>
    /// A row with a blank UIScale cell keeps 1 rather than 0, while YOffset and the numeric fields
    /// stay 0.
    /// </summary>
    public UnionBossConfig()
    {
        UIScale = 1.0f;
    }

    public int ID
	{
		get;
		set;
	}

    public int PreID
    {
        get;
        set;
    }

    public bool IsUnionBoss
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public int BossID
	{
		get;
		set;
	}

	public int RecommendForce
	{
		get;
		set;
	}

	public int LevelID
	{
		get;
		set;
	}

	public string BossPrefab
	{
		get;
		set;
	}

	public float YOffset
	{
		get;
		set;
	}

	public float UIScale
	{
		get;
		set;
	}

	public int Cost
	{
		get;
		set;
	}

	public int Buff1
	{
		get;
		set;
	}

	public int Buff1Max
	{
		get;
		set;
	}

	public int Buff2
	{
		get;
		set;
	}

	public int Buff2Max
	{
		get;
		set;
	}

    public int CoinCost
    {
        get;
        set;
    }

    public int CrystalCost
    {
        get;
        set;
    }

    public int ContributionPrizeBase
    {
        get;
        set;
    }
}

public class UnionBossConfigManager
{
	private const string CONFIG_NAME = "UnionBoss_mobile";
	/// <summary>
	/// Holds every row. The two lists below share the same objects, so a change to a row made
	/// through one list shows in the others.
	/// </summary>
	private List<UnionBossConfig> m_listBoss = new List<UnionBossConfig>();
	private List<UnionBossConfig> m_listUnionBoss = new List<UnionBossConfig>();
	private List<UnionBossConfig> m_listDungeonBoss = new List<UnionBossConfig>();

	private UnionBossConfigManager()
	{

	}

	private static UnionBossConfigManager ms_Instance = null;

	public static UnionBossConfigManager Instance()
	{
		if(ms_Instance == null)
		{
			ms_Instance = new UnionBossConfigManager();
            ms_Instance.Init();
        }

		return ms_Instance;
	}

	public List<UnionBossConfig> UnionBossList
	{
		get
		{
			return m_listUnionBoss;
		}
	}

	public List<UnionBossConfig> DungeonBossList
	{
		get
		{
			return m_listDungeonBoss;
		}
	}

	private void Init()
	{
		// Cleared before filling so the full list and its two subsets agree.
		m_listBoss.Clear();
		m_listUnionBoss.Clear();
		m_listDungeonBoss.Clear();
		SingleContent[] contentArray = CSVHelper.ReadConfigFromCSV(CONFIG_NAME, true);
		foreach ( SingleContent content in contentArray)
		{
			UnionBossConfig cfg = new UnionBossConfig();
			if(!string.IsNullOrEmpty(content["ID"]))
			{
				cfg.ID = int.Parse(content["ID"]);
			}
            if (!string.IsNullOrEmpty(content["PreID"]))
            {
                cfg.PreID = int.Parse(content["PreID"]);
            }
			if(!string.IsNullOrEmpty(content["IsUnionBoss"]))
			{
				// Only exactly 1 marks a union boss. A value of 0 or 2, or a blank cell, sends the
				// row to the dungeon list.
				cfg.IsUnionBoss = int.Parse(content["IsUnionBoss"]) == 1 ? true : false;
			}
			if(!string.IsNullOrEmpty(content["Name"]))
			{
				cfg.Name = content["Name"];
			}
			if(!string.IsNullOrEmpty(content["BossID"]))
			{
				cfg.BossID = int.Parse(content["BossID"]);
			}
			if(!string.IsNullOrEmpty(content["RecommendForce"]))
			{
				cfg.RecommendForce = int.Parse(content["RecommendForce"]);
			}
			if(!string.IsNullOrEmpty(content["LevelID"]))
			{
				cfg.LevelID = int.Parse(content["LevelID"]);
			}
			if(!string.IsNullOrEmpty(content["BossPrefab"]))
			{
				cfg.BossPrefab = content["BossPrefab"];
			}
			if(!string.IsNullOrEmpty(content["YOffset"]))
			{
				cfg.YOffset = float.Parse(content["YOffset"], CultureInfo.InvariantCulture);
			}
			if(!string.IsNullOrEmpty(content["UIScale"]))
			{
				cfg.UIScale = float.Parse(content["UIScale"], CultureInfo.InvariantCulture);
			}
			if(!string.IsNullOrEmpty(content["Cost"]))
			{
				cfg.Cost = int.Parse(content["Cost"]);
			}
			if(!string.IsNullOrEmpty(content["Buff1"]))
			{
				cfg.Buff1 = int.Parse(content["Buff1"]);
			}
			if(!string.IsNullOrEmpty(content["Buff1Max"]))
			{
				cfg.Buff1Max = int.Parse(content["Buff1Max"]);
			}
			if(!string.IsNullOrEmpty(content["Buff2"]))
			{
				cfg.Buff2 = int.Parse(content["Buff2"]);
			}
			if(!string.IsNullOrEmpty(content["Buff2Max"]))
			{
				cfg.Buff2Max = int.Parse(content["Buff2Max"]);
			}
            if (!string.IsNullOrEmpty(content["GoldCoinsCost"]))
            {
                // The GoldCoinsCost column fills CoinCost.
                cfg.CoinCost = int.Parse(content["GoldCoinsCost"]);
            }
            if (!string.IsNullOrEmpty(content["CrystalCost"]))
            {
                cfg.CrystalCost = int.Parse(content["CrystalCost"]);
            }
            if (!string.IsNullOrEmpty(content["ContributionPrizeBase"]))
            {
                cfg.ContributionPrizeBase = int.Parse(content["ContributionPrizeBase"]);
            }
			m_listBoss.Add(cfg);
			// Each row goes into exactly one subset, so the two subset counts add up to the full
			// list count.
			if(cfg.IsUnionBoss)
			{
				m_listUnionBoss.Add(cfg);
			}
			else
			{
				m_listDungeonBoss.Add(cfg);
			}
		}
	}
    /// <summary>
    /// 根据ID读入配置表
    /// </summary>
    /// <param name="iID"></param>
    /// <returns></returns>
    public UnionBossConfig GetUnionBossCfg(int iID)
    {
        // Searches the full list, so it finds union and dungeon bosses alike. The first match
        // wins, and an absent ID gives null.
        for (int i = 0; i < m_listBoss.Count; i++)
        {
            if (m_listBoss[i].ID == iID)
            {
                return m_listBoss[i];
            }
        }
        return null;
    }
}
