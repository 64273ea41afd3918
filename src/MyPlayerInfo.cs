using System.Collections.Generic;

/// <summary>
/// The local player: the account it logged in with, its roles, and the selected role's data as the
/// server sends it (role list, role detail) and the message handlers keep it up to date. Everybody
/// reads it; the part every player has lives in PlayerInfo.
/// </summary>
public class MyPlayerInfo : PlayerInfo
{
    private static MyPlayerInfo ms_Instance;

    public static MyPlayerInfo Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new MyPlayerInfo();
        }
        return ms_Instance;
    }

    public string Account = string.Empty;
    public string MileTixUid = string.Empty;
    public string QihooUid = string.Empty;

    /// <summary>
    /// The roles of the account, as the last role list named them.
    /// </summary>
    public List<BasicRoleInfo_CSharp> BasicRoleList = new List<BasicRoleInfo_CSharp>();

    public int Exp;
    public uint CurrHP;
    public uint CurrMP;
    public uint MaxHP;
    public uint MaxMP;
    public int m_Rage;
    public int LeftPVPTimes;
    public int TitleId;

    /// <summary>
    /// Action points bought today.
    /// </summary>
    public int addApTimes;

    /// <summary>
    /// The fight power the server last reported.
    /// </summary>
    public int ServerPower;

    public AssetProperty MyAssetProperty;
    public RoleArtifactStruct m_CurArtifact;
    public uint m_CurrSale;
    public WingData WingDataForActive = new WingData();
    public List<Buff> Buffs;
    public bool IsInCity;
    public bool IsCompletedLocalPvp;

    private bool m_bUIAnimationIsOpen = true;

    private MyPlayerInfo()
    {
        GlobalEvent.Instance().OnRoleListRst += HandleOnRoleListRst;
        GlobalEvent.Instance().OnRoleDetailInfoRcved += HandleOnRoleDetailInfoRcved;
        GamePlayEvent.Instance().OnLevelUp += HandleOnLevelUp;
        GlobalEvent.Instance().OnChangeActionPoint += HandleOnChangeActionPoint;
        GamePlayEvent.Instance().OnAddRedCrystal += HandleOnAddRedCrystal;
        GamePlayEvent.Instance().OnAddBlueCrystal += HandleOnAddBlueCrystal;
    }

    /// <summary>
    /// The fight power the client works out from the player's properties.
    /// </summary>
    public float Power
    {
        get { return PowerCalculator.CalculatePower(EActorType.Player, Property, Skills); }
    }

    /// <summary>
    /// The player instance ID changes with each map entry; a reconnect names the latest one.
    /// </summary>
    public void SetID(uint uiID)
    {
        ID = uiID;
        MComm.CommIns.SetPlayerInsID(uiID);
    }

    public bool hasRoleID(uint uiRoleID)
    {
        return BasicRoleList.Exists(role => role.roleID == uiRoleID);
    }

    public bool hasRoleName(string strName)
    {
        return BasicRoleList.Exists(role => role.roleName == strName);
    }

    public bool GetUIAnimationIsOpen()
    {
        return m_bUIAnimationIsOpen;
    }

    public void SetUIAnimationIsOpen(bool bOpen)
    {
        m_bUIAnimationIsOpen = bOpen;
    }

    private void HandleOnRoleListRst(int roleNum, BasicRoleInfo_CSharp[] roleList)
    {
        BasicRoleList = new List<BasicRoleInfo_CSharp>();
        for (int i = 0; i < roleNum && i < roleList.Length; i++)
        {
            BasicRoleList.Add(roleList[i]);
        }
    }

    /// <summary>
    /// The selected role's detail: who it is, its level, HP/MP, experience, assets and counters.
    /// </summary>
    private void HandleOnRoleDetailInfoRcved(uint uiRoleID, DetailRoleInfo_CSharp detail)
    {
        BasicRoleInfo_CSharp basic = detail.basicInfo;
        RoleID = basic.roleID;
        Name = basic.roleName;
        Level = (int)basic.roleLevel;
        JobType = basic.roleClass;
        JobID = JobConfigManager.Instance().GetJobIDByJobType((E_JOB_TYPE)basic.roleClass);
        Exp = (int)detail.curExp;
        CurrHP = detail.curHp;
        CurrMP = detail.curMp;
        MaxHP = detail.maxHp;
        MaxMP = detail.maxMp;
        LeftPVPTimes = (int)detail.leftPvpTimes;
        CrystalGatherLeftTimes = detail.crystalGatherLeftTimes;
        TitleId = (int)detail.curTitleID;
        Entry = (int)detail.unionFightMemerIndex;
        MyAssetProperty = new AssetProperty(detail);
        Property = null;
        UpdateActorProperty();
    }

    /// <summary>
    /// The player's own level-up: the stored level and the properties of the new level follow it before
    /// the town and the level read them.
    /// </summary>
    private void HandleOnLevelUp(uint uiActorID, uint uiLevel)
    {
        if (uiActorID == ID)
        {
            Level = (int)uiLevel;
            UpdateActorProperty();
        }
    }

    /// <summary>
    /// The server's new action point total, in the town and in levels alike; the HUD follows it.
    /// </summary>
    private void HandleOnChangeActionPoint(uint playerID, int chgVal, uint curActionPoint)
    {
        MyAssetProperty.ap = curActionPoint;
        GUIGlobalEvent.Instance().RefreshActionPoint((int)curActionPoint, AssetProperty.MAX_AP, MyAssetProperty.getAPFullTime());
    }

    /// <summary>
    /// The crystal events carry only the change, which is applied here; the HUD follows.
    /// </summary>
    private void HandleOnAddRedCrystal(uint uiActorID, int iAddValue)
    {
        MyAssetProperty.red_crystal = (uint)(MyAssetProperty.red_crystal + iAddValue);
        GUIGlobalEvent.Instance().RefreshRedCrystal(MyAssetProperty.red_crystal);
    }

    private void HandleOnAddBlueCrystal(uint uiActorID, int iAddValue)
    {
        MyAssetProperty.blue_crystal = (uint)(MyAssetProperty.blue_crystal + iAddValue);
        GUIGlobalEvent.Instance().RefreshBlueCrystal(MyAssetProperty.blue_crystal);
    }
}
