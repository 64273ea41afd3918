using System.Collections.Generic;

/// <summary>
/// The login gift calendar: one row of gifts a login day. The server's status word holds the days
/// logged in (high 16 bits) and one claimed flag a day (bit n-1 for day n); a row is claimed, waits
/// to be claimed once its day is reached, or cannot be claimed yet. A day's equipment or wing is
/// previewed on the player's figure.
/// </summary>
public class TotalLoginManager : ICommonManager
{
    static TotalLoginManager ms_instance;

    /// <summary>
    /// The player's figures previewing a gift, by the gift's slot.
    /// </summary>
    Dictionary<int, RoleDisplay> m_displays = new Dictionary<int, RoleDisplay>();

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
        GUIGlobalEventHandler.Instance().OnSetShowTottalLoginModel += HandleOnShowModel;
        ComponentSingleton<TotalLoginUI>.Ins.Show();
        NetworkProxy.SendMsg(new CGGetLoginSevenGiftStatusReq(), true, false);
    }

    public void OnExit()
    {
        GlobalEvent.Instance().OnSetGCGetLoginSevenGiftStatusRes -= HandleOnStatus;
        GlobalEvent.Instance().OnSetRequestTotalLoginGiftRst -= HandleOnGiftRst;
        GUIGlobalEventHandler.Instance().OnSetRequestTotalLoginGift -= HandleOnRequestGift;
        GUIGlobalEventHandler.Instance().OnSetCloseTotalLoginUI -= OnExit;
        GUIGlobalEventHandler.Instance().OnSetShowTottalLoginModel -= HandleOnShowModel;
        ComponentSingleton<TotalLoginUI>.Ins.Hide(true);
        foreach (RoleDisplay display in m_displays.Values)
        {
            display.Clear();
        }
        m_displays.Clear();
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

    /// <summary>
    /// A day's equipment or wing is previewed on the player's own figure, made for the day's slot
    /// (the screen takes it by that id).
    /// </summary>
    void HandleOnShowModel(int index)
    {
        List<TotalLoginConfig> rows = TotalLoginConfigManager.Instance().GetData((E_JOB_TYPE)MyPlayerInfo.Instance().JobType);
        TotalLoginConfig row = rows.Find(r => r.TotalDay == index + 1);
        RoleDisplayConfig cfg = new RoleDisplayConfig();
        if (row != null && index == TotalLoginUI.const_wing)
        {
            cfg.wingID = (int)row.Item1ID;
        }
        else if (row != null)
        {
            cfg.weaponID = (int)row.Item1ID;
        }
        if (!m_displays.ContainsKey(index))
        {
            m_displays[index] = new RoleDisplay();
        }
        m_displays[index].CreateActor(MyPlayerInfo.Instance().JobID, (ulong)index, cfg, RoleUI.DisplayType.TotalLogin);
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
        if (rst != 0)
        {
            Helper.showOpMsg((int)rst);
        }
        NetworkProxy.SendMsg(new CGGetLoginSevenGiftStatusReq(), true, false);
    }
}
