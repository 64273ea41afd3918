/*
 * Holds inspector references for the equipment temple screen and its entries; neither class has
 * logic of its own. Other code reads the room table, the arrows, the skill selection pieces and
 * the help button root through the accessor.
 */
using UnityEngine;

public class EquipTempleUIAccessor : UIAccessorBase
{
    public Transform m_mainRoom;
    public Transform m_equipGatherRoot;
    public UITableEX m_roomEx;
    public GameObject m_roomCollider;
    public Transform m_leftArrow;
    public Transform m_rightArrow;

    public Transform m_angrySelect;
    public UITableEX m_angrySelectEx;
    public GameObject m_skillUpArrow;
    public GameObject m_skillDownArrow;
    public UILabel m_skillSelectTiplbl;
    public UIPanel m_skillSelectTip;
    public Transform m_angrySkillHint;
    public UIVisitor m_angrySkillHintVistor;

    public Transform HelpBtnRoot;
}

/// <summary>
/// Adds integer indices and extra references to each listed entry, so a handler can tell which
/// entry it received.
/// </summary>
public class EquipTempleVisitor : UIVisitor
{
    public int SetIndex;
    public int EquipHoleIndex;
    public Transform[] trans;
    public UIModleView uiModelView;
    public GameObject goVFX;
    public int SkillIndex;
    public Transform m_vipFrame;
}
