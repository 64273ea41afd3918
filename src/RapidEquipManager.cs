/// <summary>
/// After a level-up or on entering the town, looks for a piece of equipment in the bag that the
/// player can wear and that scores above what is worn in its slot (or fills an empty slot), and
/// then offers to put it on.
/// </summary>
public class RapidEquipManager
{
    static RapidEquipManager ms_instance;

    public static RapidEquipManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new RapidEquipManager();
        }
        return ms_instance;
    }

    public void InitCheckEquip()
    {
        MyPlayerInfo player = MyPlayerInfo.Instance();
        foreach (UIItem item in BagManager.Instance().getAllBagEquipList())
        {
            if (!item.JobCanEquip(player.JobType, player.Level))
            {
                continue;
            }
            UIItem worn = BagManager.Instance().getEquipByPos(item.EquipSlot);
            if (worn == null || worn.Evaluation < item.Evaluation)
            {
                ComponentSingleton<RapidEquipUI>.Ins.Show();
                return;
            }
        }
    }
}
