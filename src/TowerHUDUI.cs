/*
 * Runs the HUD for a tower floor: the start panel with buff purchases and a countdown, and the end
 * panel with a win animation and rewards or a failure menu. InitMenuProc gets the accessor, builds
 * one buff row per startBtns entry, and subscribes four GUIGlobalEvent handlers, which
 * DestroyMenuProc removes again. Start info slides the start panel in and counts down; when the
 * countdown ends or the direct-enter button is pressed, the panel fades out. A buy feedback
 * disables every confirm button and swaps the buy panel for the result panel. End info plays the
 * staged win animation with reward items, or shows the failure panel and requests power percents,
 * whose reply attaches the failure menu.
 */
using System;
using System.Collections;
using UnityEngine;

public class TowerHUDUI : UILogicBase<TowerHUDUI>
{

	/// <summary>
	/// Top floor number; when the local floor equals it, the end panel disables or hides the
	/// next-floor button.
	/// </summary>
	private int LAYERCOUNT
	{
		get
		{
			return Helper.TOWER_MAX_LAYER;
		}
	}


	protected override GUIMenuConfig.E_UINameType MyMenuType
	{
		get
		{
			return GUIMenuConfig.E_UINameType.MenuTowerHUD;
		}
	}


	protected override void InitMenuProc()
	{
		base.InitMenuProc();
		// InitUI dereferences m_accessor, so the accessor must be fetched first; if uiCtrlObj is
		// null, whatever m_accessor already holds is used.
		if (this.uiCtrlObj != null)
		{
			this.m_accessor = this.uiCtrlObj.GetComponent<TowerHUDAccessor>();
		}
		this.InitUI();
		GUIGlobalEvent.Instance().OnRefreshTowerEndInfo += this.RefreshEndInfo;
		GUIGlobalEvent.Instance().OnRefreshTowerStartInfo += this.RefreshStartInfo;
		GUIGlobalEvent.Instance().OnBuyTowerBuffFeedBack += this.BuyStartBuff;
		GUIGlobalEvent.Instance().OnAllSystemPowerPercentsRes += this.InitMiddleFailureQuick;
	}


	protected override void DestroyMenuProc()
	{
		// Clearing btns makes a later InitUI allocate a fresh array.
		this.btns = null;
		GUIGlobalEvent.Instance().OnRefreshTowerEndInfo -= this.RefreshEndInfo;
		GUIGlobalEvent.Instance().OnRefreshTowerStartInfo -= this.RefreshStartInfo;
		GUIGlobalEvent.Instance().OnBuyTowerBuffFeedBack -= this.BuyStartBuff;
		GUIGlobalEvent.Instance().OnAllSystemPowerPercentsRes -= this.InitMiddleFailureQuick;
		base.DestroyMenuProc();
	}


	private void InitUI()
	{
		GUIHelper.HideTransform(this.m_accessor.m_endRoot);
		GUIHelper.HideTransform(this.m_accessor.m_startRoot);
		GUIHelper.HideTransform(this.m_accessor.m_failRoot);
		GUIHelper.HideTransform(this.m_accessor.m_tranBuyRes);
		if (this.btns == null)
		{
			// Sized to startBtns, so row index i in the handlers maps to btns[i].
			this.btns = new UIVisitor[this.startBtns.Length];
		}
		GUIHelper.RegistButtonEvent(this.m_accessor.m_directEnter, new UIEventListener.VoidDelegate(this.DirectEnterBtnOnClick), false);
		if (this.startBtns.Length > 0)
		{
			for (int i = 0; i < this.startBtns.Length; i++)
			{
				Transform transform = this.m_accessor.m_startBtnEx.Add(string.Empty, false, false);
				UIVisitor component = transform.GetComponent<UIVisitor>();
				component.Index = i;
				component.labels[0].text = this.startBtns[i];
				// Buff config IDs are 1-based: row 0 reads config 1 and row 2 reads config 3. If a
				// config is missing, the cost label keeps its prefab text.
				TowerBuffConfig config = TowerBuffConfigManager.Instance().GetTowerBuffConfig((uint)(i + 1));
				if (config != null)
				{
					component.labels[1].text = config.Cost.ToString();
				}
				component.sprites[0].spriteName = this.startSprites[i];
				component.sprites[0].MakePixelPerfect();
				// The confirm button (buttons[1]) buys the buff, and a click anywhere on the row
				// toggles its details.
				GUIHelper.RegistButtonEvent(component.buttons[1].gameObject, new UIEventListener.VoidDelegate(this.ConfirmBtnOnClick), false);
				GUIHelper.RegistButtonEvent(transform.gameObject, new UIEventListener.VoidDelegate(this.BtnOnClick), false);
				this.btns[i] = component;
				component.labels[2].text = this.arrStrBuffDesc[i];
				component.labels[3].text = this.arrStrBuffTarget[i];
				// The third row replaces its target text with a string-table entry, centres that
				// label and shrinks the description font to 16.
				if (i == 2)
				{
					component.labels[3].text = GUIHelper.ParseStringTable(1050757, new object[0]);
					component.labels[3].transform.localPosition = Vector3.zero;
					component.labels[2].fontSize = 16;
				}
			}
			this.m_accessor.m_startBtnEx.repositionNow = true;
		}
		// The button root stays hidden until end info arrives.
		GUIHelper.ShowActive(this.m_accessor.m_buttonRoot, false);
	}


