/*
 * Holds inspector-assigned widget references that TransSystemUI reads: the equipped summary, skill
 * slots, combo sprites, the list table, help button and selection highlight.
 */
using UnityEngine;

public class TransAccessor : UIAccessorBase {
	public Transform HelpButtontf;
	
	public UILabel m_EquipMonsterName1;
	public UILabel m_EquipMonsterName2;
	public UISprite m_EquipMonsterIco;
	public UIToggle[] m_EquipMonsterStars;
	public UIVisitor[] m_GuardSkills;
	public UISprite m_nComboName1;
	public UISprite m_nComboIco1;
	public UISprite m_nComboName2;
	public UISprite m_nComboIco2;

	public UITableEX m_monsterListTable;
	public Transform HirghtLightTip;
}
