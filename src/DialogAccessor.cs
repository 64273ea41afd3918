/*
 * Holds Inspector-assigned references for a dialog panel: NPC anchor and sprite, item table,
 * labels, button, layout transforms and anchor objects, with no behaviour of its own.
 */
using UnityEngine;
public class DialogAccessor : UIAccessorBase
{
	public UIAnchor m_npcAnchor;
	public UISprite m_npc;
	public UITableEX m_itemEX;
	public UILabel m_top_label;
	public UILabel m_dialogLabel;
	public UILabel m_npcNameLabel;
	public Transform m_btnTrans;
	public UILabel m_btnlabel;
	public Transform m_centerTrans;
	public Transform m_bottomAnchorSprite;
	public Transform m_main;
	public UIAnchor m_bottomAnchor;
	public Transform m_ItemShowRoot;
	
	public GameObject m_GoBottomAnchorSp;
	public GameObject m_GoTopAnchorSp;	
	public UIWidget m_GoAwardWgt;
}