	private void HandleBuyBuff(int index)
	{
		// Rows 0, 1 and 2 map to POWER, GUARDS and LUCKY; any other index sends nothing.
		switch (index)
		{
		case 0:
			GUIGlobalEventHandler.Instance().TowerAddBuff(E_UI_TOWER_BTNTYPE.POWER);
			break;
		case 1:
			GUIGlobalEventHandler.Instance().TowerAddBuff(E_UI_TOWER_BTNTYPE.GUARDS);
			break;
		case 2:
			GUIGlobalEventHandler.Instance().TowerAddBuff(E_UI_TOWER_BTNTYPE.LUCKY);
			break;
		}
	}


	/// <summary>
	/// Runs on buy feedback: every row's confirm button is disabled, so no further buff can be
	/// bought from this panel, then the buy-to-result transition starts.
	/// </summary>
	private void BuyStartBuff(E_UI_TOWER_BTNTYPE curBuff, int buffID)
	{
		for (int i = 0; i < this.btns.Length; i++)
		{
			if (this.btns != null && this.btns[i].buttons != null && this.btns[i].buttons[1] != null)
			{
				GUIHelper.SetButtonActive(false, this.btns[i].buttons[1].GetComponent<UIButton>());
			}
		}
		base.StartCoroutine(this.ShowTransBuyAnim(curBuff, buffID));
	}


	private void BuyBuffEnd(E_UI_TOWER_BTNTYPE buffType, int buffID)
	{
		string str = string.Empty;
		BuffConfig buffConfig = BuffConfigManager.Instance().GetBuffConfig(buffID);
		if (buffConfig != null)
		{
			str = buffConfig.m_strDesc;
		}
		// The name comes from the row index saved by the most recent ConfirmBtnOnClick; the
		// description is empty when BuffConfig has no entry for buffID.
		this.m_accessor.m_lblBuffName.text = this.startBtns[this.lastConfirmBtnIndex];
		this.m_accessor.m_lblBuffDesc.text = str;
	}


	private void RefreshStartInfo(float remainTime, string winCondition, Action onTimeOver)
	{
		this.ShowStartRoot();
		base.StartCoroutine(this.startCoolDown(remainTime, onTimeOver));
	}


	/// <summary>
	/// Ticks once per second. For remainTime 3, the label shows 2, then 1, then 0, then the panel
	/// hides and onTimeOver runs. For 2.5 it shows 1.5, 0.5 and -0.5 before stopping. The extra
	/// null yield adds one frame per tick.
	/// </summary>
	private IEnumerator startCoolDown(float remainTime, Action onTimeOver)
	{
		float temp = remainTime;
		this.m_accessor.m_timeLabel.enabled = true;
		while (temp > 0f)
		{
			yield return new WaitForSeconds(1f);
			temp -= 1f;
			this.m_accessor.m_timeLabel.text = temp.ToString() + GUIHelper.ParseStringTable(1050209, new object[0]);
			yield return null;
		}
		this.HideStartRoot(false);
		if (onTimeOver != null)
		{
			onTimeOver();
		}
	}


