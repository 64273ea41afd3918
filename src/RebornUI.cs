using UnityEngine;

/// <summary>
/// The box shown when the local player dies. By default the player pays to rise again (revive coin
/// or crystal) or leaves the level; a timed rebirth (SetRebornType) counts down and then rises
/// free.
/// </summary>
public class RebornUI : UILogicBase<RebornUI>
{
    private RebornAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRebornUI; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<RebornAccessor>();
        OnShowActive();
    }

    protected override void OnShowActive()
    {
        GUIHelper.ShowActive(m_accessor.m_ButtonsRoot, true);
        GUIHelper.ShowActive(m_accessor.m_TimeLabel.transform, false);
        m_accessor.m_ReviveCoinLabel.text = MyPlayerInfo.Instance().MyAssetProperty.reviveCoinNum.ToString();
    }

    public void SetRebornType(E_RebornType type, uint rebornTime)
    {
        GUIHelper.ShowActive(m_accessor.m_ButtonsRoot, false);
        GUIHelper.ShowActive(m_accessor.m_TimeLabel.transform, true);
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_TimeLabel.gameObject, rebornTime);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatCountDown;
        tcd.OnFinish = () => { GUIGlobalEventHandler.Instance().ConfirmReborn(false); };
    }

    private void RebornBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ConfirmReborn(true);
    }

    private void ExitBtnOnClick()
    {
        Hide();
        GUIGlobalEventHandler.Instance().ExitLevelAfterDead();
    }
}
