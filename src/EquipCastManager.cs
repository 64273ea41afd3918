/// <summary>
/// The castle fete (equipment casting) opened from the golden castle. Its screen is not among the
/// game's sources, so entering changes nothing.
/// </summary>
public class EquipCastManager
{
    static EquipCastManager ms_instance;

    public static EquipCastManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new EquipCastManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
    }
}
