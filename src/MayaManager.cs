/// <summary>
/// The Maya training menu of the common menus. Its screen is not among the game's sources and no
/// request opens it, so entering and leaving change nothing.
/// </summary>
public class MayaManager : ICommonManager
{
    static MayaManager ms_instance;

    public static MayaManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new MayaManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
    }

    public void OnExit()
    {
    }

    public void OnReset()
    {
    }
}