	private void RefreshEndInfo(bool victor, int coin, int exp, int[] itemids, int[] counts)
	{
		this.m_accessor.m_top.gameObject.SetActive(false);
		GUIHelper.ShowActive(this.m_accessor.m_buttonRoot, true);
		// uiPVEFloor is unsigned and is widened to long for the comparison; on the top floor the
		// next button is disabled whether the floor was won or lost.
		if (this.LAYERCOUNT == (long)((ulong)TowerInfo.Instance().LocalTowerInfo.uiPVEFloor))
		{
			GUIHelper.SetButtonActive(false, this.m_accessor.m_nextBtn.GetComponent<UIButton>());
		}
		if (victor)
		{
			string str = GUIHelper.ParseStringTable(1015004, new object[0]);
			// An empty string-table entry falls back to the label's own prefab text as the format,
			// with the floor as {0}.
			if (!string.IsNullOrEmpty(str))
			{
				this.m_accessor.m_winTipMsg.text = string.Format(str, TowerInfo.Instance().LocalTowerInfo.uiPVEFloor);
			}
			else
			{
				this.m_accessor.m_winTipMsg.text = string.Format(this.m_accessor.m_winTipMsg.text, TowerInfo.Instance().LocalTowerInfo.uiPVEFloor);
			}
			// After winning the top floor, the next button is hidden and the exit button moves to
			// x = -50.
			if ((long)((ulong)TowerInfo.Instance().LocalTowerInfo.uiPVEFloor) == this.LAYERCOUNT)
			{
				GUIHelper.ShowActive(this.m_accessor.m_nextBtn, false);
				this.m_accessor.m_exitBtn.localPosition = new Vector3(-50f, this.m_accessor.m_exitBtn.transform.localPosition.y, 0f);
			}
			int itemCount = 0;
			if (itemids.Length > 0)
			{
				int itemIndex = 0;
				while (itemIndex < itemids.Length)
				{
					// Zero IDs are skipped, and counts is indexed in parallel. For example,
					// itemids {5,0,7} with counts {2,0,1} adds id 5 x2 and id 7 x1.
					if (itemids[itemIndex] != 0)
					{
						itemCount++;
						this.AddItem((uint)itemids[itemIndex], counts[itemIndex]);
					}
					itemIndex++;
				}
			}
			this.StartEndRootAnim();
			GUISFXHelper.PlaySFX(E_SfxType.jiesuan_shengli);
		}
		else
		{
			GUIHelper.ShowTransform(this.m_accessor.m_failRoot);
			GUIHelper.ShowActive(this.m_accessor.m_tranMiddleBg, false);
			// The reply arrives through OnAllSystemPowerPercentsRes and goes to
			// InitMiddleFailureQuick.
			GUIGlobalEventHandler.Instance().AllSystemPowerReq();
			GUISFXHelper.PlaySFX(E_SfxType.jiesuan_shibai);
			this.DisableBigCollider();
		}
	}


	private void ShowStartRoot()
	{
		// The animation coroutines read these cached public fields, so they must be set before the
		// coroutine starts.
		this.m_TransStartRoot = this.m_accessor.m_startRoot;
		this.m_TransStartLayout = this.m_accessor.m_TransStartLayout;
		base.StartCoroutine(this.ShowStartRootAnim());
	}


	/// <summary>
	/// bStartDirect true asks for the floor to start after the fade.
	/// </summary>
	private void HideStartRoot(bool bStartDirect)
	{
		base.StartCoroutine(this.HideStartRootAnim(bStartDirect));
	}


	private IEnumerator HideStartRootAnim(bool bStartDirect)
	{
		yield return null;
		// Fades the layout to alpha 0 over 10 × SPF seconds, then hides the root, and only after
		// that requests the direct start.
		TweenAlpha.Begin(this.m_TransStartLayout.gameObject, 10f * GUIHelper.SPF, 0f);
		yield return new WaitForSeconds(10f * GUIHelper.SPF);
		GUIHelper.HideTransform(this.m_accessor.m_startRoot);
		if (bStartDirect)
		{
			GUIGlobalEventHandler.Instance().TowerStartDirect();
		}
		yield break;
	}


