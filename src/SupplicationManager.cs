/// <summary>
/// The supplication (prayer) menu of the common menus: entering asks the server for the prayer
/// state, which the town state shows.
/// </summary>
public class SupplicationManager : ICommonManager
{
    static SupplicationManager ms_instance;

    public static SupplicationManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new SupplicationManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        NetworkProxy.SendMobileGetSupplicationReq();
    }

    public void OnExit()
    {
    }

    public void OnReset()
    {
    }
}
