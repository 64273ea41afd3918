/// <summary>
/// The astrology menu of the common menus: entering shows its screen, leaving closes it.
/// </summary>
public class AstrologyManager : ICommonManager
{
    static AstrologyManager ms_instance;

    public static AstrologyManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new AstrologyManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        ComponentSingleton<AstrologyUI>.Ins.Show();
    }

    public void OnExit()
    {
        ComponentSingleton<AstrologyUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
    }
}