	/// <summary>
	/// Timeline: wait 5 × SPF, place the layout at y 530 with alpha 0, show it, slide it to y 0
	/// while fading to 0.7 over 21 × SPF, fade to 1 over 9 × SPF, then release the blocking
	/// collider. The total is 35 × SPF.
	/// </summary>
	private IEnumerator ShowStartRootAnim()
	{
		float spf = GUIHelper.SPF;
		yield return new WaitForSeconds(5f * spf);
		this.m_TransStartLayout.localPosition = new Vector3(this.m_TransStartLayout.localPosition.x, 530f, 0f);
		TweenAlpha.Begin(this.m_TransStartLayout.gameObject, 0f, 0f);
		GUIHelper.ShowTransform(this.m_TransStartRoot);
		TweenPosition.Begin(this.m_TransStartLayout.gameObject, 21f * spf, new Vector3(this.m_TransStartLayout.localPosition.x, 0f, 0f));
		TweenAlpha.Begin(this.m_TransStartLayout.gameObject, 21f * spf, 0.7f);
		yield return new WaitForSeconds(21f * spf);
		TweenAlpha.Begin(this.m_TransStartLayout.gameObject, 9f * spf, 1f);
		yield return new WaitForSeconds(9f * spf);
		this.DisableBigCollider();
		yield break;
	}


	private IEnumerator ShowTransBuyAnim(E_UI_TOWER_BTNTYPE curBuff, int buffID)
	{
		yield return null;
		// Fades the buy panel out over 10 × SPF before swapping to the result panel and filling
		// its labels.
		BattleHUDUI.AlphaGradual(this.m_accessor.m_tranBuy, 10f * GUIHelper.SPF, 0f);
		yield return new WaitForSeconds(10f * GUIHelper.SPF);
		GUIHelper.HideTransform(this.m_accessor.m_tranBuy);
		GUIHelper.ShowTransform(this.m_accessor.m_tranBuyRes);
		GUIHelper.ShowActive(this.m_accessor.m_tranMiddleBg, false);
		this.BuyBuffEnd(curBuff, buffID);
		yield break;
	}


	private void StartEndRootAnim()
	{
		this.m_TransEndRoot = this.m_accessor.m_endRoot;
		this.m_GoEndRootLayout = this.m_accessor.m_GoEndRootLayout;
		this.m_wingWord = this.m_accessor.m_wingWord;
		this.m_wingWord2 = this.m_accessor.m_wingWord2;
		this.m_layoutTop = this.m_accessor.m_layoutTop;
		this.m_rotaionLight = this.m_accessor.m_rotaionLight;
		// Resets every element to its starting state (top and layout transparent, wingWord
		// transparent and tilted 13.5°, wingWord2 opaque at scale 1) so a replay starts from the
		// same frame.
		GUIHelper.ShowActive(this.m_rotaionLight, false);
		TweenAlpha.Begin(this.m_layoutTop.gameObject, 0f, 0f);
		TweenAlpha.Begin(this.m_GoEndRootLayout, 0f, 0f);
		TweenAlpha.Begin(this.m_wingWord.gameObject, 0f, 0f);
		this.m_wingWord.transform.localEulerAngles = new Vector3(0f, 0f, 13.5f);
		TweenAlpha.Begin(this.m_wingWord2.gameObject, 0f, 1f);
		TweenScale.Begin(this.m_wingWord2.gameObject, 0f, Vector3.one);
		GUIHelper.ShowTransform(this.m_TransEndRoot);
		base.StartCoroutine(this.WinEndRootAnim());
	}


