/*
 * Holds process-wide session state in a single lazily created instance: level type and difficulty,
 * screen resolution, server list and group, server time and time zone, boss and PvP context, and
 * UI jump flags. Reset restores only part of what the constructor sets. Some getters derive their
 * values: AutoFightType is forced inactive in certain level types, and the over-level factors are
 * loaded from world parameters on first read.
 */
using System;
using UnityEngine;

public class GameInfo
{
    private static GameInfo ms_Instance;

    /// <summary>
    /// The Unix epoch converted to local time, so subtracting it from the local DateTime.Now in
    /// GetNowTimeSpan gives seconds since the epoch.
    /// </summary>
    public static DateTime TIME_START = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

    public static string pickItemTestStr = String.Empty;

    public static bool IS_INTEL_CPU = false;
    
    public static bool TEST_MARK = false;
    // 绑定账户
    public static bool ENABLE_BIND_ACCOUNT = false;
    // 标识账户已绑定
    public static bool IS_ACCOUNT_BINDED = false;

    private ELevelType              m_eLevelType;
    public EMobileCopyDiffcult      m_eLevelDiffcult;

    private bool                    m_bAIController;
    public Resolution               m_OrigResolution;

    // Mine
    private DateTime                m_InitServerDateTime;
    private DateTime                m_InitClientDateTime;
    public  double                  m_MineStartTime;

    // Robot
    private E_AutoBattle_Type       m_eAutoBattleType;
    public bool IsGoldenGuarder = false;
    public uint CurrentGoldenGuarderID;
    // protocol version
    public uint ProtoVersion;
    public uint ServerVersion;
    // 活动公告是否已经通知过玩家
    public bool ActivityNoticed;
    // 购买限制活动公告是否通知
    public bool BuyLimitNoticed;
    // 过期的购买限制第一次弹出
    public bool BuyLimitPopup;
    // Server index
    public int ServerIndex;
    public static int CHANNEL_ID = 0;
    // Server list
    public ServerListItemConfig[] ServerList;

    // 已经进入过游戏
    public bool EnteredGame;

    //用于处理章节活动界面跳转到每日任务界面后的问题
    public bool           DailyTaskJumpMark = false;
    public bool           DailyTaskJumpStore = false;
    public bool           DailyTaskJumpGoldenHander = false;

    public bool           OpenActivityJumpMark = false;
    public int            OpenActivityLastJumpType = -1;
    public bool           OpenRoutineTasksUIMark = false;
    public bool           OpenGemSynthesisUIMark = false;

    // mark the escort or plunder battle or not
    public bool           m_isEscortOrPlunder = false;
    // which laydown and start time to battle need keep
    public uint           m_CurrentEscortId = 0;
    public int            m_CurrentEscortRolelevel = 0;

    public DateTime CurTimeZone;
    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime GetGoldenBoxTimeEndTime;

    // SDK RESET RES URL
    public static string SDK_RESET_RES_URL;
    public RoleInGroupPvpInfo localPvpInfo = new RoleInGroupPvpInfo();
    private int m_groupId = -1;
    private GameInfo()
    {
        m_eLevelType = ELevelType.Unknow;
        m_bAIController = false;
        IsSolo = false;
        IsSyncLocalDamage = false;
        AdaptPowerFactor = 1.0f;
        // The original resolution is kept in landscape form, swapping width and height when the
        // screen reports portrait, e.g. 1080x1920 is stored as 1920x1080.
        m_OrigResolution = Screen.currentResolution;
        if (Screen.currentResolution.width < Screen.currentResolution.height)
        {
            m_OrigResolution.width = Screen.currentResolution.height;
            m_OrigResolution.height = Screen.currentResolution.width;
        }
        Kicked = false;
        Queuing = false;
        BeforeBattlePage = GUIMenuConfig.E_UINameType.Unknow;
        IsServerControl = false;
        IsWorldBossFirstSpawn = false;
        AutoFightType = E_AutoBattle_Type.Inacitve;
        LowMemoryMode = false;
        VFXEnable = true;
        InBulletTime = false;
        bPetInitiativeBattle = true;
    }

    /// <summary>
    /// The instance is created on the first call; later calls return the same object.
    /// </summary>
    public static GameInfo Instance()
    {
        if( ms_Instance == null )
            ms_Instance = new GameInfo();

        return ms_Instance;
    }

