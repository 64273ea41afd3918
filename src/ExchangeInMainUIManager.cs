/*
 * Builds the exchange lists shown on the main screen. Config replies flagged for the main UI and
 * player progress replies are collected into two lists that persist across calls. OnRcvEndMsg
 * merges them into one detail per configured activity, grouped by activity tag and sorted by
 * activity id, and pushes each tag's list to the UI. That rebuild runs on the server's end
 * message, after a successful exchange, and when the window opens. ClearData drops everything when
 * a new main-UI request is sent, so the next batch of replies starts empty. Grant results and
 * reward clicks are handled only between OnEnter and OnExit.
 */
using System;
using System.Collections.Generic;
using GCGame.Table;

public class ExchangeInMainUIManager : ICommonManager
{
    static ExchangeInMainUIManager _instance;
    /// <summary>
    /// Config replies received for the main UI; null until the first one arrives after ClearData.
    /// </summary>
    List<GCMobileExchangeItemRes> _GCMobileExchangeItemResS;
    /// <summary>
    /// Progress replies holding how many times each activity has been claimed. While this is null,
    /// OnRcvEndMsg builds nothing.
    /// </summary>
    List<GCMobileExchangeInfoInPlayerRes> _GCMobileExchangeInfoInPlayerRes;
    /// <summary>
    /// Details per activity tag, rebuilt by OnRcvEndMsg. The dictionary object is reused and
    /// emptied between rebuilds.
    /// </summary>
    Dictionary<ushort, List<OpenActivityManager.ConvertItemDetail>> _convertData;
    /// <summary>
    /// Progress record created locally to hold claim counts for activities that no received
    /// progress reply lists. It is set back to null once its last slot is filled.
    /// </summary>
    GCMobileExchangeInfoInPlayerRes _kengDe;

    /// <summary>
    /// These subscriptions last for the object's lifetime, so data keeps accumulating while the
    /// window is hidden.
    /// </summary>
    public ExchangeInMainUIManager()
    {
        GlobalEvent.Instance().OnExchangeFromLocalDelegate += OnExchangeFromLocal;
        GlobalEvent.Instance().OnExchangeProgressDataDelegate += OnExchangeProgressData;
        GlobalEvent.Instance().OnGetOperationActionTaskInfoEndRes += OnRcvEndMsg;
        GUIGlobalEventHandler.Instance().OnExchangeInMainUISendRequesetDelegate += ClearData;
    }

    public static ExchangeInMainUIManager Instance()
    {
        if (_instance == null)
            _instance = new ExchangeInMainUIManager();
        return _instance;
    }

    #region ICommonManager
    public void OnEnter()
    {
        // Subscribed here and removed in OnExit, so grant results and reward clicks are handled
        // only while the window is shown.
        GlobalEvent.Instance().OnGetExchangeItemRstDelegate += OnGetExchangeItemRst;
        GUIGlobalEventHandler.Instance().OnGetExchangeInMainRewardDelegate += OnGetExchangeItemDelegate;
        ComponentSingleton<ExchangeInMainUI>.Ins.Show();
        RefreshUI();
    }

    public void OnExit()
    {
        GlobalEvent.Instance().OnGetExchangeItemRstDelegate -= OnGetExchangeItemRst;
        GUIGlobalEventHandler.Instance().OnGetExchangeInMainRewardDelegate -= OnGetExchangeItemDelegate;
        ComponentSingleton<ExchangeInMainUI>.Ins.Hide();
    }

    public void OnReset()
    {
    }
    #endregion

    void OnExchangeFromLocal(GCMobileExchangeItemRes data, bool InMainUI)
    {
        if (!InMainUI)
            return;
        if (_GCMobileExchangeItemResS == null)
            _GCMobileExchangeItemResS = new List<GCMobileExchangeItemRes>();
        // Must run before the reply is stored, because it edits the entries in place.
        FilterTagId(data);
        _GCMobileExchangeItemResS.Add(data);
    }

    void OnExchangeProgressData(GCMobileExchangeInfoInPlayerRes data)
    {
        if (_GCMobileExchangeInfoInPlayerRes == null)
            _GCMobileExchangeInfoInPlayerRes = new List<GCMobileExchangeInfoInPlayerRes>();
        _GCMobileExchangeInfoInPlayerRes.Add(data);
    }

    void ClearData()
    {
        _GCMobileExchangeItemResS = null;
        _GCMobileExchangeInfoInPlayerRes = null;
        _convertData = null;
        _kengDe = null;
    }

