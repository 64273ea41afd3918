using UnityEngine;

/// <summary>
/// The union boss page: the union's name, kills, money and members, and the list of bosses.
/// </summary>
public class UnionBosses : MonoBehaviour
{
    public UILabel m_boss_unionName;
    public UILabel m_boos_killCount;
    public UILabel m_boss_unionMoney;
    public UILabel m_boss_memberCount;
    public UITableEX m_bossEX;
}
