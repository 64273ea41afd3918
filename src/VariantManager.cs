/*
 * Tracks which players are currently shapeshifted and manages the local player's shapeshift
 * collection, sending its operations to the server. A singleton, created on first use, subscribes
 * to global events in its constructor. OnEnter also subscribes the UI-request and server-result
 * handlers and asks the server for the player's trans info. That reply is stored in
 * m_myPlayerTransInfo, which the request builders, the red point check and the result handler all
 * index with 1-based illustration indices. Active shapeshifts are kept by RoleID in m_VariantList.
 * A local one that arrives while the player's mesh is hidden is parked by actor ID in
 * m_ddVariantlist until DetectionWaitintTrans replays it through AddVariant.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One shapeshift entry: the role, the target it turns into, the second it started and a duration
/// (cdtime). cdtime is not set in the constructor, so it stays 0 unless AddVariant or
/// ReconnectedCallback fills it.
/// </summary>
public class Variantinfo
{
    public ulong RoleId;
    public TransTgtInfo tgtinfo;
    /// <summary>
    /// Filled by AddVariant as the total seconds of CurrentTime minus CurTimeZone, truncated by the
    /// uint cast; 3600.7 is stored as 3600.
    /// </summary>
    public uint startTime;
    public uint cdtime;

    public Variantinfo()
    {
        RoleId = 0;
        tgtinfo = null;
        startTime = 0;
    }
}

public class VariantManager : ICommonManager
{
    private static VariantManager _Instance;
    /// <summary>
    /// Assigned only by PlayerTransInfoRst when the reply is non-null. Most methods below read it
    /// without a null check, so they assume that reply has already arrived.
    /// </summary>
    public PlayerTransInfo m_myPlayerTransInfo;

    //变身列表 in-playerRoleID
    protected TManager<ulong, Variantinfo> m_VariantList;

    //角色不可见时需要存储变身信息的列表 in-ID
    private Dictionary<ulong, Variantinfo> m_ddVariantlist = new Dictionary<ulong, Variantinfo>();

    //主角是否处于变身状态
    public bool m_isOnTrans { get; set; }
    //主角变身CD是否结束
    public bool m_TransCDEnd { get; set; }

    /// <summary>
    /// Set by OnEnter and cleared after the first info reply opens the panel, so later info replies
    /// only refresh data and the red point.
    /// </summary>
    bool isShowUI;

    //变身主角独有状态
    bool isWanttrans;

    /// <summary>
    /// The three subscriptions made here have no matching unsubscribe in this class, so they last
    /// as long as the singleton does.
    /// </summary>
    private VariantManager()
    {
        m_myPlayerTransInfo = null;
        m_VariantList = new TManager<ulong, Variantinfo>();
        m_VariantList.Clear();
        GlobalEvent.Instance().OnGCPlayerTransInfo += PlayerTransInfoRst;

        GamePlayEvent.Instance().OnPlayerDisappear += HandleOnLocalPvpPlayerDisappear;

        GlobalEvent.Instance().OnReconnnectedCallback += ReconnectedCallback;

        // Starts not shapeshifted with the cooldown finished, so
        // DetectionWaitintLocalPlayerendtran does nothing until AddVariant turns the state on.
        m_isOnTrans = false;
        m_TransCDEnd = true;
    }

    public static VariantManager Instance()
    {
        if (_Instance == null)
            _Instance = new VariantManager();
        return _Instance;
    }

    /// <summary>
    /// The info request sent here is answered through PlayerTransInfoRst. isShowUI tells that
    /// handler to open the panel once the data is present.
    /// </summary>
    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().HandleOnTransOpRst += HandleOnSetPlayerTransInfo;
        GlobalEvent.Instance().OnTransOpRst += setPlayerTransInfoRst;

        NetworkProxy.SendCGTransInfoReq();
        isShowUI = true;
    }

    /// <summary>
    /// Removes exactly the two handlers OnEnter added, so repeated enter/exit cycles do not stack
    /// duplicate callbacks.
    /// </summary>
    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().HandleOnTransOpRst -= HandleOnSetPlayerTransInfo;
        GlobalEvent.Instance().OnTransOpRst -= setPlayerTransInfoRst;

        ComponentSingleton< TransSystemUI >.Ins.Hide(CommonUIManager.DestroySystemMenu);
    }

    public void OnReset()
    {

    }

    //重连回调
    void ReconnectedCallback()
    {
        // Runs only if the local player was shapeshifted before the reconnect. It wipes both
        // stores and then rebuilds a bare entry for the local player's RoleID, with only cdtime
        // filled.
        if (m_isOnTrans)
        {
            ClearAllTrans();
            ulong RoleId = ActorManager.Instance().LocalPlayer.RoleID;
            Variantinfo tmpinfo = this.GetVariant(RoleId);
            if (tmpinfo != null)
            {
                return;
            }
            tmpinfo = new Variantinfo();
            tmpinfo.RoleId = RoleId;
            // equipedTransIndex is 1-based and the array is 0-based. With index 2 the lookup uses
            // transTgtInfos[1]'s current star count.
            TransMonsterinfoConfig transConfigInfo = TransConfigManager.Intance().getTransMonsterinfoCfg(m_myPlayerTransInfo.equipedTransIndex, m_myPlayerTransInfo.transTgtInfos[m_myPlayerTransInfo.equipedTransIndex - 1].tgtMonsterStarNum);
            if (transConfigInfo != null)
            {
                tmpinfo.cdtime = transConfigInfo.IlluCDTime;
            }
            m_VariantList.Add(RoleId, tmpinfo);
            m_isOnTrans = true;
        }
    }

    //显示变身界面
    void showTransSystemUI()
    {
        ComponentSingleton< TransSystemUI >.Ins.Show();
    }

    //检查是否有红点提示
    public bool HaveRedTip()
    {
        if (m_myPlayerTransInfo == null)
            return false;
        for (int i = 0; i < m_myPlayerTransInfo.transTgtInfos.Length; i++)
        {
            // Slot i is config index i + 1, checked at the next star. An unactivated slot has star
            // 0, so this checks the star-1 config, which is the activation cost
            // HandleOnSetPlayerTransInfo uses. A slot whose next star has no config is skipped
            // entirely, skills included.
            TransMonsterinfoConfig transConfigInfo = TransConfigManager.Intance().getTransMonsterinfoCfg(i + 1, m_myPlayerTransInfo.transTgtInfos[i].tgtMonsterStarNum + 1);
            if (transConfigInfo != null)
            {
                uint needItemId = transConfigInfo.LevelUpNeedItemId;
                int nNum = BagManager.Instance().getItemTotalNum(needItemId);
                if (nNum >= transConfigInfo.NeedItemNum)
                {
                    GUIGlobalEvent.Instance().SetRedPointTip(true, CommonUI.EButtonType.Variant);
                    return true;
                }
                // Skill checks apply only to activated targets, because getTransInfobyIndex
                // returns null at star 0.
                TransTgtInfo tgtInfo = getTransInfobyIndex(i + 1);
                if (tgtInfo != null)
                {
                    // Skill slots 0–2 are always checked. Slot 3 is checked only when the
                    // next-star config's IsOpenFourSkill is set. The item ID and the required
                    // count are both indexed by the skill slot j.
                    for (int j = 0; j < 4; j++)
                    {
                        if (j == 3 && !transConfigInfo.IsOpenFourSkill)
                        {
                            continue;
                        }
                        TransSkillConfig skillConfigInfo = TransConfigManager.Intance().getTransSkillcfg(i + 1, tgtInfo.transSkillInfos[j].transSkillLevel + 1);
                        if (skillConfigInfo != null)
                        {
                            uint needSkillItemId = skillConfigInfo.SkillLvUpNeedItems[j];
                            int nSkillNum = BagManager.Instance().getItemTotalNum(needSkillItemId);
                            if (nSkillNum >= skillConfigInfo.NeedItemNums[j])
                            {
                                GUIGlobalEvent.Instance().SetRedPointTip(true, CommonUI.EButtonType.Variant);
                                return true;
                            }
                        }
                    }
                }

            }
        }
        GUIGlobalEvent.Instance().SetRedPointTip(false, CommonUI.EButtonType.Variant);
        return false;
    }

    //获取变身内容
    public TransTgtInfo getTransInfobyIndex(int index)
    {
        // index must be 1..transTgtInfos.Length. A star count of 0 means the target is not
        // activated, and the caller gets null.
        if (m_myPlayerTransInfo != null && m_myPlayerTransInfo.transTgtInfos[index - 1].tgtMonsterStarNum != 0)
        {
            return m_myPlayerTransInfo.transTgtInfos[index - 1];
        }
        return null;
    }

    //回调FORM中开始对变身列表的请求
    void HandleOnSetPlayerTransInfo(int illustinIndex, ETransOpType opType, int opSkillindex)
    {
        // Checks the item cost locally before asking the server. If the bag holds too few items,
        // it shows a message box and returns without sending anything. Accepted requests come back
        // through setPlayerTransInfoRst. The sixth and seventh request arguments carry the current
        // and next value: 0→1 for activation, the equipped index→the chosen index for equip, skill
        // level→config skillLv, and star→star+1.
        switch (opType)
        {
            case ETransOpType.ETransActive:
                // Activation reads the star-1 config, the same entry HaveRedTip checks for a slot
                // at star 0.
                TransMonsterinfoConfig transConfigInfo = TransConfigManager.Intance().getTransMonsterinfoCfg(illustinIndex, 1);
                if (transConfigInfo != null)
                {
                    uint needItemId = transConfigInfo.LevelUpNeedItemId;
                    int nNum = BagManager.Instance().getItemTotalNum(needItemId);
                    if (nNum < transConfigInfo.NeedItemNum)
                    {
                        ItemConfig Itcfg = ItemConfigManager.Instance().GetItemConfigFromCSV(needItemId);
                        Helper.ShowOpMsgWithOkAndCancel(1044001);
                        ComponentSingleton<MSGBoxUI>.Ins.SetMsgBoxTitle(GUIHelper.ParseStringTable(1050128));
                        ComponentSingleton<MSGBoxUI>.Ins.SetOkText(GUIHelper.ParseStringTable(1050083));
                        return;
                    }
                    NetworkProxy.SendCGTransOpReq(opType, illustinIndex, transConfigInfo.TransMonsterId, 0, 0, 0, 1, needItemId, transConfigInfo.NeedItemNum);
                }
                break;
            case ETransOpType.ETransEquip:
                TransTgtInfo tgtInfo = getTransInfobyIndex(illustinIndex);
                if (tgtInfo != null)
                {
                    NetworkProxy.SendCGTransOpReq(opType, illustinIndex, tgtInfo.tgtMonsterTypeID, 0, 0, m_myPlayerTransInfo.equipedTransIndex, illustinIndex, 0, 0);
                }
                break;
            case ETransOpType.ETransUpgradeSkill:
                TransTgtInfo tgtInfo1 = getTransInfobyIndex(illustinIndex);
                if (tgtInfo1 != null)
                {
                    // opSkillindex is 0-based here. It is sent as opSkillindex + 1, and the result
                    // handler subtracts 1 again from illustionSkillIndex.
                    TransSkillConfig skillConfigInfo = TransConfigManager.Intance().getTransSkillcfg(illustinIndex, tgtInfo1.transSkillInfos[opSkillindex].transSkillLevel + 1);
                    if (skillConfigInfo != null)
                    {
                        uint needSkillItemId = skillConfigInfo.SkillLvUpNeedItems[opSkillindex];
                        int nSkillNum = BagManager.Instance().getItemTotalNum(needSkillItemId);
                        if (nSkillNum < skillConfigInfo.NeedItemNums[opSkillindex])
                        {
                            ItemConfig Itcfg = ItemConfigManager.Instance().GetItemConfigFromCSV(needSkillItemId);
                            Helper.ShowOpMsgWithOkAndCancel(1044002);
                            ComponentSingleton<MSGBoxUI>.Ins.SetMsgBoxTitle(GUIHelper.ParseStringTable(1050128));
                            ComponentSingleton<MSGBoxUI>.Ins.SetOkText(GUIHelper.ParseStringTable(1050083));
                            return;
                        }
                        NetworkProxy.SendCGTransOpReq(opType, illustinIndex, tgtInfo1.tgtMonsterTypeID, opSkillindex + 1, tgtInfo1.transSkillInfos[opSkillindex].transSkillTypeID, tgtInfo1.transSkillInfos[opSkillindex].transSkillLevel, skillConfigInfo.skillLv, skillConfigInfo.SkillLvUpNeedItems[opSkillindex], skillConfigInfo.NeedItemNums[opSkillindex]);
                    }
                }

                break;
            case ETransOpType.ETransUpgradeStar:
                TransTgtInfo tgtInfo2 = getTransInfobyIndex(illustinIndex);
                if (tgtInfo2 != null)
                {
                    // The star upgrade pays the cost listed in the config of the next star. At
                    // star 3 the star-4 entry is read, and if it is missing nothing is sent.
                    TransMonsterinfoConfig transConfigInfo1 = TransConfigManager.Intance().getTransMonsterinfoCfg(illustinIndex, tgtInfo2.tgtMonsterStarNum + 1);
                    if (transConfigInfo1 != null)
                    {
                        uint needSkillItemId = transConfigInfo1.LevelUpNeedItemId;
                        int nNum1 = BagManager.Instance().getItemTotalNum(needSkillItemId);
                        if (nNum1 < transConfigInfo1.NeedItemNum)
                        {
                            ItemConfig Itcfg = ItemConfigManager.Instance().GetItemConfigFromCSV(needSkillItemId);
                            Helper.ShowOpMsgWithOkAndCancel(1044001);
                            ComponentSingleton<MSGBoxUI>.Ins.SetMsgBoxTitle(GUIHelper.ParseStringTable(1050128));
                            ComponentSingleton<MSGBoxUI>.Ins.SetOkText(GUIHelper.ParseStringTable(1050083));
                            return;
                        }
                        NetworkProxy.SendCGTransOpReq(opType, illustinIndex, transConfigInfo1.TransMonsterId, 0, 0, tgtInfo2.tgtMonsterStarNum, tgtInfo2.tgtMonsterStarNum + 1, needSkillItemId, transConfigInfo1.NeedItemNum);
                    }
                }
                break;
            default:
                break;
        }
    }

    //从协议获取变身信息
    void PlayerTransInfoRst(PlayerTransInfo info)
    {
        // A null reply is ignored, so the previous info and the UI state stay as they were.
        if (info != null)
        {
            m_myPlayerTransInfo = info;
            HaveRedTip();
            if (isShowUI)
            {
                showTransSystemUI();
                isShowUI = false;
            }

        }

    }

    //激活 升星 升级技能 装备
    void setPlayerTransInfoRst(GCTransOpRst msg)
    {
        // Applies a server-confirmed operation to the local copy of the trans info, then refreshes
        // the red point and notifies the UI for every op type, the default case included.
        switch ((ETransOpType)msg.opType)
        {
            case ETransOpType.ETransActive:
                if (msg.illustionIndex <= m_myPlayerTransInfo.transTgtInfos.Length)
                {
                    // An activated target is rebuilt from the level-1 skill config. It gets star 1
                    // and one skill per SkillIDs entry, each at level 1. If that config is
                    // missing, the slot stays unchanged.
                    TransSkillConfig cfg = TransConfigManager.Intance().getTransSkillcfg(msg.illustionIndex, 1);
                    if (cfg != null)
                    {
                        TransTgtInfo tgtinfo = new TransTgtInfo();
                        tgtinfo.tgtMonsterTypeID = msg.illustionTypeID;
                        tgtinfo.tgtMonsterStarNum = 1;
                        tgtinfo.transSkillInfos = new TransSkillInfo[cfg.SkillIDs.Length];
                        for (int i = 0; i < cfg.SkillIDs.Length; i++)
                        {
                            TransSkillInfo skillInfo = new TransSkillInfo();
                            skillInfo.transSkillTypeID = cfg.SkillIDs[i];
                            skillInfo.transSkillLevel = 1;
                            tgtinfo.transSkillInfos[i] = skillInfo;
                        }
                        m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1] = tgtinfo;
                    }

                    // An equipped index of 0 or less means nothing is equipped. In that case the
                    // newly activated target is auto-equipped by sending an equip request through
                    // the normal request path.
                    if (m_myPlayerTransInfo.equipedTransIndex <= 0)
                    {
                        HandleOnSetPlayerTransInfo(msg.illustionIndex, ETransOpType.ETransEquip, 0);
                    }
                }
                break;
            case ETransOpType.ETransEquip:
                if (m_myPlayerTransInfo != null)
                {
                    m_myPlayerTransInfo.equipedTransIndex = msg.illustionIndex;
                }

                break;
            case ETransOpType.ETransUpgradeSkill:
                if (msg.illustionIndex <= m_myPlayerTransInfo.transTgtInfos.Length)
                {
                    // postOpValue is the new skill level. The slot's skill type ID is replaced
                    // with the ID listed for that slot in the config at the new level.
                    TransSkillConfig skillConfigInfo = TransConfigManager.Intance().getTransSkillcfg(msg.illustionIndex, msg.postOpValue);
                    m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1].transSkillInfos[msg.illustionSkillIndex - 1].transSkillTypeID = skillConfigInfo.SkillIDs[msg.illustionSkillIndex - 1];
                    m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1].transSkillInfos[msg.illustionSkillIndex - 1].transSkillLevel = msg.postOpValue;
                }
                break;
            case ETransOpType.ETransUpgradeStar:
                if (msg.illustionIndex <= m_myPlayerTransInfo.transTgtInfos.Length)
                {
                    // The new star count is written before the config lookup. When the new star's
                    // config sets IsOpenFourSkill, skill slot 3 gets the level-1 config's ID and
                    // level 1 on each such upgrade.
                    m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1].tgtMonsterStarNum = msg.postOpValue;
                    TransMonsterinfoConfig transConfigInfo = TransConfigManager.Intance().getTransMonsterinfoCfg(msg.illustionIndex, msg.postOpValue);
                    if (transConfigInfo != null)
                    {
                        if (transConfigInfo.IsOpenFourSkill == true)
                        {
                            TransSkillConfig skillConfigInfo = TransConfigManager.Intance().getTransSkillcfg(msg.illustionIndex, 1);
                            m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1].transSkillInfos[3].transSkillTypeID = skillConfigInfo.SkillIDs[3];
                            m_myPlayerTransInfo.transTgtInfos[msg.illustionIndex - 1].transSkillInfos[3].transSkillLevel = 1;
                        }
                    }
                }
                break;
            default:
                break;

        }
        HaveRedTip();
        GUIGlobalEvent.Instance().SerTransOpRst(msg.illustionIndex, (ETransOpType)msg.opType);
    }

    //清除所有变身
    public void ClearAllTrans()
    {
        // Drops both stores and the on-trans flag only. It neither ends shapeshift visuals nor
        // changes m_TransCDEnd.
        m_isOnTrans = false;
        m_VariantList.Clear();
        m_ddVariantlist.Clear();
    }

    //检查当前角色是否需要开始变身
    public void DetectionWaitintTrans(uint uiID)
    {
        // Replays a parked shapeshift once the actor can be found, passing on the stored duration
        // and target. The parked entry is removed after the AddVariant call.
        if (m_ddVariantlist.ContainsKey(uiID))
        {
            Actor pActor = ActorManager.Instance().FindActor(uiID);
            if (pActor != null)
            {
                AddVariant(uiID, m_ddVariantlist[uiID].cdtime, m_ddVariantlist[uiID].tgtinfo);
                m_ddVariantlist.Remove(uiID);
            }
        }
    }

    /// <summary>
    /// The waiting store is keyed by the actor ID and the variant list by RoleID, so the actor is
    /// looked up first to turn the ID into a RoleID; unknown actors are ignored.
    /// </summary>
    private void HandleOnLocalPvpPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        Actor pActor = ActorManager.Instance().FindActor(uiPlayerID);
        if (pActor == null)
            return;
        // Only AddVariant's local-player branch ever writes this store. Both stores are cleared
        // here, so a player who leaves sight later shows no shapeshift from before.
        if (m_ddVariantlist.ContainsKey(uiPlayerID))
        {
            m_ddVariantlist.Remove(uiPlayerID);
        }
        if (m_VariantList.Get(pActor.RoleID) != null)
            m_VariantList.Remove(pActor.RoleID);
    }

    //当角色直接变身 进入视野 离开视野时的操作
    public void AddVariant(uint uiID, uint transLasttime, TransTgtInfo tgtinfo)
    {
        // An unknown actor is ignored. An existing entry for the same RoleID is refreshed in place
        // (target, start time, duration) without recreating the visual or changing the flags.
        Actor pActor = ActorManager.Instance().FindActor(uiID);
        if (pActor == null)
        {
            return;
        }
        Variantinfo tVar = m_VariantList.Get(pActor.RoleID);
        if (tVar != null)
        {
            tVar.tgtinfo = tgtinfo;
            tVar.startTime = (uint)(GameInfo.Instance().CurrentTime - GameInfo.Instance().CurTimeZone).TotalSeconds;
            tVar.cdtime = transLasttime;
            return;
        }
        tVar = new Variantinfo();
        tVar.RoleId = pActor.RoleID;
        tVar.tgtinfo = tgtinfo;
        tVar.startTime = (uint)(GameInfo.Instance().CurrentTime - GameInfo.Instance().CurTimeZone).TotalSeconds;
        tVar.cdtime = transLasttime;
        // For the local player with something equipped, the duration comes from the equipped
        // target's config instead of the argument. The button gets that config's IlluTransTime as
        // a countdown. If the config is missing, the button gets 1 and nothing is stored.
        if (uiID == MyPlayerInfo.Instance().ID && m_myPlayerTransInfo.equipedTransIndex > 0)
        {
            TransMonsterinfoConfig transconfig = TransConfigManager.Intance().getTransMonsterinfoCfg(m_myPlayerTransInfo.equipedTransIndex, m_myPlayerTransInfo.transTgtInfos[m_myPlayerTransInfo.equipedTransIndex - 1].tgtMonsterStarNum);
            if (transconfig != null)
            {
                GUIGlobalEvent.Instance().setVariantBtnCD((int)transconfig.IlluTransTime, 0);
                tVar.cdtime = transconfig.IlluCDTime;
            }
            else
            {
                GUIGlobalEvent.Instance().setVariantBtnCD(1, 0);
                return;
            }
        }


        //本角色
        if (ActorManager.Instance().LocalPlayer != null && uiID == ActorManager.Instance().LocalPlayer.ID)
        {
            if (MyPlayerInfo.Instance() != null)
            {
                // While the local mesh is hidden, the entry is parked by actor ID and none of the
                // state flags change. DetectionWaitintTrans later replays it.
                if (ActorManager.Instance().LocalPlayer.MeshHided)
                {
                    m_ddVariantlist[uiID] = tVar;
                    return;
                }
                m_isOnTrans = true;
                // Marks the cooldown as running. RemoveVariant sets it back to true, and
                // DetectionWaitintLocalPlayerendtran needs both flags true before it acts.
                m_TransCDEnd = false;
                MyPlayerInfo.Instance().isBeFromTrans = true;
                m_VariantList.Add(pActor.RoleID, tVar);

                ActorHelper.CreateShapeshifting(MyPlayerInfo.Instance(), (int)tVar.tgtinfo.tgtMonsterTypeID, "LocalPlayer");
            }
        }
        else
        {
            // A remote player with no PlayerInfo gets no entry and no visual.
            PlayerInfo pPlayerInfo = PlayerInfoManager.Instance().GetPlayerInfo(uiID);
            if (pPlayerInfo != null)
            {
                pPlayerInfo.isBeFromTrans = true;
                m_VariantList.Add(pActor.RoleID, tVar);
                ActorHelper.CreateShapeshifting(pPlayerInfo, (int)tVar.tgtinfo.tgtMonsterTypeID, "RemotePlayer");
            }
        }
    }

    //获取变身信息
    public Variantinfo GetVariant(ulong uiID)
    {
        // The list is keyed by RoleID, so despite the parameter name this takes a RoleID, not an
        // actor ID.
        return m_VariantList.Get(uiID);
    }

    public void DetectionWaitintLocalPlayerendtran()
    {
        // Both flags are true only when RoleId removal set the cooldown as ended but returned
        // early because the mesh was hidden. This retries the removal half a second later.
        if (m_isOnTrans && m_TransCDEnd)
        {
            _Level.Instance().StartCoroutine(RemoveLocalVariant());
        }

    }

    IEnumerator RemoveLocalVariant()
    {
        // WaitForSeconds uses scaled time. LocalPlayer is read after the delay, not when the
        // coroutine starts.
        yield return new WaitForSeconds(0.5f);
        RemoveVariant(ActorManager.Instance().LocalPlayer.ID, true);
    }

    //清除变身
    public void RemoveVariant(uint uiID, bool isCD = true)
    {
        // If the actor can't be found, nothing is touched. If the local or remote player is dead,
        // it also returns early and keeps the entry and the visual as they are.
        Actor pActor = ActorManager.Instance().FindActor(uiID);
        if (pActor == null)
            return;
        Variantinfo tVar = m_VariantList.Get(pActor.RoleID);
        if (tVar != null)
        {
            if (uiID == ActorManager.Instance().LocalPlayer.ID)
            {
                if (!ActorManager.Instance().LocalPlayer.IsAlive)
                {
                    return;
                }
                // The cooldown is marked as ended before the hidden-mesh check. A hidden mesh
                // therefore leaves m_isOnTrans true and the entry in place, which is the state
                // DetectionWaitintLocalPlayerendtran retries from.
                m_TransCDEnd = true;
                if (ActorManager.Instance().LocalPlayer.MeshHided)
                {
                    return;
                }
                m_isOnTrans = false;
                isWanttrans = false;
                ActorHelper.EndActorShapeshifting(ActorManager.Instance().LocalPlayer, "LocalPlayer");
            }
            else
            {
                // If the remote actor is not found, the visual step is skipped but the entry is
                // still removed below.
                Actor Remoteplayer = ActorManager.Instance().GetRemotePlayer(uiID);
                if (Remoteplayer != null)
                {
                    if (!Remoteplayer.IsAlive)
                    {
                        return;
                    }
                    ActorHelper.EndActorShapeshifting(Remoteplayer, "RemotePlayer");
                }
            }
            if (uiID == MyPlayerInfo.Instance().ID)
            {
                // The button countdown is the stored duration plus 5, so a cdtime of 30 passes 35.
                GUIGlobalEvent.Instance().setVariantBtnCD((int)tVar.cdtime + 5, 1);
            }
            m_VariantList.Remove(pActor.RoleID);
        }
        else
        {
            // With no active entry, any parked pending entry for this actor ID is discarded
            // instead.
            if (m_ddVariantlist.ContainsKey(uiID))
            {
                m_ddVariantlist.Remove(uiID);
            }
        }
        // With isCD false, the local button is finally set to 1. This also runs when no entry
        // existed or the player was dead. The default is true.
        if (!isCD && uiID == MyPlayerInfo.Instance().ID)
        {
            GUIGlobalEvent.Instance().setVariantBtnCD(1, 1);
        }


    }

    //战斗结束回调
    public void FightEnd(bool bWin, bool needHalfScreen, System.Action endAnimCall)
    {
        // Ends the local shapeshift at once through the same singleton, with the default cooldown.
        // The end animation follows on a coroutine hosted by _Level.
        if (m_isOnTrans && ActorManager.Instance().LocalPlayer != null)
            Instance().RemoveVariant(ActorManager.Instance().LocalPlayer.ID);

        _Level.Instance().StartCoroutine(fightendyield(bWin, needHalfScreen, endAnimCall));
    }

    /// <summary>
    /// The one-second wait runs in scaled time before the fight-end animation and its callback are
    /// handed to BattleHelper.
    /// </summary>
    IEnumerator fightendyield(bool bWin, bool needHalfScreen, System.Action endAnimCall)
    {
        yield return new WaitForSeconds(1);
        BattleHelper.playerFightEndAnim(bWin, needHalfScreen, endAnimCall);

    }
}
