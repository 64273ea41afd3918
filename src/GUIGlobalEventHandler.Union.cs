/*
 * Relays union requests from the UI to whatever code subscribes. Each public method raises its
 * matching event and passes its arguments on unchanged. When no handler is attached, the method
 * does nothing. The class is partial, so these members join the rest of GUIGlobalEventHandler,
 * which callers reach through GUIGlobalEventHandler.Instance(). No state is kept here beyond the
 * event fields. A game state such as GameStateCity attaches handlers with += when it enters a mode
 * (OnEnter_UnionBoss attaches four of these), so a call made while nothing listens is silently
 * dropped. Handlers run in the order they were added, and one that throws stops the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// The GameStateCity handler refuses this request with a warning when no boss fight info has
    /// arrived yet or the current boss index is 0. Otherwise it joins the running fight by sending
    /// a fight request with cost 0, so joining spends no union money.
    /// </summary>
    public void ApplyJoinUnionBossFight()
    {
        // This null check is what makes an unheard request a no-op, since invoking a null event
        // field throws NullReferenceException. Every raising method below follows the same guard.
        if (OnApplyJoinUnionBossFight != null)
        {
            OnApplyJoinUnionBossFight();
        }
    }

    public delegate void ApplyJoinUnionBossFightHandler();

    /// <summary>
    /// Subscribers attach with += and detach with -=. A handler added twice runs twice per raise,
    /// and each -= removes only one copy, so entering a mode twice without leaving it would double
    /// every reaction.
    /// </summary>
    public event ApplyJoinUnionBossFightHandler OnApplyJoinUnionBossFight;

    /// <summary>
    /// The id is a union boss config ID. GameStateCity's handler looks it up and drops the request
    /// with a warning when no config exists. It sends the fight request only when the union's money
    /// is at least the config's Cost. For example, money 300 against Cost 500 shows the
    /// NotEnoughUnionMoney feedback instead, and the chosen boss is not remembered.
    /// </summary>
    public void OpenUnionBoss(int id)
    {
        if (OnOpenUnionBoss != null)
        {
            OnOpenUnionBoss(id);
        }
    }

    public delegate void OpenUnionBossHandler(int id);

    public event OpenUnionBossHandler OnOpenUnionBoss;

    /// <summary>
    /// Forwards the MainUI quick-enter type untouched. Any branching on the type happens in
    /// subscribers, not here.
    /// </summary>
    public void QuickEnterUnionBoss(MainUI.E_QUICK_ENTER_TYPE type)
    {
        if (OnQuickEnterUnionBoss != null)
        {
            OnQuickEnterUnionBoss(type);
        }
    }

    public delegate void QuickEnterUnionBossHandler(MainUI.E_QUICK_ENTER_TYPE type);

    public event QuickEnterUnionBossHandler OnQuickEnterUnionBoss;

    public void QuickEnterUnionFight()
    {
        if (OnQuickEnterUnionFight != null)
        {
            OnQuickEnterUnionFight();
        }
    }

    public delegate void QuickEnterUnionFightHandler();

    public event QuickEnterUnionFightHandler OnQuickEnterUnionFight;

    public void RefreshUnionManor()
    {
        if (OnRefreshUnionManor != null)
        {
            OnRefreshUnionManor();
        }
    }

    public delegate void RefreshUnionManorHandler();

    public event RefreshUnionManorHandler OnRefreshUnionManor;

    public void RequestEnterManorFight(int fightID)
    {
        if (OnRequestEnterManorFight != null)
        {
            OnRequestEnterManorFight(fightID);
        }
    }

    public delegate void RequestEnterManorFightHandler(int fightID);

    public event RequestEnterManorFightHandler OnRequestEnterManorFight;

    public void RequestGetManorAward(int manorID)
    {
        if (OnRequestGetManorAward != null)
        {
            OnRequestGetManorAward(manorID);
        }
    }

    public delegate void RequestGetManorAwardHandler(int manorID);

    public event RequestGetManorAwardHandler OnRequestGetManorAward;

    public void RequestOpenUnionManorBidBox()
    {
        if (OnRequestOpenUnionManorBidBox != null)
        {
            OnRequestOpenUnionManorBidBox();
        }
    }

    public delegate void RequestOpenUnionManorBidBoxHandler();

    public event RequestOpenUnionManorBidBoxHandler OnRequestOpenUnionManorBidBox;

    public void RequestOpenUnionManorFight(int manorID)
    {
        if (OnRequestOpenUnionManorFight != null)
        {
            OnRequestOpenUnionManorFight(manorID);
        }
    }

    public delegate void RequestOpenUnionManorFightHandler(int manorID);

    public event RequestOpenUnionManorFightHandler OnRequestOpenUnionManorFight;

    /// <summary>
    /// GameStateCity answers this by sending a boss info request for the current union ID. The
    /// reply either lists all bosses, locking those beyond the passed index plus one, or shows the
    /// fight already running.
    /// </summary>
    public void RequestUnionBossMenu()
    {
        if (OnRequestUnionBossMenu != null)
        {
            OnRequestUnionBossMenu();
        }
    }

    public delegate void RequestUnionBossMenuHandler();

    public event RequestUnionBossMenuHandler OnRequestUnionBossMenu;

    public void RequestUnionManorBidRank(int manorID)
    {
        if (OnRequestUnionManorBidRank != null)
        {
            OnRequestUnionManorBidRank(manorID);
        }
    }

    public delegate void RequestUnionManorBidRankHandler(int manorID);

    public event RequestUnionManorBidRankHandler OnRequestUnionManorBidRank;

    /// <summary>
    /// Both values reach subscribers as given. Nothing here checks that bidcount is positive or
    /// that manorID names a real manor.
    /// </summary>
    public void UnionBidManor(int manorID, int bidcount)
    {
        if (OnUnionBidManor != null)
        {
            OnUnionBidManor(manorID, bidcount);
        }
    }

    public delegate void UnionBidManorHandler(int manorID, int bidcount);

    public event UnionBidManorHandler OnUnionBidManor;

    /// <summary>
    /// The GameStateCity handler never reads buff1 or buff2. It needs a boss chosen earlier through
    /// OpenUnionBoss; without one it logs a warning and returns. Otherwise it sends a fight request
    /// with that boss's ID and Cost and stores the ID in GameInfo.UnionBossID, which the union boss
    /// fight policy reads for the win screen's prize.
    /// </summary>
    public void UnionEnterBossFight(bool buff1, bool buff2)
    {
        if (OnUnionEnterBossFight != null)
        {
            OnUnionEnterBossFight(buff1, buff2);
        }
    }

    public delegate void UnionEnterBossFightHandler(bool buff1, bool buff2);

    public event UnionEnterBossFightHandler OnUnionEnterBossFight;

    public void BuffInfoOfUnionReq()
    {
        if (OnBuffInfoOfUnionReq != null)
        {
            OnBuffInfoOfUnionReq();
        }
    }

    public delegate void BuffInfoOfUnionReqHandler();
    public event BuffInfoOfUnionReqHandler OnBuffInfoOfUnionReq;

    public void BuyUnionItem(int index)
    {
        if (OnBuyUnionItem != null)
        {
            OnBuyUnionItem(index);
        }
    }

    public delegate void BuyUnionItemHandler(int index);
    public event BuyUnionItemHandler OnBuyUnionItem;

    /// <summary>
    /// roleId and arg1 are forwarded unchanged. Whatever arg1 selects is decided by the subscriber.
    /// </summary>
    public void HandleUnionApplyMember(ulong roleId, bool arg1)
    {
        if (OnHandleUnionApplyMember != null)
        {
            OnHandleUnionApplyMember(roleId, arg1);
        }
    }

    public delegate void HandleUnionApplyMemberHandler(ulong roleId, bool arg1);
    public event HandleUnionApplyMemberHandler OnHandleUnionApplyMember;

    public void RequestChangeMemberUnionJob(ulong roleId, bool arg1)
    {
        if (OnRequestChangeMemberUnionJob != null)
        {
            OnRequestChangeMemberUnionJob(roleId, arg1);
        }
    }

    public delegate void RequestChangeMemberUnionJobHandler(ulong roleId, bool arg1);
    public event RequestChangeMemberUnionJobHandler OnRequestChangeMemberUnionJob;

    /// <summary>
    /// The name goes out unchecked, so an empty or null string reaches subscribers as it is.
    /// </summary>
    public void RequestCreateUnion(string unionName)
    {
        if (OnRequestCreateUnion != null)
        {
            OnRequestCreateUnion(unionName);
        }
    }

    public delegate void RequestCreateUnionHandler(string unionName);
    public event RequestCreateUnionHandler OnRequestCreateUnion;

    public void RequestDissolveUnion()
    {
        if (OnRequestDissolveUnion != null)
        {
            OnRequestDissolveUnion();
        }
    }

    public delegate void RequestDissolveUnionHandler();
    public event RequestDissolveUnionHandler OnRequestDissolveUnion;

    public void RequestExitUnion()
    {
        if (OnRequestExitUnion != null)
        {
            OnRequestExitUnion();
        }
    }

    public delegate void RequestExitUnionHandler();
    public event RequestExitUnionHandler OnRequestExitUnion;

    public void RequestFindUnion(string name)
    {
        if (OnRequestFindUnion != null)
        {
            OnRequestFindUnion(name);
        }
    }

    public delegate void RequestFindUnionHandler(string name);
    public event RequestFindUnionHandler OnRequestFindUnion;

    public void RequestFiredUnionMembers()
    {
        if (OnRequestFiredUnionMembers != null)
        {
            OnRequestFiredUnionMembers();
        }
    }

    public delegate void RequestFiredUnionMembersHandler();
    public event RequestFiredUnionMembersHandler OnRequestFiredUnionMembers;

    public void RequestImpeachUnionDCR()
    {
        if (OnRequestImpeachUnionDCR != null)
        {
            OnRequestImpeachUnionDCR();
        }
    }

    public delegate void RequestImpeachUnionDCRHandler();
    public event RequestImpeachUnionDCRHandler OnRequestImpeachUnionDCR;

    public void RequestJoinUnion(int unionID)
    {
        if (OnRequestJoinUnion != null)
        {
            OnRequestJoinUnion(unionID);
        }
    }

    public delegate void RequestJoinUnionHandler(int unionID);
    public event RequestJoinUnionHandler OnRequestJoinUnion;

    public void RequestMyUnionMemebers()
    {
        if (OnRequestMyUnionMemebers != null)
        {
            OnRequestMyUnionMemebers();
        }
    }

    public delegate void RequestMyUnionMemebersHandler();
    public event RequestMyUnionMemebersHandler OnRequestMyUnionMemebers;

    public void RequestRefreshCurUnionSetting()
    {
        if (OnRequestRefreshCurUnionSetting != null)
        {
            OnRequestRefreshCurUnionSetting();
        }
    }

    public delegate void RequestRefreshCurUnionSettingHandler();
    public event RequestRefreshCurUnionSettingHandler OnRequestRefreshCurUnionSetting;

    /// <summary>
    /// The ulong roleId is handed on as is. Whether the role is really a member is left to
    /// subscribers.
    /// </summary>
    public void RequestRemoveUnionMember(ulong roleId)
    {
        if (OnRequestRemoveUnionMember != null)
        {
            OnRequestRemoveUnionMember(roleId);
        }
    }

    public delegate void RequestRemoveUnionMemberHandler(ulong roleId);
    public event RequestRemoveUnionMemberHandler OnRequestRemoveUnionMember;

    public void RequestUnionApplyList()
    {
        if (OnRequestUnionApplyList != null)
        {
            OnRequestUnionApplyList();
        }
    }

    public delegate void RequestUnionApplyListHandler();
    public event RequestUnionApplyListHandler OnRequestUnionApplyList;

    public void RequestUnionDonateRecords()
    {
        if (OnRequestUnionDonateRecords != null)
        {
            OnRequestUnionDonateRecords();
        }
    }

    public delegate void RequestUnionDonateRecordsHandler();
    public event RequestUnionDonateRecordsHandler OnRequestUnionDonateRecords;

    public void RequestUnionFixDeclaration(string value)
    {
        if (OnRequestUnionFixDeclaration != null)
        {
            OnRequestUnionFixDeclaration(value);
        }
    }

    public delegate void RequestUnionFixDeclarationHandler(string value);
    public event RequestUnionFixDeclarationHandler OnRequestUnionFixDeclaration;

    public void RequestUnionInvite()
    {
        if (OnRequestUnionInvite != null)
        {
            OnRequestUnionInvite();
        }
    }

    public delegate void RequestUnionInviteHandler();
    public event RequestUnionInviteHandler OnRequestUnionInvite;

    /// <summary>
    /// arg0 is forwarded unchanged, like every other argument in this class.
    /// </summary>
    public void RequestUnionJoinDatas(int arg0)
    {
        if (OnRequestUnionJoinDatas != null)
        {
            OnRequestUnionJoinDatas(arg0);
        }
    }

    public delegate void RequestUnionJoinDatasHandler(int arg0);
    public event RequestUnionJoinDatasHandler OnRequestUnionJoinDatas;

    public void RequestUnionTransferCDR()
    {
        if (OnRequestUnionTransferCDR != null)
        {
            OnRequestUnionTransferCDR();
        }
    }

    public delegate void RequestUnionTransferCDRHandler();
    public event RequestUnionTransferCDRHandler OnRequestUnionTransferCDR;

    public void SetUnionSetting(int unionSettingIndex)
    {
        if (OnSetUnionSetting != null)
        {
            OnSetUnionSetting(unionSettingIndex);
        }
    }

    public delegate void SetUnionSettingHandler(int unionSettingIndex);
    public event SetUnionSettingHandler OnSetUnionSetting;

    public void TransferUnionCDR(ulong roleId)
    {
        if (OnTransferUnionCDR != null)
        {
            OnTransferUnionCDR(roleId);
        }
    }

    public delegate void TransferUnionCDRHandler(ulong roleId);
    public event TransferUnionCDRHandler OnTransferUnionCDR;

    public void UnionDonate(int arg0)
    {
        if (OnUnionDonate != null)
        {
            OnUnionDonate(arg0);
        }
    }

    public delegate void UnionDonateHandler(int arg0);
    public event UnionDonateHandler OnUnionDonate;

    /// <summary>
    /// Passes the Transform reference along with the roleId without touching it. The subscriber
    /// owns whatever it does with that object.
    /// </summary>
    public void UnionOpenMemberOption(ulong roleId, Transform mTrans)
    {
        if (OnUnionOpenMemberOption != null)
        {
            OnUnionOpenMemberOption(roleId, mTrans);
        }
    }

    public delegate void UnionOpenMemberOptionHandler(ulong roleId, Transform mTrans);
    public event UnionOpenMemberOptionHandler OnUnionOpenMemberOption;
}
