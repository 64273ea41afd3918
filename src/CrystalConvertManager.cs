using System.Collections.Generic;

/// <summary>
/// Blue crystal to red crystal exchange: the screen shows the current offer, a convert asks the
/// server, and each conversion's result is added to the screen's list.
/// </summary>
public class CrystalConvertManager : ICommonManager
{
    static CrystalConvertManager ms_instance;

    /// <summary>
    /// The offer the screen shows; its attID is what a convert buys.
    /// </summary>
    GCGetBlueBuyRedCrystalInfoRst m_info;

    public static CrystalConvertManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new CrystalConvertManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GlobalEvent.Instance().OnSetCrystalConvertBasicInfo += HandleOnBasicInfo;
        GlobalEvent.Instance().OnSetCrstalConvertBuyRst += HandleOnBuyRst;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest += HandleOnConvertRequest;
        ComponentSingleton<CrystalConvertUI>.Ins.Show();
        NetworkProxy.SendCGGetBlueBuyRedCrystalInfoReq();
    }

    public void OnExit()
    {
        GlobalEvent.Instance().OnSetCrystalConvertBasicInfo -= HandleOnBasicInfo;
        GlobalEvent.Instance().OnSetCrstalConvertBuyRst -= HandleOnBuyRst;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest -= HandleOnConvertRequest;
        m_info = null;
        ComponentSingleton<CrystalConvertUI>.Ins.Hide(true);
        // Its jump closed every screen: in the town, the main screen comes back.
        if (GameStateCity.Instance() != null)
        {
            GUIHelper.OpenAndRefreshMainUI(false);
        }
    }

    public void OnReset()
    {
    }

    void HandleOnBasicInfo(GCGetBlueBuyRedCrystalInfoRst msg)
    {
        m_info = msg;
        GUIGlobalEvent.Instance().CrystalConvertInfoToUI(msg);
    }

    void HandleOnConvertRequest()
    {
        if (m_info == null || m_info.attID == 0)
        {
            return;
        }
        NetworkProxy.SendCGBlueBuyRedCrystalReq(m_info.attID);
    }

    /// <summary>
    /// The conversion is added to the screen's list, then the next offer is asked for.
    /// </summary>
    void HandleOnBuyRst(GCBlueBuyRedCrystalRst msg)
    {
        GUIGlobalEvent.Instance().CrystalConvertRst(new List<GCBlueBuyRedCrystalRst>() { msg });
        NetworkProxy.SendCGGetBlueBuyRedCrystalInfoReq();
    }
}
