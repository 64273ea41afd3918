using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's union as the server reports it (its id, name and money, the player's union job, the
/// manor it bids for) and the union menu of the common menus: it sends the screen's asks and hands the
/// server's answers on to it. A result other than 0 is the server's refusal, shown as its message.
/// </summary>
public class UnionManager : ICommonManager
{
    /// <summary>
    /// The union jobs of the leader, the vice leader and an elite member (a member's infoFlag; the
    /// elite's is the client's, see README).
    /// </summary>
    const uint JOB_CDR = 1;
    const uint JOB_VICE = 2;
    const uint JOB_ELITE = 3;

    /// <summary>
    /// The operations of the union's operation request and answer (unionOpType, see README).
    /// </summary>
    const uint OP_FIRE = 1;
    const uint OP_EXIT = 2;
    const uint OP_DISSOLVE = 3;
    const uint OP_JOB = 4;
    const uint OP_APPLICANT = 5;
    const uint OP_TRANSFER = 6;
    const uint OP_SETTING = 7;
    const uint OP_DECLARATION = 8;
    const uint OP_IMPEACH = 9;
    const uint OP_INVITE = 10;

    /// <summary>
    /// The donation tiers, the donation table's ids 1 to 3 (UnionUI's donate buttons).
    /// </summary>
    const int DONATE_TIERS = 3;

    static UnionManager ms_instance;

    MobileUnionDetailInfo m_unionInfo;
    MobileUnionMemberDetailInfo m_selfInfo;
    uint m_bidManorId;
    bool m_inUnionMenu;

    /// <summary>
    /// The members as listed; those from m_membersShown on wait for their offline times (the list's
    /// extra info) before the screen gets them.
    /// </summary>
    List<UnionMemberData> m_members = new List<UnionMemberData>();
    int m_membersShown;
    int m_joinPage;
    int m_buyIndex;

    /// <summary>
    /// The applicants' application ids, by role.
    /// </summary>
    Dictionary<ulong, uint> m_applyIds = new Dictionary<ulong, uint>();

