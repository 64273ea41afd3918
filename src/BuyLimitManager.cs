/*
 * Tracks a limited-time purchase offer. It asks the server for the offer and turns each reply into
 * a list of reward items, a discount percentage and a price. These go to the offer window and the
 * main-screen button through GUIGlobalEvent. A reply that arrives while the main screen is hidden
 * is stored in afterOpenMainAction and replayed when the main screen opens. The activity id,
 * recharge id and price kept from the last reply feed the crystal and real-money purchase
 * requests, and OnEnter marks the window to open when the next reply arrives.
 */
using System.Collections.Generic;

public class BuyLimitManager : ICommonManager
{
	static private BuyLimitManager m_instance = null;

	private int m_activityID = 0;
	private int m_rechargeID = 0;
	private int m_price = 0;
	private bool m_openUI = false;
	private bool m_showBtnInMainUI;

	/// <summary>
	/// 打开mainui之后，需要打开的界面.
	/// 主要是由于活动开启时间回在活动开启之后才返回给客户端。
	/// 使得在跑过是剧情进入主界面时，打开主界面打开剧情之后才能收到服务器的返回，才打开除剧情之外的界面
	/// </summary>
	private System.Action afterOpenMainAction = null;

	/// <summary>
	/// The handlers are subscribed once, when Instance() first builds the singleton, and stay
	/// attached for its whole life.
	/// </summary>
	private BuyLimitManager()
	{
		GlobalEvent.Instance().OnGetPurcharseLimiItem += OnGetPurcharseLimiItem;
		GlobalEvent.Instance().OnBuyLimitUseBlueCrystalRst += BuyLimitUseBlueCrystalRst;
		GUIGlobalEventHandler.Instance().OnBuyLimitUseBlueCrystalReq += OnBuyLimitUseBlueCrystalReq;
		GUIGlobalEventHandler.Instance().OnBuyLimitUseRMBReq += OnBuyLimitUseRMBReq;
		GUIGlobalEventHandler.Instance().OnOnOpenMainUIBC += MainUIOpen;
	}

	public bool IsFirstDayLogIn { get; set; }

	static public BuyLimitManager Instance()
	{
		if (m_instance == null)
		{
			m_instance = new BuyLimitManager();
		}
		return m_instance;
	}

	private void MainUIOpen()
	{
		// This replays the last known button state each time the main screen opens, because the
		// offer reply can arrive earlier. An offer that came while the main screen was away is
		// applied now.
		GUIGlobalEvent.Instance().ShowBuyLimitBtnInMainUI(m_showBtnInMainUI);
		CheckAndDelayOpenButLimitUI();
	}

	private void OnGetPurcharseLimiItem(string tagName, OperateActionTaskPurcharse msg, bool isFirstDayLogIn)
	{
		Logger.LogWarning(string.Format("==OnGetPurcharseLimiItem== tagName:{0} activityID:{1} rechargeID:{2}", tagName, msg.activityID, msg.rechargeID));
		IsFirstDayLogIn = isFirstDayLogIn;

		// When the reply carries no tag, the activity config's tag is used instead, since the tag
		// is parsed below as the percentage.
		if (string.IsNullOrEmpty(tagName))
		{
			ActivityConfig cfg = OpenActivityConfigManager.Instance().GetActiviConfigByActiviID(msg.activityID);
			if (cfg != null)
			{
				tagName = cfg.tagName;
			}
		}

		// Any reply whose rechargeID is 0 takes this branch, whatever its activityID.
		if ((msg.activityID == 0 && msg.rechargeID == 0) || msg.rechargeID == 0)
		{
			m_showBtnInMainUI = false;
			IsFirstDayLogIn = false;

			//服务器中移除这个活动的数据，界面中的数据也移除了,可以在界面中判断
			if (ComponentSingleton<BuyLimitUI>.Ins.IsShow)
			{
				ComponentSingleton<BuyLimitUI>.Ins.Hide();
			}
		}
		else
		{
			m_showBtnInMainUI = true;
			m_activityID = msg.activityID;
			m_rechargeID = msg.rechargeID;

			List<UIItem> itemList = new List<UIItem>();
			RechargeListItem ri = GamePayManager.Instance().getRechargeInfo((uint)msg.rechargeID);
			if (ri == null)
			{
				Logger.LogError("Redeem_Voucher表中找不到数据 cardId:" + msg.rechargeID);
				// Returning here also skips the button update at the end, so the button keeps its
				// previous state.
				return;
			}
			//消耗水晶数量
			int customCrystal = (int)ri.getCrystal;
			if (customCrystal > 0)
			{
				UIItem uiItem = new UIItem();
				ItemConfig ic = ItemConfigManager.Instance().GetItemConfigFromCSV(65534u);
				if (ic != null)
				{
					uiItem.Cfg = ic;
					uiItem.Count = (int)ri.getCrystal;
					itemList.Add(uiItem);
				}
			}
			for (int i = 0; i < msg.itemList.Length; i++)
			{
				UIItem uiItem = new UIItem();
				ItemConfig ic = ItemConfigManager.Instance().GetItemConfigFromCSV(msg.itemList[i].itemID);
				if (ic != null)
				{
					uiItem.Cfg = ic;
					uiItem.Count = (int)msg.itemList[i].itemNum;
					uiItem.Level = msg.itemList[i].itemLevel;
					itemList.Add(uiItem);
				}
			}

			// With no tag the percentage stays 100. A tag such as "80" gives 80, while a
			// non-numeric tag leaves 0 because int.TryParse sets its output to 0 on failure.
			int percent = 100;
			if (!string.IsNullOrEmpty(tagName))
			{
				int.TryParse(tagName, out percent);
			}

			// When the main screen is not showing, the whole refresh is captured in a closure that
			// replaces any earlier one. Only the latest reply runs when MainUIOpen calls
			// CheckAndDelayOpenButLimitUI.
			if (!ComponentSingleton<MainUI>.Ins.IsShowAndActive())
			{
				afterOpenMainAction = () =>
				{
					if (m_openUI)
					{
						m_openUI = false;
						ComponentSingleton<BuyLimitUI>.Ins.Show();
					}
					m_price = (int)ri.needMoney;
					GUIGlobalEvent.Instance().RefreshBuyLimitData(itemList.ToArray(), percent, (int)(ri.needMoney), ri.unitType, msg.needBlueCrystal);
				};
			}
			else
			{
				if (m_openUI)
				{
					m_openUI = false;
					ComponentSingleton<BuyLimitUI>.Ins.Show();
				}
				m_price = (int)ri.needMoney;
				GUIGlobalEvent.Instance().RefreshBuyLimitData(itemList.ToArray(), percent, (int)(ri.needMoney), ri.unitType, msg.needBlueCrystal);
			}
		}
		// Reached from both branches, so the button follows every reply that gets past the
		// recharge lookup.
		GUIGlobalEvent.Instance().ShowBuyLimitBtnInMainUI(m_showBtnInMainUI);
	}

