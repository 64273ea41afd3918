/// <summary>
/// The player's union as the server reports it (its id, name and money, the player's union job, the
/// manor it bids for) and the union menu of the common menus.
/// </summary>
public class UnionManager : ICommonManager
{
    /// <summary>
    /// The union jobs of the leader and the vice leader (a member's infoFlag).
    /// </summary>
    const uint JOB_CDR = 1;
    const uint JOB_VICE = 2;

    static UnionManager ms_instance;

    MobileUnionDetailInfo m_unionInfo;
    MobileUnionMemberDetailInfo m_selfInfo;
    uint m_bidManorId;
    bool m_inUnionMenu;

    UnionManager()
    {
        GlobalEvent.Instance().OnSelfUnionInfo += HandleOnSelfUnionInfo;
    }

    public static UnionManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new UnionManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// The screen opens at once on the tabs of the union the player is known to be in (the callers pick
    /// a tab right after), and asks again who the union is.
    /// </summary>
    public void OnEnter()
    {
        m_inUnionMenu = true;
        ComponentSingleton<UnionUI>.Ins.Show();
        ShowUnionType();
        NetworkProxy.SendMobileSelfUnionInfoReq();
    }

    /// <summary>
    /// With a union, the first tab (its members) is chosen as a click on it chooses it, which asks for
    /// the member list; without one, the first no-union tab asks for the unions to join by itself.
    /// </summary>
    void ShowUnionType()
    {
        bool hasUnion = GetUnionID() != 0;
        GUIGlobalEvent.Instance().SetUnionType(hasUnion);
        if (hasUnion)
        {
            GUIGlobalEvent.Instance().ClickUnionMenu(0);
        }
    }

    public void OnExit()
    {
        m_inUnionMenu = false;
        ComponentSingleton<UnionUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        m_unionInfo = null;
        m_selfInfo = null;
        m_bidManorId = 0;
    }

    /// <summary>
    /// The union screen is open.
    /// </summary>
    public bool InUnionMark
    {
        get { return m_inUnionMenu; }
    }

    /// <summary>
    /// The manor the player's union bids for (0: none).
    /// </summary>
    public uint BidManorID
    {
        get { return m_bidManorId; }
    }

    /// <summary>
    /// A failed query (a player in no union) clears the union. An open union screen turns to the other
    /// tabs when the player joined or left a union.
    /// </summary>
    void HandleOnSelfUnionInfo(uint selfUnionQryRst, MobileUnionDetailInfo selfUnionInfo, MobileUnionMemberDetailInfo selfMemberInfo, uint bidManorId)
    {
        uint lastUnionID = GetUnionID();
        if (selfUnionQryRst != 0)
        {
            OnReset();
        }
        else
        {
            m_unionInfo = selfUnionInfo;
            m_selfInfo = selfMemberInfo;
            m_bidManorId = bidManorId;
        }
        if (m_inUnionMenu && (lastUnionID != 0) != (GetUnionID() != 0))
        {
            ShowUnionType();
        }
    }

    /// <summary>
    /// 0 when the player is in no union.
    /// </summary>
    public uint GetUnionID()
    {
        return m_unionInfo != null ? m_unionInfo.simpleInfo.unionID : 0;
    }

    public string GetUnionName()
    {
        return m_unionInfo != null ? m_unionInfo.simpleInfo.unionName : string.Empty;
    }

    public uint GetUnionMoney()
    {
        return m_unionInfo != null ? m_unionInfo.unionMoney : 0;
    }

    public bool isUnionCDR()
    {
        return m_selfInfo != null && m_selfInfo.simpleInfo.infoFlag == JOB_CDR;
    }

    public bool isUnionVICE()
    {
        return m_selfInfo != null && m_selfInfo.simpleInfo.infoFlag == JOB_VICE;
    }

    /// <summary>
    /// The factor a union blessing gives its gain. The server's blessing messages carry no blessing
    /// here, so the player enjoys none: 1.
    /// </summary>
    public float GetUnionBuffEffectReal(EBuffTypeInUnion type)
    {
        return 1f;
    }

    /// <summary>
    /// The blessing's bonus as shown: empty, since the player enjoys none (GetUnionBuffEffectReal).
    /// </summary>
    public string GetUnionBuffEffectStr(EBuffTypeInUnion type)
    {
        return string.Empty;
    }

    /// <summary>
    /// Asks again for the union (the blessings refresh with it).
    /// </summary>
    public void HandleOnBuffInfoOfUnionReq()
    {
        NetworkProxy.SendMobileSelfUnionInfoReq();
    }

    /// <summary>
    /// The union screen's member VIP levels come with VipManager's list; nothing more to do here.
    /// </summary>
    public void UnionMembersVipInfoDelegate(RoleVipLvData[] data)
    {
    }
}