	/// <summary>
	/// Stages: the top shrinks from scale 10 while fading in; wingWord shrinks from 13.25, untilts
	/// and fades in; a star VFX plays; wingWord2 expands to 10 and fades out; the rotating light
	/// appears; then the reward layout drops in from scale 10, bounces to 1.25 and back, and the
	/// collider is released.
	/// </summary>
	private IEnumerator WinEndRootAnim()
	{
		this.m_wingWord.enabled = (this.m_wingWord2.enabled = false);
		yield return null;
		float spf = GUIHelper.SPF;
		TweenAlpha.Begin(this.m_layoutTop.gameObject, 4f * spf, 1f);
		TweenScale.Begin(this.m_layoutTop.gameObject, 4f * spf, Vector3.one).from = new Vector3(10f, 10f, 10f);
		yield return new WaitForSeconds(4f * spf);
		TweenScale.Begin(this.m_layoutTop.gameObject, 4f * spf, Vector3.one);
		yield return new WaitForSeconds(4f * spf);
		TweenAlpha.Begin(this.m_wingWord.gameObject, 0f, 0f);
		this.m_wingWord.enabled = true;
		TweenScale.Begin(this.m_wingWord.gameObject, 7f * spf, Vector3.one).from = new Vector3(13.25f, 13.25f, 13.25f);
		TweenRotation.Begin(this.m_wingWord.gameObject, 7f * spf, Quaternion.Euler(Vector3.zero));
		TweenAlpha.Begin(this.m_wingWord.gameObject, 7f * spf, 1f);
		yield return new WaitForSeconds(7f * spf);
		GUIHelper.PlayVFXByName("ui_star_break", this.m_layoutTop, new Vector3(320f, 320f, 320f), Vector3.zero, 2f);
		this.m_wingWord2.enabled = true;
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(this.m_wingWord2.gameObject, 7f * spf, new Vector3(10f, 10f, 10f));
		TweenAlpha.Begin(this.m_wingWord2.gameObject, 7f * spf, 0f).from = 1f;
		yield return new WaitForSeconds(7f * spf);
		GUIHelper.ShowActive(this.m_rotaionLight, true);
		yield return new WaitForSeconds(22f * spf);
		TweenAlpha.Begin(this.m_GoEndRootLayout, 10f * spf, 1f);
		TweenScale.Begin(this.m_GoEndRootLayout, 10f * spf, Vector3.one).from = new Vector3(10f, 10f, 10f);
		yield return new WaitForSeconds(10f * spf);
		TweenScale.Begin(this.m_GoEndRootLayout, 2f * spf, new Vector3(1.25f, 1.25f, 1.25f));
		yield return new WaitForSeconds(2f * spf);
		TweenScale.Begin(this.m_GoEndRootLayout, 2f * spf, Vector3.one);
		yield return new WaitForSeconds(2f * spf);
		TweenAlpha.Begin(this.m_GoEndRootLayout, 0f, 1f);
		yield return new WaitForSeconds(2f * spf);
		this.DisableBigCollider();
		yield break;
	}


	private void DisableBigCollider()
	{
		// Runs at the end of the start and win animations and immediately on failure, so input
		// underneath is blocked until then.
		this.m_accessor.m_BigCollider.enabled = false;
	}


	private UIVisitor AddItem(uint itemID, int count)
	{
		ItemConfig itemConfigFromCSV = ItemConfigManager.Instance().GetItemConfigFromCSV(itemID);
		// An unknown item ID adds no row and returns null.
		if (itemConfigFromCSV != null)
		{
			Transform transform = this.m_accessor.m_itemEx.Add(string.Empty, true, false);
			UIVisitor component = transform.GetComponent<UIVisitor>();
			UISprite icon = component.sprites[0];
			GUIHelper.FormatEquipView(icon, itemConfigFromCSV, component.sprites[1], true);
			component.labels[0].text = "x" + count.ToString();
			// Pressing the item shows its info on m_ShowPanel, positioned by PressShowItemEvent.
			PressShowItemInfo pressShowItemInfo = PressShowItemInfo.Get(component.mTrans.gameObject, this.m_accessor.m_ShowPanel, itemConfigFromCSV, component.GetComponent<BoxCollider>(), 0);
			pressShowItemInfo.OnPressMeEvent = new Action<PressShowItemInfo>(this.PressShowItemEvent);
			return component;
		}
		return null;
	}


	private void PressShowItemEvent(PressShowItemInfo psii)
	{
		// Places the info panel relative to the pressed item. An item at x 100 puts it at x -236;
		// y is fixed at -50.
		psii.m_showRoot.localPosition = new Vector3(-336f + psii.MTrans.localPosition.x, -50f, 0f);
	}


	private void ExitButtonOnClick()
	{
		GUIGlobalEventHandler.Instance().QuitTower();
	}