	/// <summary>
	/// 检测，如果已经要打开此界面，然后打开此界面.
	/// <para>详细说明见<see cref="afterOpenMainAction"/> </para>
	/// </summary>
	public void CheckAndDelayOpenButLimitUI()
	{
		// The action runs once and is then dropped, so reopening the main screen does not repeat
		// it.
		if (afterOpenMainAction != null)
		{
			afterOpenMainAction();
			afterOpenMainAction = null;
		}
	}

	/// <summary>
	/// Shows the server's result code as the name of its EMobilePurcharseLimitRst value in an
	/// OK-only box.
	/// </summary>
	private void BuyLimitUseBlueCrystalRst(int rst)
	{
		EMobilePurcharseLimitRst checkRst = (EMobilePurcharseLimitRst)rst;
		ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, checkRst.ToString());
	}

	private void OnBuyLimitUseBlueCrystalReq()
	{
		CGRevPurcharseItem msg = new CGRevPurcharseItem();
		// The activity id from the last reply is narrowed to ushort for the request.
		msg.activityID = (ushort)m_activityID;
		NetworkProxy.SendMsg(msg);
	}

	private void OnBuyLimitUseRMBReq()
	{
		// Uses the recharge id and price stored by the last reply. Both are 0 before any reply and
		// after OnReset.
		GamePayManager.Instance().GetPayPackage(m_rechargeID, m_price);
	}

	#region ICommonManager Members

	public void OnEnter()
	{
		//等级和vip未开放；不在主城；说明还没有进入主界面，还处于任务流程中
		if (!ComponentSingleton<MainUI>.Ins.IsShowAndActive() ||
			GameInfo.Instance().LevelType != ELevelType.City ||
			!Helper.IsBuyLimitOpen)
		{
			return;
		}

		// Set only when the main city screen is up and the feature is open. The next reply shows
		// the window once and clears the flag.
		m_openUI = true;
		SendMsg();
	}

	public void SendMsg()
	{
		if (!Helper.IsBuyLimitOpen)
		{
			return;
		}
		CGGetPurcharseLimitItem msg = new CGGetPurcharseLimitItem();
		NetworkProxy.SendMsg(msg);
	}

	public void OnExit()
	{
		//由于有可能afterOpenMainAction对像始终没有清空(程序加载出错，有可能把这个活动结束状态的消息给丢了，然后没有发送消息打开主界面)，
		//在这里清掉
		afterOpenMainAction = null;
	}

	/// <summary>
	/// Clears the ids and price used by the purchase requests. The button flag and any deferred
	/// action are left as they are.
	/// </summary>
	public void OnReset()
	{
		m_activityID = 0;
		m_rechargeID = 0;
		m_price = 0;
	}

	#endregion
}