    UnionManager()
    {
        GlobalEvent ge = GlobalEvent.Instance();
        ge.OnSelfUnionInfo += HandleOnSelfUnionInfo;
        ge.OnUnionGetUnionListRst += HandleOnUnionListRst;
        ge.OnUnionApplyRst += HandleOnUnionApplyRst;
        ge.OnCreateUnionRst += HandleOnCreateUnionRst;
        ge.OnUnionSearchRst += HandleOnUnionSearchRst;
        ge.OnUnionMemberList += HandleOnUnionMemberList;
        ge.OnUnionMemberListExtraInfo += HandleOnUnionMemberListExtraInfo;
        ge.OnUnionApplyListRst += HandleOnUnionApplyListRst;
        ge.OnUnionOpRst += HandleOnUnionOpRst;
        ge.OnUnionDonateRst += HandleOnUnionDonateRst;
        ge.OnUnionShopInfo += HandleOnUnionShopInfo;
        ge.OnUnionShopBuyRst += HandleOnUnionShopBuyRst;
        ge.OnBuffInfoUnionRes += HandleOnBuffInfoUnionRes;

        GUIGlobalEventHandler ui = GUIGlobalEventHandler.Instance();
        ui.OnRequestUnionJoinDatas += HandleOnRequestUnionJoinDatas;
        ui.OnRefreshUnionJoinInfo += () => HandleOnRequestUnionJoinDatas(m_joinPage);
        ui.OnRequestJoinUnion += unionID => NetworkProxy.SendMsg(new CGMobileUnionApplyReq { unionToApply = (uint)unionID });
        ui.OnRequestCreateUnion += name => NetworkProxy.SendMsg(new CGMobileCreateUnionReq { unionName = name });
        ui.OnRequestCreateUnionPlayerInfo += HandleOnRequestCreateUnionPlayerInfo;
        ui.OnRequestFindUnion += name => NetworkProxy.SendMsg(new CGMobileUnionSearchReq { unionName = name });
        ui.OnRequestMyUnionMemebers += () => NetworkProxy.SendMsg(new CGMobileUnionMemberListReq());
        ui.OnRequestUnionApplyList += () => NetworkProxy.SendMsg(new CGMobileUnionApplyListReq());
        ui.OnUnionDonate += tier => NetworkProxy.SendMsg(new CGMobileUnionDonateReq { donateId = (uint)tier });
        ui.OnRequestRefreshDonateMenu += HandleOnRequestRefreshDonateMenu;
        ui.OnBuyUnionItem += HandleOnBuyUnionItem;
        ui.OnBuffInfoOfUnionReq += HandleOnBuffInfoOfUnionReq;
        ui.OnRequestFiredUnionMembers += () => GUIGlobalEvent.Instance().RefreshUnionFiredMemeberList(OtherMembers(true));
        ui.OnRequestMarkEliteMembers += () => GUIGlobalEvent.Instance().RefreshUnionMarkEliteMemberList(OtherMembers(true));
        ui.OnRequestUnionTransferCDR += () => GUIGlobalEvent.Instance().RefreshUnionTransferList(OtherMembers(false));
        ui.OnRequestRefreshCurUnionSetting += () => GUIGlobalEvent.Instance().RefreshUnionSetting(m_unionInfo != null ? (int)m_unionInfo.applyCond : 0);
        ui.OnUnionOpenMemberOption += HandleOnUnionOpenMemberOption;
        ui.OnRequestRemoveUnionMember += roleId => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_FIRE, tgtRoleInfo = { roleUID = roleId } });
        ui.OnRequestExitUnion += () => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_EXIT });
        ui.OnRequestDissolveUnion += () => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_DISSOLVE });
        ui.OnRequestChangeMemberUnionJob += (roleId, vice) => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_JOB, tgtRoleInfo = { roleUID = roleId, infoFlag = vice ? JOB_VICE : JOB_ELITE } });
        ui.OnHandleUnionApplyMember += HandleOnHandleUnionApplyMember;
        ui.OnTransferUnionCDR += roleId => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_TRANSFER, tgtRoleInfo = { roleUID = roleId } });
        ui.OnSetUnionSetting += index => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_SETTING, unionApplyCond = (uint)index });
        ui.OnRequestUnionFixDeclaration += desc => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_DECLARATION, unionDesc = desc });
        ui.OnRequestImpeachUnionDCR += () => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_IMPEACH });
        ui.OnRequestUnionInvite += () => SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_INVITE });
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
    /// the member list, and the shop's goods are asked for; without one, the first no-union tab asks
    /// for the unions to join by itself.
    /// </summary>
    void ShowUnionType()
    {
        bool hasUnion = GetUnionID() != 0;
        m_members.Clear();
        m_membersShown = 0;
        GUIGlobalEvent.Instance().SetUnionType(hasUnion);
        if (hasUnion)
        {
            GUIGlobalEvent.Instance().ClickUnionMenu(0);
            NetworkProxy.SendMsg(new CGMobileUnionShopInfoReq());
        }
    }

    /// <summary>
    /// The screen's close button leaves the common menu as its way back does (to the daily-task board
    /// or the main screen); when the common menu closes or turns to another system it is only hidden.
    /// </summary>
    public void OnExit()
    {
        if (!m_inUnionMenu)
        {
            return;
        }
        m_inUnionMenu = false;
        ComponentSingleton<UnionUI>.Ins.Hide(true);
        if (CommonUIManager.Instance().CurCommonType == E_COMMON_UI.UNION)
        {
            GUIGlobalEventHandler.Instance().OpenMainMenu();
        }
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
        if (m_inUnionMenu && m_unionInfo != null)
        {
            GUIGlobalEvent.Instance().RefreshMyUnionInfos(ToInfoData(m_unionInfo.simpleInfo, m_unionInfo.simpleInfo.displayMemberNum));
            GUIGlobalEvent.Instance().RefreshUnionBotRes((int)m_unionInfo.unionMoney, (int)m_selfInfo.roleContribution);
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
    /// Asks for the union's blessings (the blessing tab, and the town's data refresh).
    /// </summary>
    public void HandleOnBuffInfoOfUnionReq()
    {
        NetworkProxy.SendMsg(new CGBuffInfoOfUnionReq());
    }

    /// <summary>
    /// The members' VIP levels, asked for with the member list (VipManager), reach their rows.
    /// </summary>
    public void UnionMembersVipInfoDelegate(RoleVipLvData[] data)
    {
        List<UnionMemberData> changed = new List<UnionMemberData>();
        foreach (RoleVipLvData vip in data)
        {
            UnionMemberData member = vip != null ? FindMember(vip.roleUID) : null;
            if (member != null)
            {
                member.vip = vip.vipLv;
                changed.Add(member);
            }
        }
        GUIGlobalEvent.Instance().RefreshUnionMemberVIP(changed.ToArray());
    }

    static void ShowRefusal(uint rst)
    {
        if (rst != 0)
        {
            Helper.showOpMsg(rst);
        }
    }

    void HandleOnUnionApplyRst(uint rst, uint unionID)
    {
        ShowRefusal(rst);
    }

    static UnionMemberData.Union_Job JobOf(uint infoFlag)
    {
        switch (infoFlag)
        {
            case JOB_CDR:
                return UnionMemberData.Union_Job.CDR;
            case JOB_VICE:
                return UnionMemberData.Union_Job.VICE;
            case JOB_ELITE:
                return UnionMemberData.Union_Job.ELITE;
            default:
                return UnionMemberData.Union_Job.NORMAL;
        }
    }

    /// <summary>
    /// The sources name no union's member limit: the screen's "members/limit" shows 0 as the limit.
    /// </summary>
    static UnionInfoData ToInfoData(MobileUnionSimpleInfo info, uint memberCount)
    {
        return new UnionInfoData { unionID = (int)info.unionID, name = info.unionName, memberCount = memberCount, declaration = info.unionDesc };
    }

    static UnionMemberData ToMemberData(MobileUnionMemberSimpleInfo info)
    {
        return new UnionMemberData
        {
            uid = info.roleUID,
            name = info.roleName,
            job = (E_JOB_TYPE)info.roleJob,
            level = info.roleLevel,
            force = info.roleFightCapacity,
            donateCount = info.roleDonateTimes,
            unionJob = JobOf(info.infoFlag),
        };
    }

    UnionMemberData FindMember(ulong uid)
    {
        return m_members.Find(m => m.uid == uid);
    }

    /// <summary>
    /// The members but the player (and, for the fired and elite lists, the leader).
    /// </summary>
    UnionMemberData[] OtherMembers(bool withoutLeader)
    {
        ulong self = MyPlayerInfo.Instance().RoleID;
        return m_members.FindAll(m => m.uid != self && !(withoutLeader && m.unionJob == UnionMemberData.Union_Job.CDR)).ToArray();
    }

    void HandleOnRequestUnionJoinDatas(int page)
    {
        m_joinPage = page;
        NetworkProxy.SendMsg(new CGMobileUnionGetUnionListReq { pageIndex = (uint)page });
    }

    /// <summary>
    /// One answer is one page of the unions to join; the last page has no next.
    /// </summary>
    void HandleOnUnionListRst(bool isListStart, bool isListEnd, MobileUnionSimpleInfo[] unionList, uint validEleNum, uint rst)
    {
        ShowRefusal(rst);
        if (rst != 0)
        {
            return;
        }
        UnionInfoData[] datas = new UnionInfoData[validEleNum];
        for (int i = 0; i < validEleNum; i++)
        {
            datas[i] = ToInfoData(unionList[i], unionList[i].displayMemberNum);
        }
        GUIGlobalEvent.Instance().RefreshUnionJoinDatas(m_joinPage, datas);
        GUIGlobalEvent.Instance().SetNextJoinUnionBtnActive(!isListEnd);
    }

    /// <summary>
    /// The level at which unions open is the one a founder needs; the sources name no VIP level or
    /// crystal price for founding one (0: none).
    /// </summary>
    void HandleOnRequestCreateUnionPlayerInfo()
    {
        WorldParConfig openLevel = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.UNION_OPEN);
        GUIGlobalEvent.Instance().RefreshUnionCreateNeedInfo(openLevel != null ? (int)openLevel.parValue : 0, 0, 0);
    }

    /// <summary>
    /// The new union is the player's: its tabs open with the union's info.
    /// </summary>
    void HandleOnCreateUnionRst(uint rst, MobileUnionCreateInfo info)
    {
        ShowRefusal(rst);
        if (rst == 0)
        {
            NetworkProxy.SendMobileSelfUnionInfoReq();
        }
    }

    void HandleOnUnionSearchRst(uint rst, MobileUnionSimpleInfo union, uint memberNum)
    {
        ShowRefusal(rst);
        if (rst == 0)
        {
            GUIGlobalEvent.Instance().RefreshUnionFindData(ToInfoData(union, memberNum));
        }
    }

    void HandleOnUnionMemberList(uint startIndex, MobileUnionMemberSimpleInfo[] list, uint validEleNum, uint rst)
    {
        ShowRefusal(rst);
        if (rst != 0)
        {
            return;
        }
        if (startIndex == 0)
        {
            m_members.Clear();
            m_membersShown = 0;
        }
        for (int i = 0; i < validEleNum; i++)
        {
            m_members.Add(ToMemberData(list[i]));
        }
    }

    /// <summary>
    /// The members' offline times (0: online) complete the members listed before them, which go to
    /// the screen, and their VIP levels are asked for.
    /// </summary>
    void HandleOnUnionMemberListExtraInfo(GCMobileUnionMemberListExtInfo msg)
    {
        for (int i = 0; i < msg.validEleNum; i++)
        {
            UnionMemberData member = FindMember(msg.unionMemberExtList[i].roleUID);
            if (member != null)
            {
                member.offlineTime = msg.unionMemberExtList[i].lastOfflineTime;
            }
        }
        List<UnionMemberData> added = m_members.GetRange(m_membersShown, m_members.Count - m_membersShown);
        m_membersShown = m_members.Count;
        List<ulong> uids = new List<ulong>();
        foreach (UnionMemberData member in added)
        {
            member.isOnline = member.offlineTime == 0;
            uids.Add(member.uid);
        }
        UnionMemberData.Union_Job myJob = m_selfInfo != null ? JobOf(m_selfInfo.simpleInfo.infoFlag) : UnionMemberData.Union_Job.NORMAL;
        GUIGlobalEvent.Instance().AddMyUnionMember(added.ToArray(), myJob, m_members.Count, 0);
        VipManager.Instance().RequestPlayerVipInfo(uids.ToArray());
    }

    void HandleOnUnionApplyListRst(uint rst, uint startIndex, MobileUnionApplyInfo[] applyList, uint validEleNum)
    {
        if (rst != 0)
        {
            return;
        }
        UnionMemberData[] datas = new UnionMemberData[validEleNum];
        for (int i = 0; i < validEleNum; i++)
        {
            datas[i] = ToMemberData(applyList[i].applyerInfo);
            m_applyIds[applyList[i].applyerInfo.roleUID] = applyList[i].applyRequestID;
        }
        GUIGlobalEvent.Instance().AddUnionApplyMember(datas, startIndex == 0);
    }

    /// <summary>
    /// An operation on the player's union and its members (unionOpType, see README).
    /// </summary>
    void SendUnionOp(CGMobileUnionOpReq req)
    {
        req.unionID = GetUnionID();
        NetworkProxy.SendMsg(req);
    }

    /// <summary>
    /// An applicant is agreed to (unionApplyCond 1) or refused (0).
    /// </summary>
    void HandleOnHandleUnionApplyMember(ulong roleId, bool agree)
    {
        uint applyRequestID;
        m_applyIds.TryGetValue(roleId, out applyRequestID);
        SendUnionOp(new CGMobileUnionOpReq { unionOpType = OP_APPLICANT, applyRequestID = applyRequestID, tgtRoleInfo = { roleUID = roleId }, unionApplyCond = agree ? 1u : 0u });
    }

    /// <summary>
    /// The answer of the operations on a union's members and settings; unionOpType tells which one.
    /// An impeachment is told either way; a refusal of the others is shown and changes nothing. A
    /// member's new job is tgtRoleInfo's infoFlag. When the lead changed hands the screen clears its
    /// members and rebuilds its menu for the player's job, and both are asked for again; an agreed
    /// applicant (unionApplyCond 1) has the members asked for again.
    /// </summary>
    void HandleOnUnionOpRst(uint rst, uint applyRequestID, MobileUnionMemberSimpleInfo tgtRoleInfo, uint applyCond, string desc, uint unionID, uint opType)
    {
        ShowRefusal(rst);
        if (opType == OP_IMPEACH || (opType == OP_TRANSFER && rst == 0))
        {
            GUIGlobalEvent.Instance().UnionImpeachCallBack(rst == 0);
        }
        if (rst != 0 || m_unionInfo == null)
        {
            return;
        }
        UnionMemberData member = FindMember(tgtRoleInfo.roleUID);
        switch (opType)
        {
            case OP_FIRE:
                int index = m_members.IndexOf(member);
                if (index >= 0)
                {
                    m_members.RemoveAt(index);
                    m_membersShown -= index < m_membersShown ? 1 : 0;
                }
                GUIGlobalEvent.Instance().RemoveMyUnionMember(tgtRoleInfo.roleUID, m_members.Count, 0);
                break;
            case OP_EXIT:
            case OP_DISSOLVE:
                HandleOnSelfUnionInfo(1, null, null, 0);
                break;
            case OP_JOB:
                if (member != null)
                {
                    member.unionJob = JobOf(tgtRoleInfo.infoFlag);
                }
                GUIGlobalEvent.Instance().MarkEliteMemberCallBack(tgtRoleInfo.roleUID, JobOf(tgtRoleInfo.infoFlag));
                break;
            case OP_APPLICANT:
                GUIGlobalEvent.Instance().RemoveUnionApplyMember(tgtRoleInfo.roleUID);
                if (applyCond == 1)
                {
                    NetworkProxy.SendMsg(new CGMobileUnionMemberListReq());
                }
                break;
            case OP_TRANSFER:
            case OP_IMPEACH:
                NetworkProxy.SendMobileSelfUnionInfoReq();
                NetworkProxy.SendMsg(new CGMobileUnionMemberListReq());
                break;
            case OP_SETTING:
                m_unionInfo.applyCond = applyCond;
                GUIGlobalEvent.Instance().RefreshUnionSetting((int)applyCond);
                break;
            case OP_DECLARATION:
                m_unionInfo.simpleInfo.unionDesc = desc;
                GUIGlobalEvent.Instance().RefreshMyUnionInfos(ToInfoData(m_unionInfo.simpleInfo, m_unionInfo.simpleInfo.displayMemberNum));
                break;
        }
    }

    /// <summary>
    /// The donation tiers from the donation table, today's donations (a bit a tier) and the union's
    /// money and the player's contribution from the union's info.
    /// </summary>
    void HandleOnRequestRefreshDonateMenu()
    {
        for (int id = 1; id <= DONATE_TIERS; id++)
        {
            UnionDonationConfig cfg = UnionDonationConfigManager.Instance().GetUnionDonationConfigFromCSV(id);
            if (cfg != null)
            {
                GUIGlobalEvent.Instance().RefreshUnionDonateCFGInfo(id - 1, cfg.gainMoney, cfg.gainContribution, cfg.donateNum, cfg.donateType);
            }
        }
        if (m_unionInfo != null)
        {
            GUIGlobalEvent.Instance().RefreshUnionDonateResInfo((int)m_unionInfo.unionMoney, (int)m_selfInfo.donateTimeOfToday, DONATE_TIERS, (int)m_selfInfo.roleContribution);
        }
    }

    /// <summary>
    /// The player's new member info shows; the union's money is asked for again.
    /// </summary>
    void HandleOnUnionDonateRst(uint rst, uint unionID, MobileUnionMemberDetailInfo selfMemberInfo)
    {
        ShowRefusal(rst);
        if (rst == 0)
        {
            m_selfInfo = selfMemberInfo;
            HandleOnRequestRefreshDonateMenu();
            NetworkProxy.SendMobileSelfUnionInfoReq();
        }
    }

    static UnionItem ToUnionItem(int index, MobileUnionShopItemInfo info)
    {
        ItemConfig cfg = info.itemTypeID != 0 ? ItemConfigManager.Instance().GetItemConfigFromCSV(info.itemTypeID) : new ItemConfig();
        return new UnionItem { uiIndex = index, cfg = cfg, count = info.itemNum, cost = info.needContribution };
    }

    void HandleOnUnionShopInfo(uint rst, uint unionID, MobileUnionShopInfo shop)
    {
        if (rst != 0)
        {
            return;
        }
        GUIGlobalEvent.Instance().RefreshUnionShopInfo(m_selfInfo != null ? (int)m_selfInfo.roleContribution : 0, shop.lastUpdateTime);
        for (int i = 0; i < shop.unionShopItems.Length; i++)
        {
            if (shop.unionShopItems[i].itemTypeID != 0)
            {
                GUIGlobalEvent.Instance().RefreshUnionShopItem(ToUnionItem(i, shop.unionShopItems[i]));
            }
        }
    }

    void HandleOnBuyUnionItem(int index)
    {
        m_buyIndex = index;
        NetworkProxy.SendMsg(new CGMobileUnionShopBuyReq { itemIndex = (uint)index });
    }

    /// <summary>
    /// The bought place shows what the answer names (none: the place empties); the player's
    /// contribution is asked for again.
    /// </summary>
    void HandleOnUnionShopBuyRst(uint rst, MobileUnionShopItemInfo item)
    {
        ShowRefusal(rst);
        if (rst == 0)
        {
            GUIGlobalEvent.Instance().RefreshUnionShopItem(ToUnionItem(m_buyIndex, item));
            NetworkProxy.SendMobileSelfUnionInfoReq();
        }
    }

    /// <summary>
    /// The answer names no blessing of its own: the open screen's blessing page lists the blessings of
    /// the blessing table, with no time left.
    /// </summary>
    void HandleOnBuffInfoUnionRes(GCBuffInfoOfUnionRes msg)
    {
        if (!m_inUnionMenu)
        {
            return;
        }
        List<UnionBlessingData> list = new List<UnionBlessingData>();
        foreach (UnionBlessingConfig cfg in UnionBlessingConfigManager.Instance().GetUnionConfigsFirstByType())
        {
            if (cfg != null)
            {
                list.Add(new UnionBlessingData { buffType = cfg.Benediction_type });
            }
        }
        GUIGlobalEvent.Instance().RefreshUnionBlessingData(list);
    }

    void HandleOnUnionOpenMemberOption(ulong roleId, Transform trans)
    {
        UnionMemberData member = FindMember(roleId);
        if (member != null)
        {
            GUIGlobalEvent.Instance().OpenUnionMemberOption(trans, roleId, member.name);
        }
    }
}
