using UnityEngine;

/// <summary>
/// The devil square entrance: the challenges left and the best wave beaten; the player starts a
/// challenge, buys another, or sweeps the square once a wave has been beaten.
/// </summary>
public class DevilSquareEntranceUI : UILogicBase<DevilSquareEntranceUI>
{
    private DevilSquareEntranceAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuDevilSquareEntrance; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<DevilSquareEntranceAccessor>();
        GUIGlobalEvent.Instance().OnSetDevilSquareChallengeTimes += SetDevilSquareChallengeTimes;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetDevilSquareChallengeTimes -= SetDevilSquareChallengeTimes;
        base.DestroyMenuProc();
    }

    private void SetDevilSquareChallengeTimes(int leftTimes, int maxTimes, int defeatWave)
    {
        m_accessor.m_LeftTimesLabel.text = leftTimes + "/" + maxTimes;
        m_accessor.m_DefeatWaveLabel.text = defeatWave.ToString();
        m_accessor.m_WipeoutBtn.isEnabled = defeatWave > 0;
    }

    private void StartBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().DevilSquareStartBattle();
    }

    private void AddTimesBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().DevilSquareAddTimes();
    }

    private void WipeoutBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().DevilSquareWipeout();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().DevilSquareClose();
    }
}
