using UnityEngine;

/// <summary>
/// The widgets of the local PVP ranking: one row per rank (labels: name, force, wins) and the
/// equipment of the chosen player.
/// </summary>
public class LocalPvpRankAccessor : UIAccessorBase
{
    public UIVisitor[] m_RankRows;
    public UITableEX m_EquipTable;
}
