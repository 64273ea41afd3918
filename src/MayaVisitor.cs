/*
 * Extends UIVisitor with per-slot references; m_partIndex is hidden in the Inspector, so it is not
 * edited there.
 */
using UnityEngine;


using MapObject;
using Protocol;
using Protocol.Define;

public class MayaVisitor : UIVisitor {

	public Transform m_energyHoleTrans;

	[HideInInspector]public int m_partIndex;
	public Transform[] m_hideTrans;
	public Transform[] m_showTrans;
	public BoxCollider m_boxCollider;
	public UISprite[] m_guangZhu;
	public MayaTipSlot m_mayaTip;

	public TweenScale m_tweenScale;
	
}
