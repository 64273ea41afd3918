/*
 * Connects the play-guide screen to GUI events. OnEnter subscribes three handlers and OnExit
 * removes them, so the two calls must stay paired or each extra OnEnter adds another copy of every
 * handler. Opening shows the UI and passes all guide configs to it. A jump request is handed to
 * GlobalEvent.JumpSystem with ExitPlayGuide as its callback.
 */
using ProtoBuf;
/// <summary>
/// 玩法攻略管理类
/// </summary>
public class PlayGuideManager : TSingleton<PlayGuideManager>
{
    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnPlayGuideJumpSystem += JumpSystem;
        GUIGlobalEventHandler.Instance().OnPlayGuideExit       += ExitPlayGuide;
        GUIGlobalEventHandler.Instance().OnPlayGuideOpen       += OpenUI;
    }


    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnPlayGuideJumpSystem -= JumpSystem;
        GUIGlobalEventHandler.Instance().OnPlayGuideExit -= ExitPlayGuide;
        GUIGlobalEventHandler.Instance().OnPlayGuideOpen -= OpenUI;
    }

    
    /// <summary>
    /// 由用户事件产生的跳转
    /// </summary>
    /// <param name="jumpSystemId"></param>
    private void JumpSystem(int jumpSystemId)
    {
        GlobalEvent.Instance().JumpSystem(jumpSystemId, ExitPlayGuide);
    }


    /// <summary>
    /// 打开GUI按钮
    /// </summary>
    private void OpenUI()
    {
        ComponentSingleton<PlayGuideUI>.Ins.Show();
        PlayGuideConfig[] datas = TSingleton<PlayGuideConfigManager>.Instance().mAllPlayGuides;

        // With a null config list the UI stays shown but receives no data, and only an error is
        // logged.
        if (datas != null)
        {
            GUIGlobalEvent.Instance().PlayGuideInitDatas(datas);    
        } 
        else
        {
            Logger.LogError("PlayGuide 配置是个空配置 请检查！");
        }
    }


    /// <summary>
    /// 退出玩法攻略
    /// </summary>
    private void ExitPlayGuide()
    {
        ComponentSingleton<PlayGuideUI>.Ins.Hide();
    }

}
