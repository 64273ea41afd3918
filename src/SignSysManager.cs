/*
 * Runs the daily sign-in screen. The constructor subscribes gift results and VIP-level changes for
 * the singleton's lifetime, and both re-request sign info. OnEnter subscribes the info reply and
 * the UI requests and sends the first info request. Each info reply shows the UI if it is hidden
 * and passes the server data together with the sign configs. OnExit, also reached through the UI
 * close request, removes these handlers and hides the screen.
 */
using System.Collections.Generic;

/// <summary>
/// 每日签到系统管理器
/// </summary>
public class SignSysManager : ICommonManager
{
    public SignSysManager()
    {
        GlobalEvent.Instance().OnGetSignGiftResDelegate += OnGetSignGiftRes;
        GlobalEvent.Instance().OnVipLevelChangeDelegate += SignSysManager_OnVipLevelChangeDelegate;
       
    }

    private static SignSysManager _instance = null;
    public static SignSysManager Instance()
    {
        if (_instance == null)
            _instance = new SignSysManager();
        return _instance;
    }

    public void OnEnter()
    {
        GlobalEvent.Instance().OnSignDailySysInfoDelegate += OnSignDailySysInfoDelegate;

        GUIGlobalEventHandler.Instance().OnGetSignSysGiftDelegate += RequestSignGift;
        GUIGlobalEventHandler.Instance().OnSignSysCloseUIDelegate += CloseSignGiftUI;
        GUIGlobalEventHandler.Instance().OnSignSysHelpDelegate += HelpSignGiftUI;
        // The UI is not shown here; it opens when the info reply arrives.
        SendMsg();
    }

   


    public void OnExit()
    {
        GlobalEvent.Instance().OnSignDailySysInfoDelegate -= OnSignDailySysInfoDelegate;

        GUIGlobalEventHandler.Instance().OnGetSignSysGiftDelegate -= RequestSignGift;
        GUIGlobalEventHandler.Instance().OnSignSysCloseUIDelegate -= CloseSignGiftUI;
        GUIGlobalEventHandler.Instance().OnSignSysHelpDelegate -= HelpSignGiftUI;


        ComponentSingleton<SignSysUI>.Ins.Hide();
       
    }

    public void OnReset()
    {

    }

    private void SendMsg()
    {
        NetworkProxy.SendSignDailySysInfoReq(); 
    }

    /// <summary>
    /// 监听VIP等级变化
    /// </summary>
    /// <param name="obj"></param>
    private void SignSysManager_OnVipLevelChangeDelegate(uint obj)
    {
        // This fires even while the screen is closed. The reply then only reaches the UI if
        // OnEnter has subscribed the info handler.
        SendMsg();
    }

    /// <summary>
    /// 获取签到信息（用于界面刷新）
    /// </summary>
    /// <param name="obj"></param>
    private void OnSignDailySysInfoDelegate(SignDailySys obj)
    {
        //打开界面
        if (!ComponentSingleton<SignSysUI>.Ins.IsShow)
        {
            ComponentSingleton<SignSysUI>.Ins.Show();
        }

        // Each reply passes the full config list alongside the server data, so every refresh
        // redraws the whole screen.
        List<SignSysConfig> cfgData = SignSysConfigManager.Instance().Data; 
        GUIGlobalEvent.Instance().SetSignUIInfo(obj, cfgData);
    }

    private void OnGetSignGiftRes(bool alreadyReceiveBaseGift,bool alreadyReceiveVipGift,int result)
    {
        // Only SUCCESS refreshes the screen, by requesting sign info again. The failure codes
        // leave it unchanged.
        ESignDailyReturnCode code = (ESignDailyReturnCode)result;
        switch (code)
        {
            case ESignDailyReturnCode.SignDaily_SUCCESS:
                NetworkProxy.SendSignDailySysInfoReq();
                 break;
            case ESignDailyReturnCode.SignDaily_GET_GIFT_FAIL:
                 break;
            case ESignDailyReturnCode.SignDaily_SYS_ERROR:
                 break;
        }
    }


    #region 处理页面请求

    private void RequestSignGift()
    {
        NetworkProxy.SendGetSignGiftReq();
    }

    private void HelpSignGiftUI()
    {
     
    }

    private void CloseSignGiftUI()
    {
        // Closing goes through OnExit, so the handlers are removed along with hiding the UI.
        OnExit();
    }
    #endregion
}
