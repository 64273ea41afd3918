using UnityEngine;

/// <summary>
/// The widgets of the sacred ruins end screen. A player row's labels are name, kills, deaths,
/// points.
/// </summary>
public class SacredRuinsBattleStatisticAccessor : UIAccessorBase
{
    public Transform m_WinRoot;
    public Transform m_LoseRoot;
    public UILabel m_RewardLabel;
    public UITableEX m_PlayerTable;
}
