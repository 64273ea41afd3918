/// <summary>
/// One floor of the tower as the tower screen shows it: its holder or its monster and rewards.
/// </summary>
public class UITowerData
{
    public int layer;
    public E_UI_TOWER_TYPE type;
    public int pvpCoinPerHour;
    public int[] rewardItemids;
    public int[] pveRewordItemNums;
    public int force;
    public string name;
    public ulong roleId;
    public int level;
    public int pL;
    public uint remainTime;
    public uint protectTime;
    public int mainMonsterId;
}
