/// <summary>
/// Brings the player back after the link to the game server dropped (or when the server asks for
/// it). While it connects, NetworkProxy holds back all messages that are not forced in its failed
/// queue. MComm dials again and names the previous player ID in CGInitCommRsa; the login and the
/// selection of the same role run as at the first login (GameDirector), and the role's selection
/// result ends the reconnect: the held-back messages are sent then, and its end is raised
/// (GlobalEvent.ReconnnectedCallback).
/// </summary>
public class Reconnector : TSingleton<Reconnector>
{
    private bool m_bInConnect = false;

    public Reconnector()
    {
        MComm.CommIns.ConnectedHandler += HandleOnConnected;
        GlobalEvent.Instance().OnRoleSelectRst += HandleOnRoleSelectRst;
    }

    public bool IsInConnect()
    {
        return m_bInConnect;
    }

    /// <summary>
    /// bShowLoadingUI shows the loading spinner until the first answer comes; bForce drops the
    /// current socket even when it still looks connected. Offline (sim server) there is nothing to
    /// reconnect to.
    /// </summary>
    public void Reconnect(bool bShowLoadingUI = true, bool bForce = false)
    {
        if (m_bInConnect || MComm.CommIns.UseSimServer)
        {
            return;
        }
        Logger.LogWarning("Reconnector: reconnecting, force:" + bForce);
        m_bInConnect = true;
        if (bShowLoadingUI)
        {
            ComponentSingleton<UILoadingUI>.Ins.Show();
        }
        uint uiPlayerID = MyPlayerInfo.Instance().ID;
        if (bForce)
        {
            MComm.CommIns.ForceReconnect(uiPlayerID);
        }
        else
        {
            MComm.CommIns.Reconnect(uiPlayerID);
        }
    }

    /// <summary>
    /// A failed attempt is tried again on the next network update.
    /// </summary>
    private void HandleOnConnected(bool bSucceed)
    {
        if (m_bInConnect && !bSucceed)
        {
            MComm.CommIns.Reconnect(MyPlayerInfo.Instance().ID);
        }
    }

    private void HandleOnRoleSelectRst(uint uiSelectRst, uint uiRoleID)
    {
        if (!m_bInConnect)
        {
            return;
        }
        m_bInConnect = false;
        Logger.Log("Reconnector: reconnected, select result:" + uiSelectRst);
        NetworkProxy.ResendFailedMsg();
        GlobalEvent.Instance().ReconnnectedCallback();
    }
}
