/// <summary>
/// The gold tree: the screen shows the tree's offer and the last shakes; a shake asks the server, and
/// a successful one plays the screen's animation and fetches the tree again.
/// </summary>
public class GoldTreeManager : ICommonManager
{
    static GoldTreeManager ms_instance;

    GCMobileGetGoldTreeInfoRst m_info;

    public static GoldTreeManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new GoldTreeManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GlobalEvent.Instance().OnSetGoldTreeBasicInfo += HandleOnBasicInfo;
        GlobalEvent.Instance().OnSetGoldTreeBuyRst += HandleOnBuyRst;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent += HandleOnClick;
        ComponentSingleton<GoldTreeUI>.Ins.Show();
        NetworkProxy.SendCGMobileGetGoldTreeInfoReq();
    }

    public void OnExit()
    {
        GlobalEvent.Instance().OnSetGoldTreeBasicInfo -= HandleOnBasicInfo;
        GlobalEvent.Instance().OnSetGoldTreeBuyRst -= HandleOnBuyRst;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent -= HandleOnClick;
        m_info = null;
        ComponentSingleton<GoldTreeUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
    }

    void HandleOnBasicInfo(GCMobileGetGoldTreeInfoRst msg)
    {
        m_info = msg;
        GUIGlobalEvent.Instance().GoldTreeBasicInfoToUIDeleagate(msg);
    }

    void HandleOnClick()
    {
        if (m_info == null || m_info.goldTreeID == 0)
        {
            return;
        }
        NetworkProxy.SendCGMobileGoldTreeBuyReq(m_info.goldTreeID);
    }

    void HandleOnBuyRst(GCMobileGoldTreeBuyRst msg)
    {
        GUIGlobalEvent.Instance().GoldTreeSuccessAnimation();
        NetworkProxy.SendCGMobileGetGoldTreeInfoReq();
    }
}
