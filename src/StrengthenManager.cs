/// <summary>
/// The equipment strengthening menu of the common menus: entering shows its screen, leaving closes
/// it.
/// </summary>
public class StrengthenManager : ICommonManager
{
    static StrengthenManager ms_instance;

    public static StrengthenManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new StrengthenManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        ComponentSingleton<StrengthenUI>.Ins.Show();
    }

    public void OnExit()
    {
        ComponentSingleton<StrengthenUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
    }
}
