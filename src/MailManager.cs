/// <summary>
/// The mail box opened from the main screen. Its screen logic is not among the game's sources (only
/// its view's accessor is), so entering changes nothing.
/// </summary>
public class MailManager
{
    static MailManager ms_instance;

    public static MailManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new MailManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
    }
}
