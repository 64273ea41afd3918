using UnityEngine;

/// <summary>
/// The box that buys action points with crystal. The city fills it (SetActionPointUIInit,
/// SetActionPointUIRecover) and handles its buttons (ActionPointConfirm, ActionPointCancel).
/// </summary>
public class ActionPointUI : UILogicBase<ActionPointUI>
{
    private ActionPointAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuActionPoint; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<ActionPointAccessor>();
        GUIGlobalEvent.Instance().OnSetActionPointUIInit += SetActionPointUIInit;
        GUIGlobalEvent.Instance().OnSetActionPointUIRecover += SetActionPointUIRecover;
        // The recover times are kept on the asset property; the box shows them from its opening.
        AssetProperty prop = MyPlayerInfo.Instance().MyAssetProperty;
        if (prop != null)
        {
            SetActionPointUIRecover(prop.nextAddOneApTime, prop.nextAddFullApTime);
        }
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetActionPointUIInit -= SetActionPointUIInit;
        GUIGlobalEvent.Instance().OnSetActionPointUIRecover -= SetActionPointUIRecover;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A null content means no further purchase is configured: the text is cleared.
    /// </summary>
    private void SetActionPointUIInit(int addApTimes, string content, long cost_crystal, int add_ap)
    {
        m_accessor.m_ContentLabel.text = content ?? string.Empty;
        m_accessor.m_BuyTimesLabel.text = addApTimes.ToString();
    }

    /// <summary>
    /// nextAddOneApTime is on the seconds-since-GameInfo.TIME_START scale; fullTime is the span after
    /// that point. Both labels count down from now.
    /// </summary>
    private void SetActionPointUIRecover(int nextAddOneApTime, int fullTime)
    {
        int now = (int)(System.DateTime.Now - GameInfo.TIME_START).TotalSeconds;
        int nextLeft = Mathf.Max(0, nextAddOneApTime - now);
        StartCountDown(m_accessor.m_NextPointTimeLabel, nextLeft);
        StartCountDown(m_accessor.m_FullTimeLabel, nextLeft + fullTime);
    }

    private void StartCountDown(UILabel label, int seconds)
    {
        TimeCoolDown tcd = TimeCoolDown.Begin(label.gameObject, seconds);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
    }

    private void ConfirmBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ActionPointConfirm();
    }

    private void CancelBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ActionPointCancel();
    }
}
