/*
 * One list row for a monster index. Assigning m_MonsterIndex redraws the row at once from config
 * and player data, hiding it when no star-1 config exists. Equip requests are sent from the equip
 * button when the monster is active and not already equipped, or by dragging a copy of the icon
 * close to m_DragEndNode. Press creates or reuses that copy, drag moves it by the pointer delta,
 * and release hides it.
 */
using UnityEngine;

public class transmonsterinfo : MonoBehaviour {
	[HideInInspector]
	public int _MonsterIndex;

	/// <summary>
	/// The setter redraws, so assign it only once config and player data are available.
	/// </summary>
	public int m_MonsterIndex
	{
		get{
			return _MonsterIndex;
		}
		set{
			_MonsterIndex = value;
			updateUIInfo();
		}
	}
	
	public UILabel m_MonsterName1;
	public UILabel m_MonsterName2;
	public UISprite m_MonsterIco;
	public UIToggle[] m_MonsterStars;
	public UISprite m_unActiveSprite;
	public Transform m_dragSpritepartNode;
	public Transform m_DragEndNode;

	public GameObject m_EquipButton;
	public UILabel m_EquipButtonLabel;
	
	bool isPress=false;
	bool isDraging = false;
	
	/// <summary>
	/// Same rule as the menu's equipped stars: the first StarLevel toggles on, the rest off.
	/// </summary>
	void setStar(int StarLevel)
	{
		for (int i=0;i<m_MonsterStars.Length;i++)
		{
			if (i>=StarLevel)
			{
				m_MonsterStars[i].value=false;
			}
			else
			{
				m_MonsterStars [i].value = true;
			}
		}
	}
	
	/// <summary>
	/// Inactive monsters hide the button; the equipped one clears its click handler and shows one
	/// caption, any other active one binds EquipBtnOnClick with another caption.
	/// </summary>
	public void updateEquipButtonState()
	{
		var tgtInfo = VariantManager.Instance().getTransInfobyIndex(this._MonsterIndex);
		if (tgtInfo == null)
		{
			GUIHelper.ShowActive(m_EquipButton.transform, false);
			return;
		}
		else
		{
			GUIHelper.ShowActive(m_EquipButton.transform, true);
		}
		if ( _MonsterIndex == VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex)
		{
			GUIHelper.RegistButtonEvent(m_EquipButton,null,false);
			m_EquipButtonLabel.text = GUIHelper.ParseStringTable(1044008);
			
		}
		else
		{
			GUIHelper.RegistButtonEvent(m_EquipButton,EquipBtnOnClick,false);
			m_EquipButtonLabel.text = GUIHelper.ParseStringTable(1044007);
		}
	}
	
	public void EquipBtnOnClick(GameObject go)
	{
		GUIGlobalEventHandler.Instance().HandleSerTransOpRst(m_MonsterIndex,ETransOpType.ETransEquip,0);
	}
	
	/// <summary>
	/// Reactivates the row first so a row hidden earlier reappears when its config exists; the
	/// icon's press and drag handlers are rebound on every call.
	/// </summary>
	public void updateUIInfo()
	{
		gameObject.SetActive(true);
		var monsterListcfg =  TransConfigManager.Intance().getTransMonsterinfoCfg(_MonsterIndex,1);
		if (monsterListcfg != null)
		{
			var tgtInfo = VariantManager.Instance().getTransInfobyIndex(_MonsterIndex);
			if (tgtInfo == null)
			{
				setStar(0);
				m_unActiveSprite.enabled = true;
			}
			else
			{
				setStar(tgtInfo.tgtMonsterStarNum);
				m_unActiveSprite.enabled = false;
			}
			
			m_MonsterName1.text = string.Format("【{0}】",monsterListcfg.MonsterName2);
			m_MonsterName2.text = string.Format("[ffc766]{0}",monsterListcfg.MonsterName);
			
			m_MonsterIco.spriteName = GUIHelper.GetMonsterHeadIconName((int)monsterListcfg.TransMonsterId);
			UIEventListener mlicl = UIEventListener.Get(m_MonsterIco.gameObject);
			mlicl.onDrag = SpriteOnDrag;
			mlicl.onPress = SpriteonPress;
			mlicl.ButtonCDLimit = true;
			updateEquipButtonState();
		}
		else
		{
			gameObject.SetActive(false);
		}
		
	}

	void SpriteonClick(GameObject go)
	{
		GUIGlobalEventHandler.Instance().HandleSerTransOpRst(_MonsterIndex,ETransOpType.ETransEquip,0);
	}

	/// <summary>
	/// On press the icon is cloned once as its own child with its collider disabled so the copy
	/// does not catch input; later presses reuse it.
	/// </summary>
	void SpriteonPress(GameObject go,bool press)
	{
		isPress = press;
		if (isPress)
		{
			if (m_DragSprite == null)
			{
				m_DragSprite = (NGUITools.AddChild(m_MonsterIco.gameObject,m_MonsterIco.gameObject)).transform;
				m_DragSprite.collider.enabled = false;
			}
			else
			{
				m_DragSprite.GetComponent<UISprite>().enabled = true;
				m_DragSprite.parent = m_MonsterIco.transform;
			}
			// Centering it under the icon, then reparenting to the drag node, keeps the copy over
			// the icon in world space where the drag starts.
			m_DragSprite.localPosition = Vector3.zero;
			m_DragSprite.parent = m_dragSpritepartNode;
		}
		else
		{
			if (m_DragSprite!=null)
			{
				m_DragSprite.GetComponent<UISprite>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Threshold compared against the distance between the copy's local position and
	/// m_DragEndNode's local position.
	/// </summary>
	private float endDis = 30f;
	private Transform m_DragSprite;
	/// <summary>
	/// Moves the copy by delta while pressed; with the copy at (10,0) and the end node at (35,0)
	/// the distance is 25, under 30, so an equip request is sent and isPress cleared, and the next
	/// drag event hides the copy.
	/// </summary>
	private void SpriteOnDrag(GameObject go, Vector2 delta)
	{
		if (m_DragSprite == null)
		{
			return;
		}
		if (isPress)
		{
			isDraging = true;
			m_DragSprite.localPosition = new Vector3(m_DragSprite.localPosition.x + delta.x, m_DragSprite.localPosition.y + delta.y, m_DragSprite.localPosition.z);
			if (Vector3.Distance(m_DragSprite.localPosition, m_DragEndNode.localPosition) < endDis)
			{
				GUIGlobalEventHandler.Instance().HandleSerTransOpRst(m_MonsterIndex,ETransOpType.ETransEquip,0);
				isPress = false;
				isDraging = false;
			}
		}
		else
		{
			isDraging = false;
			m_DragSprite.GetComponent<UISprite>().enabled = false;
		}
	}
	
	private void thisOnClick(GameObject go)
	{
	}
}