    public static uint LocalPlayerID { get { return MyPlayerInfo.Instance().ID; } }
    public ELevelType LevelType { get { return m_eLevelType; } set { m_eLevelType = value; } }
    public int LevelID { get; set; }
    /// <summary>
    /// CityLevelID always returns this fixed default city ID.
    /// </summary>
    public int DefaultCityID { get { return 1401; } }
    public int CityLevelID { get { return DefaultCityID; } }
    public bool IsSolo { get; set; }
    public bool IsSyncLocalDamage { get; set; }
    public bool AIController { get { return m_bAIController; } set { m_bAIController = value; } }
    public uint AIControllerID { get; set; }
    public float AdaptPowerFactor { get; set; }
    public AbyssLevelConfig AbyssLevelCfg { get; set; }
    public string FootstepSFX { get; set; }

    // boss
    public bool IsServerControl { get; set; }           // 收到 MobileAISynNtfS 把这个设成 true
    public bool IsWorldBossFirstSpawn { get; set; }     // 在 WorldBossMonsterStatusNtfS 之前收到 MobileAISynNtfS 时表明第一次进入玩家， 在临时的 WorldBoss 死亡站位时把这个设成 true
    float m_fOverLevelFactorAttack = -1f;
    float m_fOverLevelFactorHP = -1f;
    public float OverLevelFactorAttack
    {
        get
        {
            // -1 marks a value that has not been loaded yet. The first read fetches world
            // parameter 144 and scales it by 0.01, so a parValue of 150 gives 1.5; later reads
            // return the cached value. OverLevelFactorHP does the same with parameter 145.
            if( m_fOverLevelFactorAttack == -1 )
            {
                WorldParConfig wpc = WorldParConfigManager.Instance().getParConfig( 144 );
                m_fOverLevelFactorAttack = wpc.parValue * 0.01f;
            }

            return m_fOverLevelFactorAttack;
        }
    }
    public float OverLevelFactorHP
    {
        get
        {
            if( m_fOverLevelFactorHP == -1 )
            {
                WorldParConfig wpc = WorldParConfigManager.Instance().getParConfig( 145 );
                m_fOverLevelFactorHP = wpc.parValue * 0.01f;
            }
            
            return m_fOverLevelFactorHP;
        }
    }

    // city
    public float LastLevelFPS { get; set; }
    public bool Kicked { get; set; }
    public bool Queuing { get; set; }

    // pvp
    public uint    PVPOpponentID { get; set; }
    public bool    PVPWin { get; set; }
    public GUIMenuConfig.E_UINameType BeforeBattlePage { get; set; }
    // job
    public E_JOB_TYPE InCreatingJob { get; set; }
    //world boss
    public int WorldBossID { get; set; }
    public DateTime WorldBossStartTime { get; set; }
    //union boss
    public int UnionBossID { get; set; }
    public int DungeonBossID { get; set; }
    // Level Info
    public float LevelTimeLimit { get; set; }

    public float LevelLeftTime { get; set; }

    public GCMobileGeneralRewardNtf m_RecentReward { get; set; }

    public bool bPetInitiativeBattle { get; set; }

    /// <summary>
    /// In the listed level types the getter always returns Inactive whatever was stored; the stored
    /// value comes back once the level type changes to another type. The setter always stores.
    /// </summary>
    public E_AutoBattle_Type AutoFightType
    {
        get
        {
            //城镇
            if (m_eLevelType == ELevelType.City ||
                m_eLevelType == ELevelType.Newbie || 
                m_eLevelType == ELevelType.PVP ||
                m_eLevelType == ELevelType.LocalPvp ||
                m_eLevelType == ELevelType.AutoPVP || 
                m_eLevelType == ELevelType.UnionFight ||
                m_eLevelType == ELevelType.CrystalLand || 
                m_eLevelType == ELevelType.SacredRuins )
            {
                return E_AutoBattle_Type.Inacitve;
            }
            else
            {
                 return m_eAutoBattleType;
            }
        }
        set
        {
            m_eAutoBattleType = value;
        }
    }

    public int ScreenWidth { get; set; }
    public int ScreenHeight { get; set; }

    public bool VFXEnable { get; set; }
    public bool InBulletTime { get; set; }
    public float BulletTimeScale { get { return 0.01f; } }
    
