using UnityEngine;

/// <summary>
/// The result of an escort fight. A guard result (a raid on the cart beaten off or not) is a notice
/// that goes by itself while the escort goes on; any other result ends the run and its button leaves
/// the level.
/// </summary>
public class EscortResultUI : UILogicBase<EscortResultUI>
{
    private const float GUARD_RESULT_SHOW_TIME = 3f;

    private EscortResultAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuEscortResult; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<EscortResultAccessor>();
        GUIGlobalEvent.Instance().OnEscorPolicyshowResult += ShowResult;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnEscorPolicyshowResult -= ShowResult;
        base.DestroyMenuProc();
    }

    private void ShowResult(EscortResultType result, uint currentEscortId, string remotePlayerName, E_JOB_TYPE remotePlayerJob, bool isLooting)
    {
        bool win = result == EscortResultType.EscortResult_EscortSucc || result == EscortResultType.EscortResult_PlunderSucc
            || result == EscortResultType.EscortResult_GuardSucc;
        bool guard = result == EscortResultType.EscortResult_GuardSucc || result == EscortResultType.EscortResult_GuardFail;
        GUIHelper.ShowActive(m_accessor.m_WinRoot, win);
        GUIHelper.ShowActive(m_accessor.m_LoseRoot, !win);
        GUIHelper.ShowActive(m_accessor.m_ExitBtn, !guard);
        m_accessor.m_RivalNameLabel.text = remotePlayerName;
        if (guard)
        {
            Invoke("CloseResult", GUARD_RESULT_SHOW_TIME);
        }
    }

    private void CloseResult()
    {
        Hide(true);
    }

    private void ExitBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().ExitLevel();
    }
}