    void FilterTagId(GCMobileExchangeItemRes data)
    {
        if (data == null || data.baseInfo == null) return;
        // Entries whose activity config has a tag other than the world parameter's value get their
        // activity id and times zeroed. This detaches them from their activity, and entries with
        // no config are left unchanged.
        uint tagId = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.EXCHANGE_IN_MAINUI_TAGID).parValue;
        for (int i = 0, length = data.baseInfo.Length; i < length; i++)
        {
            ExchangeItemConfigBaseInfo temp = data.baseInfo[i];
            if (temp == null) continue;
            ActivityExchangeConfig cfg = ActivityExchangeConfigManager.Instance().GetDataById(temp.activityID);
            if (cfg == null) continue;
            if (cfg.activityTagID != tagId)
            {
                temp.activityID = 0;
                temp.startTime = 0;
                temp.endTime = 0;
            }
        }
    }

    /// <summary>
    /// Updates the cached claim count after a successful exchange, then rebuilds the lists. A
    /// failure only shows the server message. With no progress data the method stops after the
    /// sound, so no rebuild happens.
    /// </summary>
    void OnGetExchangeItemRst(OperationActionSysRst rst, ushort activityId, ushort rcvNum)
    {
        if (rst != OperationActionSysRst.E_OperationActionSys_OK)
        {
            Helper.showOpMsg((int)rst);
            return;
        }
        GUISFXHelper.PlaySFX(E_SfxType.jiangli_lingqu);
        if (_GCMobileExchangeInfoInPlayerRes == null)
            return;
        // Only the first progress entry with a matching activity id is updated. jobDone ends both
        // loops.
        bool jobDone = false;
        for (int i = 0; i < _GCMobileExchangeInfoInPlayerRes.Count; i++)
        {
            if (jobDone) break;
            GCMobileExchangeInfoInPlayerRes temp = _GCMobileExchangeInfoInPlayerRes[i];
            if (temp == null) continue;
            for (int j = 0; j < temp.transitionItemInfoInPlayer.Length; j++)
            {
                ExchangeItemBaseInfoInPlayer itemInfo = temp.transitionItemInfoInPlayer[j];
                if (itemInfo == null) continue;
                if (itemInfo.activityID == activityId)
                {
                    itemInfo.already_rev_num = rcvNum;
                    jobDone = true;
                    break;
                }
            }
        }
        // No progress entry lists this activity, so it is written into the first slot of _kengDe
        // whose activity id is 0. A new _kengDe is appended to the progress list when none is
        // open.
        if (!jobDone)
        {
            if (_kengDe == null)
            {
                _kengDe = new GCMobileExchangeInfoInPlayerRes();
                _GCMobileExchangeInfoInPlayerRes.Add(_kengDe);
            }
            for (int i = 0; i < _kengDe.transitionItemInfoInPlayer.Length; i++)
            {
                ExchangeItemBaseInfoInPlayer item = _kengDe.transitionItemInfoInPlayer[i];
                if (item == null) continue;
                if (item.activityID == 0)
                {
                    item.activityID = activityId;
                    item.already_rev_num = rcvNum;
                    // Filling the last slot closes this record, so the next unmatched activity
                    // starts a new one.
                    if ((i + 1) == _kengDe.transitionItemInfoInPlayer.Length)
                        _kengDe = null;
                    break;
                }
            }
        }
        OnRcvEndMsg(true, 0);
    }

    /// <summary>
    /// Neither parameter is read. Emptying the dictionary first means a tag that has no entries in
    /// the current data gets no refresh call.
    /// </summary>
    void OnRcvEndMsg(bool end, int depositFundType)
    {
        if (_convertData != null)
            _convertData.Clear();
        if (_GCMobileExchangeInfoInPlayerRes == null)
            return;
        //将OnExchangeFromLocalDelegate和OnExchangeProgressDataDelegate返回的数据转换合并为前端需要的数据
        if (_GCMobileExchangeItemResS != null)
        {
            for (int i = 0; i < _GCMobileExchangeItemResS.Count; i++)
            {
                if (_GCMobileExchangeItemResS[i] == null) continue;
                ExchangeItemConfigBaseInfo[] jj = _GCMobileExchangeItemResS[i].baseInfo;
                if (jj != null)
                {
                    for (int j = 0, length = jj.Length; j < length; j++)
                    {
                        ExchangeItemConfigBaseInfo baseInfo = jj[j];
                        if (baseInfo == null) continue;
                        ActivityExchangeConfig cfg = ActivityExchangeConfigManager.Instance().GetDataById(baseInfo.activityID);
                        if (cfg == null) continue;
                        ushort tagId = cfg.activityTagID;
                        if (_convertData == null)
                            _convertData = new Dictionary<ushort, List<OpenActivityManager.ConvertItemDetail>>();
                        // Each tag's list is created on first use, and every config entry with a
                        // known config adds one detail to its tag's list.
                        if (!_convertData.ContainsKey(tagId) || _convertData[tagId] == null)
                            _convertData[tagId] = new List<OpenActivityManager.ConvertItemDetail>();
                        OpenActivityManager.ConvertItemDetail cit = ConvertToLocalData(cfg);
                        if (cit != null)
                            _convertData[tagId].Add(cit);
                    }
                }
            }
        }
        if (_convertData != null)
        {
            foreach (KeyValuePair<ushort, List<OpenActivityManager.ConvertItemDetail>> one in _convertData)
            {
                if (one.Value != null)
                {
                    // Lists are sorted by ascending activity id before being sent to the UI.
                    one.Value.Sort(SortComepareTo);
                }
            }
        }
        if (_convertData != null)
        {
            foreach (ushort tag in _convertData.Keys)
            {
                GUIGlobalEvent.Instance().RefreshExchangeInMainUIInfo(tag, _convertData[tag]);
            }
        }
    }

    /// <summary>
    /// Conditions A to D become the "from" sources and the reward becomes the "to" target. Null
    /// results from ConvertToLocalDataPlus are skipped.
    /// </summary>
    OpenActivityManager.ConvertItemDetail ConvertToLocalData(ActivityExchangeConfig cfg)
    {
        if (cfg == null)
            return null;
        OpenActivityManager.ConvertItemDetail cid = new OpenActivityManager.ConvertItemDetail();
        cid.activityId = cfg.activityID;
        cid.maxCount = cfg.Count;
        OpenActivityManager.ConvertItemBase cib = OpenActivityManager.ConvertToLocalDataPlus(cfg.Condition_A, cfg.Condition_A_Num);
        if (cib != null)
            cid.from.Add(cib);
        cib = OpenActivityManager.ConvertToLocalDataPlus(cfg.Condition_B, cfg.Condition_B_Num);
        if (cib != null)
            cid.from.Add(cib);
        cib = OpenActivityManager.ConvertToLocalDataPlus(cfg.Condition_C, cfg.Condition_C_Num);
        if (cib != null)
            cid.from.Add(cib);
        cib = OpenActivityManager.ConvertToLocalDataPlus(cfg.Condition_D, cfg.Condition_D_Num);
        if (cib != null)
            cid.from.Add(cib);
        cib = OpenActivityManager.ConvertToLocalDataPlus(cfg.rewards_ID, cfg.rewards_Num);
        if (cib != null)
            cid.to.Add(cib);
        SetDetailTimes(cid);
        return cid;
    }

    /// <summary>
    /// The claim count is read from the progress data, and a later matching entry overwrites an
    /// earlier one. The detail can be claimed when 0 &lt;= rcvCount &lt; maxCount and every
    /// non-null source has ownNum &gt;= needNum. Example: with maxCount 3 and rcvCount 1, a source
    /// owning 5 of the 4 needed gives true, while rcvCount 3 gives false.
    /// </summary>
    void SetDetailTimes(OpenActivityManager.ConvertItemDetail cid)
    {
        if (_GCMobileExchangeInfoInPlayerRes == null)
            return;
        List<GCMobileExchangeInfoInPlayerRes> temps = _GCMobileExchangeInfoInPlayerRes;
        for (int i = 0; i < temps.Count; i++)
        {
            GCMobileExchangeInfoInPlayerRes infos = temps[i];
            if (infos == null || infos.transitionItemInfoInPlayer == null) continue;
            ExchangeItemBaseInfoInPlayer[] item = infos.transitionItemInfoInPlayer;
            for (int j = 0, length = item.Length; j < length; j++)
            {
                if (item[j].activityID == cid.activityId)
                    cid.rcvCount = item[j].already_rev_num;
            }
        }
        bool conditionCb = cid.rcvCount >= 0 && cid.rcvCount < cid.maxCount;
        for (int i = 0, length = cid.from.Count; i < length; i++)
        {
            if (cid.from[i] == null) continue;
            conditionCb &= cid.from[i].ownNum >= cid.from[i].needNum;
        }
        cid.CanbeGet = conditionCb;
    }

    int SortComepareTo(OpenActivityManager.ConvertItemDetail a, OpenActivityManager.ConvertItemDetail b)
    {
        return a.activityId.CompareTo(b.activityId);
    }

    /// <summary>
    /// 请求领取奖励
    /// </summary>    
    void OnGetExchangeItemDelegate(ushort activityId)
    {
        NetworkProxy.SendCGExeMobileExchangeItemReq(activityId);
    }

    /// <summary>
    /// Called when the window opens, so it shows whatever replies have already been collected.
    /// </summary>
    void RefreshUI()
    {
        OnRcvEndMsg(true, 0);
        if (_convertData != null)
        {
            foreach (ushort tag in _convertData.Keys)
            {
                GUIGlobalEvent.Instance().RefreshExchangeInMainUIInfo(tag, _convertData[tag]);
            }
        }
    }
}