    public EMobileSoloReportOption ReportOption { get; set; }
    public int ReportNum { get; set; }
	
	// 公会宝箱
    public GCGoldenHallInfoRst GoldenHallInfo { get; set; }

    /// <summary>
    /// Resets only a subset of the constructor's values: Queuing, LowMemoryMode,
    /// bPetInitiativeBattle and the original resolution are left as they are.
    /// </summary>
    public void Reset()
    {
        m_eLevelType = ELevelType.Unknow;
        m_bAIController = false;
        IsSolo = false;
        IsSyncLocalDamage = false;
        AdaptPowerFactor = 1.0f;
        Kicked = false;
        BeforeBattlePage = GUIMenuConfig.E_UINameType.Unknow;
        IsServerControl = false;
        IsWorldBossFirstSpawn = false;
        AutoFightType = E_AutoBattle_Type.Inacitve;
        VFXEnable = true;
        InBulletTime = false;
    }

    /// <summary>
    /// Taken from the server clock through MComm rather than the device clock; CurrentWeek is
    /// derived from it.
    /// </summary>
    public DateTime CurrentTime
    {
        get
        {
            return MComm.CommIns.GetSrvTime();
        }
    }

    public DayOfWeek CurrentWeek
    {
        get
        {
            return CurrentTime.DayOfWeek;
        }
    }

    public bool LowMemoryMode { get; set; }
    public bool GameInited { get; set; }

    /// <summary>
    /// Truncates to whole seconds, using local device time, not server time.
    /// </summary>
    public static int GetNowTimeSpan()
    {
        DateTime dtNow = System.DateTime.Now;
        TimeSpan toNow = dtNow.Subtract(TIME_START);
        return (int)toNow.TotalSeconds;
    }

    /// <summary>
    /// Linear scan returning the first entry with a matching group ID, or null if there is none.
    /// ServerList must be assigned before this is called.
    /// </summary>
    public ServerListItemConfig getServerWithGroupID(int groupID)
    {
        foreach (ServerListItemConfig item in ServerList)
        {
            if (item.srvGroupID == groupID)
            {
                return item;
            }
        }

        return null;
    }

    public ServerListItemConfig getServerWithIndex(int index)
    {
        foreach (ServerListItemConfig item in ServerList)
        {
            if (item.index == index)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Looks up by the entry's index field, not by group ID, and returns an empty string when
    /// nothing matches.
    /// </summary>
    public string getServerName(uint groupIndex)
    {
        ServerListItemConfig serverData = getServerWithIndex((int)groupIndex);
        if (serverData != null)
        {
            return serverData.name;
        }

        return string.Empty;
    }

    public EPlatformType PlatformType { get; set; }

    /// <summary>
    /// m_groupId starts at -1, so until a non-negative value is set this returns ServerIndex;
    /// setting a negative value falls back to ServerIndex again.
    /// </summary>
    public int SERVER_GROUP_ID { 
		get { 
            if( m_groupId < 0 )
            {
                return ServerIndex; 
            }
            else
            {
                return m_groupId;
            }
        } 
		
		set{
            m_groupId = value;
		}
	}

	/// <summary>
	/// The offset is clamped to the range -12 to 12 hours, so 14 becomes 12. The result is stored
	/// as the Unix epoch plus that many hours.
	/// </summary>
	public void UpdateTimeZone(int srvTimeZone)
	{	
		int time = Mathf.Clamp (srvTimeZone, -12, 12);

		CurTimeZone = new System.DateTime (1970, 1, 1, 0, 0, 0);
		CurTimeZone = CurTimeZone.AddHours (time);

		UnityEngine.Debug.Log("UpdateTimeZone : " + CurTimeZone.ToString());
	}

    /// <summary>
    /// Seconds left until the golden box end time by server time, never below 0. The fraction is
    /// dropped, so 90.7 becomes 90.
    /// </summary>
    public uint GetGoldenBoxRemainTime()
    {
        TimeSpan ts = GetGoldenBoxTimeEndTime - MComm.CommIns.GetSrvTime();
        var totalSeconds = ts.TotalSeconds;
        if(totalSeconds < 0d)
        {
            return 0;
        }
        return (uint)totalSeconds;
    }
}
