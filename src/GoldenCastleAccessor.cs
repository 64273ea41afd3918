using UnityEngine;

/// <summary>
/// The widgets of the golden castle screen: a page per index (0 the castle war, 1 the dungeon
/// bosses). A boss row's labels are name, gold cost and blood left; its button 0 fights it.
/// </summary>
public class GoldenCastleAccessor : UIAccessorBase
{
    public Transform[] m_Pages;
    public UILabel m_GuardUnionLabel;
    public UILabel m_StateTimeLabel;
    public UILabel m_CrystalHPLabel;
    public UILabel m_FightersLabel;
    public UILabel m_ThunderTimesLabel;
    public UILabel m_ThunderDmgLabel;
    public UILabel m_DungeonOwnerLabel;
    public UITableEX m_DungeonTable;
}
