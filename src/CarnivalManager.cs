/// <summary>
/// The carnival event. Its screen is not among the game's sources; the data refresh asks the server
/// for the carnival's task list.
/// </summary>
public class CarnivalManager
{
    static CarnivalManager ms_instance;

    public static CarnivalManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new CarnivalManager();
        }
        return ms_instance;
    }

    public void SendMsg()
    {
        NetworkProxy.CarnivalGetTaskListReq();
    }
}
