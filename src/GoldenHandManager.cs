/// <summary>
/// The golden hand (gold for crystal), opened from the main screen, the daily tasks and the feature
/// jumps. Its screen is not among the game's sources, so entering only asks the server for the uses
/// left.
/// </summary>
public class GoldenHandManager
{
    static GoldenHandManager ms_instance;

    public static GoldenHandManager Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new GoldenHandManager();
            }
            return ms_instance;
        }
    }

    public void OnEnter()
    {
        NetworkProxy.SendGoldenHandReq(true, 0, false);
    }
}
