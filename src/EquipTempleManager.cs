/// <summary>
/// The equipment temple menu of the common menus. Its screen is not among the game's sources and no
/// request opens it, so entering and leaving change nothing.
/// </summary>
public class EquipTempleManager : ICommonManager
{
    static EquipTempleManager ms_instance;

    public static EquipTempleManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new EquipTempleManager();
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
