using System.Collections.Generic;

/// <summary>
/// The login gift calendar: one row of gifts a login day. The server's status word holds the days
/// logged in (high 16 bits) and one claimed flag a day (bit n-1 for day n); a row is claimed, waits
/// to be claimed once its day is reached, or cannot be claimed yet.
/// </summary>
public class TotalLoginManager : ICommonManager
{
    static TotalLoginManager ms_instance;

    public static TotalLoginManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new TotalLoginManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GlobalEvent.Instance().OnSetGCGetLoginSevenGiftStatusRes += HandleOnStatus;
        GlobalEvent.Instance().OnSetRequestTotalLoginGiftRst += HandleOnGiftRst;
        GUIGlobalEventHandler.Instance().OnSetRequestTotalLoginGift += HandleOnRequestGift;
        GUIGlobalEventHandler.Instance().OnSetCloseTotalLoginUI += OnExit;
        ComponentSingleton<TotalLoginUI>.Ins.Show();
        NetworkProxy.SendMsg(new CGGetLoginSevenGiftStatusReq(), true, false);
    }

    public void OnExit()
    {
        GlobalEvent.Instance().OnSetGCGetLoginSevenGiftStatusRes -= HandleOnStatus;
        GlobalEvent.Instance().OnSetRequestTotalLoginGiftRst -= HandleOnGiftRst;
        GUIGlobalEventHandler.Instance().OnSetRequestTotalLoginGift -= HandleOnRequestGift;
        GUIGlobalEventHandler.Instance().OnSetCloseTotalLoginUI -= OnExit;
        ComponentSingleton<TotalLoginUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        TotalLoginConfigManager.Instance().ResetData();
    }

    void HandleOnStatus(uint status)
    {
        uint loginNum = status >> 16;
        List<TotalLoginConfig> rows = TotalLoginConfigManager.Instance().GetData((E_JOB_TYPE)MyPlayerInfo.Instance().JobType);
        foreach (TotalLoginConfig row in rows)
        {
            if (row.TotalDay > 0 && (status >> (int)(row.TotalDay - 1) & 1) == 1)
            {
                row.stateType = TotalLoginConfig.ETpye.Geted;
            }
            else if (row.TotalDay <= loginNum)
            {
                row.stateType = TotalLoginConfig.ETpye.WaitGet;
            }
            else
            {
                row.stateType = TotalLoginConfig.ETpye.CanotGet;
            }
        }
        GUIGlobalEvent.Instance().TotalLoginInfo(rows, loginNum);
    }

    void HandleOnRequestGift(uint id)
    {
        NetworkProxy.SendMsg(new CGGetLoginSevenGiftReq() { ID_Config = id }, true, false);
    }

    /// <summary>
    /// A refused claim is shown; either way the calendar is fetched again.
    /// </summary>
    void HandleOnGiftRst(ELoginSevenDaysRst rst)
    {
        if ((int)rst != 0)
        {
            Helper.showOpMsg((int)rst);
        }
        NetworkProxy.SendMsg(new CGGetLoginSevenGiftStatusReq(), true, false);
    }
}
