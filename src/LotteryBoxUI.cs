/*
 * Runs the lottery box screen. On open it asks the server for each box's next free time and for
 * the draw broadcast, and wires a single-draw and a ten-draw button for each box. m_freeTimes,
 * filled from the info reply, decides whether a single draw is sent as free. A draw reply lists
 * the rewards and asks for the box info again, which refreshes the free times and the countdowns.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The lottery box screen: each box draws once or ten times for crystal, once a day for free when
/// its free time has come; it shows what the last draw gave and what other players drew.
/// </summary>
public class LotteryBoxUI : UILogicBase<LotteryBoxUI>
{
    private LotteryBoxAccessor m_accessor;
    /// <summary>
    /// Indexed by box number. It is empty until the first info reply, so until then no draw counts
    /// as free.
    /// </summary>
    private DateTime[] m_freeTimes = new DateTime[0];

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLotteryBox; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LotteryBoxAccessor>();
        GUIGlobalEvent.Instance().OnOpenValueableBoxInfoRes += OpenValueableBoxInfoRes;
        GUIGlobalEvent.Instance().OnGetValueableBoxRes += GetValueableBoxRes;
        GUIGlobalEvent.Instance().OnOpenValueableBoxBroadcast += OpenValueableBoxBroadcast;
        for (int i = 0; i < m_accessor.m_OnceBtns.Length; i++)
        {
            // Button index i is the box number sent to the server. m_TenBtns and m_NeedTypes are
            // read with the same index, so they need at least as many entries as m_OnceBtns.
            int paper = i;
            UIEventListener.Get(m_accessor.m_OnceBtns[i]).onClick = go => Draw(paper, true);
            UIEventListener.Get(m_accessor.m_TenBtns[i]).onClick = go => Draw(paper, false);
        }
        GUIGlobalEventHandler.Instance().GetLotteryBoxInfo();
        GUIGlobalEventHandler.Instance().GetLotteryBroadcast();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnOpenValueableBoxInfoRes -= OpenValueableBoxInfoRes;
        GUIGlobalEvent.Instance().OnGetValueableBoxRes -= GetValueableBoxRes;
        GUIGlobalEvent.Instance().OnOpenValueableBoxBroadcast -= OpenValueableBoxBroadcast;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A single draw is free once the box's free time has come.
    /// </summary>
    private void Draw(int paper, bool oneTime)
    {
        // A single draw is free only if its box's free time has passed; a ten draw is never free.
        // For example, box 1 with a free time 10 seconds ago sends isFree true for once and false
        // for ten.
        bool isFree = oneTime && paper < m_freeTimes.Length && GameInfo.Instance().CurrentTime >= m_freeTimes[paper];
        GUIGlobalEventHandler.Instance().BuyOpenValueableBoxReq(paper, oneTime, isFree, m_accessor.m_NeedTypes[paper]);
    }

    private void OpenValueableBoxInfoRes(uint[] nextClickTime, ushort[] todayOpenTimes)
    {
        // The array is rebuilt to the reply's length, so boxes beyond it count as not free.
        m_freeTimes = new DateTime[nextClickTime.Length];
        for (int i = 0; i < nextClickTime.Length; i++)
        {
            m_freeTimes[i] = Helper.StandardTimeToDateTime(nextClickTime[i]);
            // A box without a label still gets a free time, but no countdown.
            if (i < m_accessor.m_FreeTimeLabels.Length)
            {
                // The seconds until free are floored at 0. A box free in 90 seconds starts a
                // 90-second countdown, and one already free starts at 0.
                float left = Mathf.Max(0f, (float)(m_freeTimes[i] - GameInfo.Instance().CurrentTime).TotalSeconds);
                TimeCoolDown.Begin(m_accessor.m_FreeTimeLabels[i].gameObject, left).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
            }
        }
    }

    /// <summary>
    /// The draw's rewards; the free times are asked again, as a free draw uses its box's.
    /// </summary>
    private void GetValueableBoxRes(ItemInOpenValueableBoxReward[] rewards)
    {
        StringBuilder sb = new StringBuilder();
        foreach (ItemInOpenValueableBoxReward reward in rewards)
        {
            // Each reward gets its own line, ending with a newline.
            sb.Append(GUIHelper.ItemCountText(reward.itemID, reward.itemNum)).Append('\n');
        }
        m_accessor.m_RewardLabel.text = sb.ToString();
        // The info is asked for again after every draw, whether or not it was free.
        GUIGlobalEventHandler.Instance().GetLotteryBoxInfo();
    }

    private void OpenValueableBoxBroadcast(BroadcastInOpenValueableBox[] broadcastList)
    {
        StringBuilder sb = new StringBuilder();
        foreach (BroadcastInOpenValueableBox broadcast in broadcastList)
        {
            // Entries that are null or have no role name are skipped.
            if (broadcast != null && !string.IsNullOrEmpty(broadcast.roleName))
            {
                sb.Append(broadcast.roleName).Append(' ').Append(GUIHelper.ItemCountText(broadcast.itemID, broadcast.itemNum)).Append('\n');
            }
        }
        m_accessor.m_BroadcastLabel.text = sb.ToString();
    }

    private void CloseBtnOnClick()
    {
        // Hiding is handed to the daily task check as a callback instead of being done at once.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => { Hide(true); }, false);
    }
}
