/*
 * Loads the donation table into a dictionary keyed by donate_id and returns single entries by that
 * ID. Instance builds the manager through a private constructor and calls InitCSVConfig, which
 * reads the table and hands each row to AnalyzeUnionDonationConfig.
 */
using System.Collections.Generic;

public class UnionDonationConfig
{
    public UnionDonationConfig()
    {
    }

    //捐献的编号id
    public int donateId
    {
        get;
        set;
    }

    //捐献类型
    public int donateType
    {
        get;
        set;
    }

    //捐献数量
    public int donateNum
    {
        get;
        set;
    }

    //获得游戏币数量
    public int gainMoney
    {
        get;
        set;
    }

    //获得行会贡献数量
    public int gainContribution
    {
        get;
        set;
    }

    //捐献最低VIP等级
    public int needVipLevel
    {
        get;
        set;
    }
}

public class UnionDonationConfigManager
{
	private const string CONFIG_NAME = "union_donation_mobile";
	private Dictionary<int, UnionDonationConfig> m_CSVConfigs;

	private UnionDonationConfigManager()
    {
    }

    private static UnionDonationConfigManager ms_Instance = null;

	public static UnionDonationConfigManager Instance()
    {
		if(ms_Instance == null)
        {
			ms_Instance = new UnionDonationConfigManager();
			ms_Instance.InitCSVConfig();
        }

		return ms_Instance;
    }

    private void Init()
    {

    }

	public void InitCSVConfig()
	{
		InitUnionDonationConfig ();
	}

	public UnionDonationConfig GetUnionDonationConfigFromCSV (int id)
	{
		UnionDonationConfig configData = null;
		// TryGetValue gives null for an unknown ID instead of throwing.
		if ( m_CSVConfigs.TryGetValue( id , out configData ) )
			return configData;
		
		return null;
		
	}

	private void InitUnionDonationConfig()
	{
		// An existing dictionary is kept, so a second load overwrites matching IDs but keeps
		// entries whose rows are gone.
		if (m_CSVConfigs == null)
			m_CSVConfigs = new Dictionary<int, UnionDonationConfig>();
		
        SingleContent[] contentArray = CSVHelper.ReadConfigFromCSV(CONFIG_NAME, true);
        foreach ( SingleContent content in contentArray)
        {
			// The key is parsed without a blank check, so every row needs a numeric donate_id. The
			// indexer assignment lets a later duplicate ID replace an earlier one instead of
			// throwing.
			int id		            = int.Parse( content["donate_id"] );
			m_CSVConfigs[id] = AnalyzeUnionDonationConfig(content);
        }
    }

	private UnionDonationConfig AnalyzeUnionDonationConfig(SingleContent sc)
    {
		UnionDonationConfig config = new UnionDonationConfig();
        
		// Blank cells leave the matching property at 0.
		if(!string.IsNullOrEmpty(sc["donate_id"]))
		{
			config.donateId = int.Parse(sc["donate_id"]);
		}
        
		if(!string.IsNullOrEmpty(sc["donate_type"]))
		{
			config.donateType = int.Parse(sc["donate_type"]);
		}
        
		if(!string.IsNullOrEmpty(sc["donate_num"]))
		{
			config.donateNum = int.Parse(sc["donate_num"]);
		}
        
		if(!string.IsNullOrEmpty(sc["gain_money"]))
		{
			config.gainMoney = int.Parse(sc["gain_money"]);
		}
        
		if(!string.IsNullOrEmpty(sc["gain_contribution"]))
		{
			config.gainContribution = int.Parse(sc["gain_contribution"]);
		}
		
		if(!string.IsNullOrEmpty(sc["need_vip_level"]))
		{
			config.needVipLevel = int.Parse(sc["need_vip_level"]);
		}
        
        return config;
    }
}