	private void NextButtonOnClick()
	{
		// Hides the end panel before requesting the next floor.
		GUIHelper.HideTransform(this.m_accessor.m_endRoot);
		GUIGlobalEventHandler.Instance().NextTowerLayer();
	}


	private void AgainButtonOnClick()
	{
		// Hides the failure panel before requesting a retry.
		GUIHelper.HideTransform(this.m_accessor.m_failRoot);
		GUIGlobalEventHandler.Instance().TowerAgain();
	}


	private void ConfirmBtnOnClick(GameObject go)
	{
		// The confirm button sits two levels below its row, which holds the UIVisitor with the row
		// index.
		UIVisitor component = go.transform.parent.parent.GetComponent<UIVisitor>();
		if (component != null)
		{
			this.lastConfirmBtnIndex = component.Index;
			this.HandleBuyBuff(component.Index);
		}
	}


	private void BtnOnClick(GameObject go)
	{
		UIVisitor component = go.GetComponent<UIVisitor>();
		if (component != null)
		{
			// Labels 2 and 3 and sprite 1 are flipped together from label 2's current state, so
			// they stay in step.
			bool enabled = component.labels[2].enabled;
			component.labels[2].enabled = !enabled;
			component.labels[3].enabled = !enabled;
			component.sprites[1].alpha = 0.78125f;
			component.sprites[1].enabled = !enabled;
		}
	}


	private void DirectEnterBtnOnClick(GameObject go)
	{
		// The countdown stops here, so it does not also call onTimeOver.
		base.StopAllCoroutines();
		this.HideStartRoot(true);
	}


	private void InitMiddleFailureQuick(float[] powerPercents, int totalMaxPower)
	{
		// Only the first power reply attaches the menu; later replies are ignored while
		// m_FailureMiddleRoot is set.
		if (this.m_FailureMiddleRoot == null)
		{
			this.m_FailureMiddleRoot = GUIHelper.AttachFailureQuickMenu(this.m_accessor.transform);
			if (this.m_FailureMiddleRoot != null)
			{
				this.m_FailureMiddleRoot.InitButtons(new Action(this.ExitButtonOnClick), powerPercents);
			}
		}
	}


	public TowerHUDAccessor m_accessor;


	private FailureMiddleRoot m_FailureMiddleRoot;


	/// <summary>
	/// Row views indexed like startBtns; buy feedback walks them to disable the confirm buttons.
	/// </summary>
	private UIVisitor[] btns;


	/// <summary>
	/// Its length sets the row count; startSprites, arrStrBuffDesc and arrStrBuffTarget are indexed
	/// by the same row and need at least as many entries.
	/// </summary>
	private string[] startBtns = new string[]
	{
		GUIHelper.ParseStringTable(1050751, new object[0]),
		GUIHelper.ParseStringTable(1050752, new object[0]),
		GUIHelper.ParseStringTable(1050753, new object[0])
	};


	private string[] startSprites = new string[]
	{
		"SHILIICON",
		"SHOUWEIICON",
		"XINGYUNICON"
	};


	private int[] startCost = new int[]
	{
		10,
		20,
		30
	};


	private string[] arrStrBuffTarget = new string[]
	{
		string.Empty,
		string.Empty,
		string.Empty
	};


	private string[] arrStrBuffDesc = new string[]
	{
		GUIHelper.ParseStringTable(1050754, new object[0]),
		GUIHelper.ParseStringTable(1050755, new object[0]),
		GUIHelper.ParseStringTable(1050756, new object[0])
	};


	/// <summary>
	/// Stays -1 until a confirm button is clicked; BuyBuffEnd uses it to index startBtns.
	/// </summary>
	private int lastConfirmBtnIndex = -1;


	/// <summary>
	/// This field and the ones below are copied from m_accessor in ShowStartRoot and
	/// StartEndRootAnim before their animations read them.
	/// </summary>
	public Transform m_TransStartRoot;


	public Transform m_TransStartLayout;


	public Transform m_TransEndRoot;


	public GameObject m_GoEndRootLayout;


	public UISprite m_wingWord;


	public UISprite m_wingWord2;


	public Transform m_layoutTop;


	public Transform m_rotaionLight;
}
