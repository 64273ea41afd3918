/*
 * Tracks achievement progress for the UI as a singleton that subscribes to result events raised by
 * GlobalEvent on construction and then requests the achievement list. List pages update one
 * display slot per achievement chain in m_itemArr. The end of the list triggers a request for
 * progress parameters, and the end of those pushes m_uiItemArr to the UI. Later change and reward
 * results move slots along their nextId chains and recompute the reward flag. Separately, skill
 * combo counters are reset at enterBattle, counted by checkNormalAtkReq and reported at
 * exitBattle, capped at each target's max.
 */
using UnityEngine;
using Network;
using System.Collections.Generic;

/// <summary>
/// One display slot per achievement chain; id and cfg move to later configs in the chain as
/// achievements are rewarded, and current holds the progress value from the server.
/// </summary>
public class AchievementItem
{
		public int id;
		public bool isEstablished;
		public bool isRewarded;
		public AchievementConfig cfg;

		//use at ui
		public int current;
}

public class AchievementManager : ICommonManager
{
		public enum E_ACHIEVEMENT_TYPE
		{
				COMBO = 10,
		}

		/// <summary>
		/// Built in getGroupedList order; every handler finds a chain's slot with
		/// getHeadIdIndex(cfg.headId).
		/// </summary>
		AchievementItem[] m_itemArr;
		/// <summary>
		/// Holds the same AchievementItem objects as m_itemArr, minus skill-combo entries for other
		/// jobs, so a change to an item shows in both arrays.
		/// </summary>
		AchievementItem[] m_uiItemArr;

		bool m_isInited;
		bool m_isNormalCompleted;
		bool m_hasReward;
		AchievementConfigManager m_cfgIns;

		static AchievementManager m_instance;

		/// <summary>
		/// Guards against subscribing HandleOnAchievementPrizes twice across repeated OnEnter
		/// calls; OnExit unsubscribes and resets it.
		/// </summary>
		int EventCounter = 0;
		NormalAtkData[] m_targetComboList;

		private int m_prevCndIdx;

		private AchievementManager ()
		{
				GlobalEvent ge = GlobalEvent.Instance ();
				ge.OnAchievementListPageBeginRst += new GlobalEvent.AchievementListPageBeginRstHandler (HandleOnAchievementListPageBeginRst);
				ge.OnAchievementListPageDataRst += new GlobalEvent.AchievementListPageDataRstHandler (HandleOnAchievementListPageDataRst);
				ge.OnAchievementListPageEndRst += new GlobalEvent.AchievementListPageEndRstHandler (HandleOnAchievementListPageEndRst);
				ge.OnAchievementChangeRst += new GlobalEvent.AchievementChangeRstHandler (HandleOnAchievementChangeRst);
				ge.OnAchievementGetRewardRst += new GlobalEvent.AchievementGetRewardRstHandler (HandleOnAchievementGetRewardRst);

				ge.OnAchievementParamListPageBeginRst += new GlobalEvent.AchievementParamListPageBeginRstHandler (HandleOnAchievementParamListPageBeginRst);
				ge.OnAchievementParamListPageDataRst += new GlobalEvent.AchievementParamListPageDataRstHandler (HandleOnAchievementParamListPageDataRst);
				ge.OnAchievementParamListPageEndRst += new GlobalEvent.AchievementParamListPageEndRstHandler (HandleOnAchievementParamListPageEndRst);
				ge.OnAchievementParamChangeRst += new GlobalEvent.AchievementParamChangeRstHandler (HandleOnAchievementParamChangeRst);

				// genInitList must run first because it sets m_cfgIns, which
				// genNormalAtkAchievementData reads.
				genInitList ();
				genNormalAtkAchievementData ();
				sendPageListReq ();
		}

		public static AchievementManager Instance ()
		{
				if (m_instance == null) {
						m_instance = new AchievementManager ();
				}
				return m_instance;
		}

		public bool hasReward {
				get {
						return m_hasReward;
				}
		}

		public void OnEnter ()
		{
				sendPageListReq ();

				//隐藏主界面，这就弹出成就界面，UI界面由MainUI负责
				ComponentSingleton<MainUI>.Ins.Hide (true);

				if (EventCounter <= 0) {
						GUIGlobalEventHandler.Instance ().OnAchievementPrizes += HandleOnAchievementPrizes;
						EventCounter++;
				}

				ComponentSingleton<AChievementUI>.Ins.Show ();
		}

		public void OnExit ()
		{
				GUIGlobalEventHandler.Instance ().OnAchievementPrizes -= HandleOnAchievementPrizes;
				EventCounter = 0;

				ComponentSingleton<AChievementUI>.Ins.Hide (true);
				GUIHelper.OpenAndRefreshMainUI (false);
		}

		public void OnReset ()
		{
				GlobalEvent ge = GlobalEvent.Instance ();
				ge.OnAchievementListPageBeginRst -= new GlobalEvent.AchievementListPageBeginRstHandler (HandleOnAchievementListPageBeginRst);
				ge.OnAchievementListPageDataRst -= new GlobalEvent.AchievementListPageDataRstHandler (HandleOnAchievementListPageDataRst);
				ge.OnAchievementListPageEndRst -= new GlobalEvent.AchievementListPageEndRstHandler (HandleOnAchievementListPageEndRst);
				ge.OnAchievementChangeRst -= new GlobalEvent.AchievementChangeRstHandler (HandleOnAchievementChangeRst);
				ge.OnAchievementGetRewardRst -= new GlobalEvent.AchievementGetRewardRstHandler (HandleOnAchievementGetRewardRst);

				ge.OnAchievementParamListPageBeginRst -= new GlobalEvent.AchievementParamListPageBeginRstHandler (HandleOnAchievementParamListPageBeginRst);
				ge.OnAchievementParamListPageDataRst -= new GlobalEvent.AchievementParamListPageDataRstHandler (HandleOnAchievementParamListPageDataRst);
				ge.OnAchievementParamListPageEndRst -= new GlobalEvent.AchievementParamListPageEndRstHandler (HandleOnAchievementParamListPageEndRst);
				ge.OnAchievementParamChangeRst -= new GlobalEvent.AchievementParamChangeRstHandler (HandleOnAchievementParamChangeRst);

				//clear
				AchievementConfigManager.Instance().clearAchievementStatus();

				// Clearing the instance makes the next Instance() call construct a fresh manager,
				// resubscribing and refetching everything.
				m_instance = null;
		}

		//gen init first time
		public void genInitList ()
		{

				m_cfgIns = AchievementConfigManager.Instance ();

				AchievementConfig[] list = m_cfgIns.getGroupedList ();
				
				if (list == null) {
						Logger.LogError ("AchievementConfigManager groupedList is Null");
						return;
				}
		
				int num = list.Length;
				AchievementConfig cfg = null;
				AchievementItem itm = null;

				int localJob = MyPlayerInfo.Instance ().JobID;

				List<AchievementItem> itmlist = new List<AchievementItem> ();
				List<AchievementItem> ruilist = new List<AchievementItem> ();
				for (int i = 0; i < num; i++) {
						cfg = list [i];
						itm = new AchievementItem ();
						itm.id = cfg.id;
						itm.cfg = cfg;

						itmlist.Add (itm);

						//just for ui of combo
						if (cfg.type == (int)ACHIEVE_TYPE.PERFORM_SKILL && cfg.param1 != localJob) {
								continue;
							}
						// Every config gets an item, but PERFORM_SKILL configs whose param1 is not
						// the local JobID are left out of the UI list.
						ruilist.Add (itm);
				}

				m_itemArr = itmlist.ToArray ();
				m_uiItemArr = ruilist.ToArray ();
		}

		public void genNormalAtkAchievementData ()
		{
				AchievementConfig[] list = m_cfgIns.getGroupedList ();
				if (list == null) {
						m_targetComboList = new NormalAtkData[0];
						return;
				}
				AchievementConfig cfg = null;
				AchievementConfig cfg2 = null;
				int TYPE_SKILLCOMBO = (int)ACHIEVE_TYPE.PERFORM_SKILL;

				int num = list.Length;

				List<NormalAtkData> arrAtkList = new List<NormalAtkData> ();

				int localJob = MyPlayerInfo.Instance ().JobID;
				NormalAtkData nrmAtkData = null;
				// Only PERFORM_SKILL configs for the local job become combo targets; each takes
				// its skill id (param2), max (param3) and condition from the last config reached
				// along its nextId chain.
				for (int i = num - 1; i >= 0; i--) {
						cfg = list [i];
						if (cfg.type == TYPE_SKILLCOMBO && localJob == cfg.param1) {
								if (cfg.nextId != 0) {
										cfg2 = m_cfgIns.getConfig (cfg.nextId);

										// Follows at most 20 further nextId links, so cfg2 ends at
										// the chain's last config or at the 21st config after cfg.
										for (int count = 0; count < 20; count++) {
												if (cfg2.nextId != 0) {
														cfg2 = m_cfgIns.getConfig (cfg2.nextId);
												} else {
														break;
												}
										}
								} else {
										cfg2 = cfg;
								}

								nrmAtkData = new NormalAtkData ();
								nrmAtkData.id = cfg2.param2;
								nrmAtkData.max = cfg2.param3;
								nrmAtkData.condition = cfg2.condition;
								nrmAtkData.cur = 0;
								arrAtkList.Add (nrmAtkData);
						}
				}
				m_targetComboList = arrAtkList.ToArray ();

		}

		public bool checkAchievementIsAchieved (int aid)
		{
				AchievementConfig cfg = AchievementConfigManager.Instance ().getConfig (aid);
				if (cfg != null)
						return cfg.isEstablished;
				return false;
		}

		void HandleOnAchievementPrizes (int Achievementid)
		{
				//check bag space;
				if (m_cfgIns == null) {
						return;
				}

				AchievementConfig cfg = m_cfgIns.getConfig (Achievementid);

				if (cfg != null) {
						// When the bag has no empty slot, the request goes out only if cfg.reward
						// lies in the checked range; otherwise an op message is shown and nothing
						// is sent. A missing config skips this check.
						if (BagManager.Instance ().getEmptySlot () < 0) {
								if (cfg.reward < 65526 || cfg.reward > 65535) {
										Helper.showOpMsg (1001003);
										return;
								}
						}
				}

				CGMobileAchievementGetRewardReq req = new CGMobileAchievementGetRewardReq ();

				req.id = Achievementid;

				NetworkProxy.SendMsg (req, true, false);
		}

		void sendPageListReq ()
		{
				CGMobileAchievementListReq req = new CGMobileAchievementListReq ();
				NetworkProxy.SendMsg (req, true, false);
		}

		void sendParamListReq ()
		{
				CGMobileAchievementParamListReq req = new CGMobileAchievementParamListReq ();
				NetworkProxy.SendMsg (req, true, false);
		}

		public void enterBattle ()
		{

				NormalAtkData atkdata = null;
				// Clears each target's per-battle hit count so exitBattle reports only this
				// battle.
				for (int i = 0; i < m_targetComboList.Length; i++) {
						atkdata = m_targetComboList [i];
						atkdata.battleCount = 0;
				}
		}

		public void exitBattle ()
		{
				NormalAtkData atkdata = null;

				int diff = 0;
				for (int i = 0; i < m_targetComboList.Length; i++) {
						atkdata = m_targetComboList [i];
						// Reports min(battleCount, max - cur) and adds it to cur, so progress
						// never passes max; e.g. max 50, cur 45 and 8 hits send 5 and leave cur at
						// 50.
						if (atkdata.battleCount > 0 && atkdata.cur < atkdata.max) {
								diff = atkdata.max - atkdata.cur;
								if (diff > atkdata.battleCount) {
										NetworkProxy.SendNormalAtkCompleteReq (atkdata.id, atkdata.battleCount);
										atkdata.cur += atkdata.battleCount;
								} else {
										NetworkProxy.SendNormalAtkCompleteReq (atkdata.id, diff);
										atkdata.cur += diff;
								}
						}
				}
		}

		//skillId to id
		public void checkNormalAtkReq (int skillId)
		{
				if (m_isNormalCompleted)
						return;

                Logger.Log("checkNormalAtkReq sid:" + skillId);
				int len = m_targetComboList.Length;
				NormalAtkData atkdata = null;
				for (int i = 0; i < len; i++) {
						atkdata = m_targetComboList [i];
						// Only the first target with this skill id is counted.
						if (skillId == atkdata.id) {
								atkdata.battleCount++;
                                Logger.Log("checkNormalAtkReq incred");
								break;
						}
				}
		}

		public void checkShowPopup ()
		{

		}

		//star List
		void HandleOnAchievementListPageBeginRst ()
		{
		}

		void HandleOnAchievementListPageDataRst (AchievementListPage page)
		{
				AchievementStruct[] arr = page.achievementListPage;
				int num = arr.Length;

				AchievementStruct ach = null;
				AchievementConfig cfg = null;
				AchievementItem itm = null;
				// Iterates page.itemNum entries, not the array length. Each entry writes its
				// server flags onto the shared config and sets m_hasReward when established but
				// unrewarded; nothing here clears it.
				for (int i = 0; i < page.itemNum; i++) {
						ach = arr [i];
						cfg = m_cfgIns.getConfig (ach.id);
						if (cfg == null) {
								continue;
						}

						//sub index for headid
						int idx = m_cfgIns.getHeadIdIndex (cfg.headId);;
						// Configs sharing a headId map to the same slot.
						itm = m_itemArr [idx];

						cfg.isRewarded = ach.isRewarded == 1 ? true : false;
						cfg.isEstablished = ach.isEstablished == 1 ? true : false;

						if (cfg.isEstablished && !cfg.isRewarded) {
								if (!m_hasReward)
										m_hasReward = true;
						}

						//有比当前成就更新的未成就
						if (cfg.prevId != 0) {
								// For a config later in its chain, a slot already showing an
								// established but unrewarded achievement is kept so the claimable
								// one stays visible; otherwise the slot takes this config.
								if (itm.isEstablished && !itm.isRewarded) {
										//说明当前的那个未成就更重要，继续
										continue;
								} else {
										itm.id = ach.id;
										itm.cfg = cfg;
								}
						}
						//对 itemArr 数组里的对象都进行setter
						itm.id = cfg.id;
						itm.isRewarded = ach.isRewarded == 1 ? true : false;
						itm.isEstablished = ach.isEstablished == 1 ? true : false;
						itm.cfg = cfg;

						m_itemArr [idx] = itm;

						//对 m_uiItemArr 数组里的对象都进行setter，因为PERFORM_SKILL 类型的值会给null
						if (idx >= m_uiItemArr.Length) {
								// Slots at or beyond the UI array length are matched in
								// m_uiItemArr by config id and replaced there.
								for (int j = 0; j < m_uiItemArr.Length; j++) {
										if (m_uiItemArr [j].cfg.id == itm.cfg.id) {
												m_uiItemArr [j] = itm;
												break;
										}
								}
						}
				}

		}

		/// <summary>
		/// Builds a standalone item from a server struct, converting the 1/0 flags to booleans; a
		/// null struct yields null.
		/// </summary>
		AchievementItem genAchievementItem (AchievementStruct ach)
		{
				if (ach == null)
						return null;
				AchievementConfig cfg = m_cfgIns.getConfig (ach.id);
				return new AchievementItem () {
						cfg = cfg,
						id = ach.id,
						isEstablished = ach.isEstablished == 1 ? true : false,
						isRewarded = ach.isRewarded == 1 ? true : false
				};
		}

		void HandleOnAchievementListPageEndRst ()
		{
				int num = m_itemArr.Length;
				AchievementItem item = null;
				AchievementConfig cfg = null;
				for (int i = 0; i < num; i++) {
						item = m_itemArr [i];

						//所有已成就的成就，寻找nextId未成就的成就
						//这是为了处理进游戏时已达成的成就并没有显示自己，而是显示下一个成就。因为HandleOnAchievementChangeRst会处理这个问题，
						//但是这个处理在HandleOnAchievementListPageDataRst后执行，所以就显示不对了
						//之后播放成就弹出动画报错，是因为HandleOnAchievementChangeRst时 此id不在显示列表中
						if (item.isRewarded && item.cfg.nextId != 0) {

								// A rewarded slot advances along nextId, at most 20 links, to the
								// first unrewarded config or the chain's last, copying that
								// config's flags into the item.
								cfg = item.cfg;
								for (int count = 0; count < 20; count++) {
										cfg = m_cfgIns.getConfig (cfg.nextId);
										if (!cfg.isRewarded || cfg.nextId == 0) {
												item.cfg = cfg;
												item.id = cfg.id;
												item.isRewarded = cfg.isRewarded;
												item.isEstablished = cfg.isEstablished;
												break;

										}
								}
						}

				}

				// Parameters are requested only after the list is complete, so their handler sees
				// the final slot configs.
				sendParamListReq ();

				GlobalEvent.Instance ().NotifyHasAchievementReward (m_hasReward);
		}

		void HandleOnAchievementParamListPageBeginRst ()
		{

		}

		void HandleOnAchievementParamListPageDataRst (AchievementParamListPage page)
		{
				AchievementParamStruct[] arr = page.achievementParamListPage;
				int num = arr.Length;
				int itmLen = m_itemArr.Length;
				AchievementItem item = null;
				AchievementParamStruct pStuct = null;
				int comboType = (int)AchievementManager.E_ACHIEVEMENT_TYPE.COMBO;

				int tlen = m_targetComboList.Length;
				NormalAtkData tAtkData = null;
				for (int i = 0; i < num; i++) {
						pStuct = arr [i];
						// Every slot whose condition matches receives the param. For COMBO-type
						// configs, each combo target with that condition also takes it as cur,
						// which caps later exitBattle reports.
						for (int j = m_prevCndIdx; j < itmLen; j++) {
								item = m_itemArr [j];
								if (item.cfg.condition == pStuct.condition) {
										item.current = pStuct.param;
										if (item.cfg.type == comboType) {
												for (int x = 0; x < tlen; x++) {
														tAtkData = m_targetComboList [x];
														if (tAtkData.condition == item.cfg.condition) {
																tAtkData.cur = pStuct.param;
														}
												}
										}
								}
						}
				}
		}

		/// <summary>
		/// Pushes the whole UI list once all parameter pages are in, after both list and parameter
		/// data were applied.
		/// </summary>
		void HandleOnAchievementParamListPageEndRst ()
		{
				//更新ui
				GUIGlobalEvent.Instance ().RefreshAchievementList (m_uiItemArr);
		}

		void HandleOnAchievementParamChangeRst (int condition, int param)
		{
				if (m_itemArr == null || m_uiItemArr == null) {
						Logger.LogError ("HandleOnAchievementParamChangeRst m_itemArr or m_uiItemArr is Null");
						return;
				}

				AchievementItem itm = null;
				int len = m_itemArr.Length;
				for (int i = 0; i < len; i++) {
						itm = m_itemArr [i];
						if (itm != null && itm.cfg.condition == condition) {
								itm.current = param;
								//update ui with notice 
								if (i >= m_uiItemArr.Length) {
										// Positions past the UI array are shifted by the length
										// difference; with 30 items and 25 UI items, slot 28
										// refreshes UI row 23.
										GUIGlobalEvent.Instance ().RefreshAchievementitem (itm, i - m_itemArr.Length + m_uiItemArr.Length);
								} else {
										GUIGlobalEvent.Instance ().RefreshAchievementitem (itm, i);
								}
						}
				}
		}

		void HandleOnAchievementChangeRst (int id, int isEstablished, int isRewarded)
		{
				//get m_itemArr Item
				AchievementConfig cfg = m_cfgIns.getConfig (id);
				if (cfg == null) {
						Logger.LogError ("achievement id:" + id + " not found ");
						return;
				}

				int idx = m_cfgIns.getHeadIdIndex (cfg.headId);

				// tmpItm is the same object as the slot item, not a copy.
				AchievementItem itm = m_itemArr [idx];
				AchievementItem tmpItm = itm;

				// Captures the state before this message; the popup below fires whenever the
				// config was not established before it and the achievement UI is not shown and
				// active.
				bool isFirstEstablished = cfg.isEstablished;

				// The slot flags change only if the slot currently shows this id, while the config
				// flags always take the new values.
				if (itm.id == id) {
						tmpItm.isEstablished = isEstablished == 1 ? true : false;
						tmpItm.isRewarded = isRewarded == 1 ? true : false;
				}

				cfg.isEstablished = isEstablished == 1 ? true : false;
				cfg.isRewarded = isRewarded == 1 ? true : false;

				//notice UI refresh
				if (ComponentSingleton<AChievementUI>.Ins.IsShow) {

						//new param for ui is big
						if (idx >= m_uiItemArr.Length) {
								// Same index shift as in HandleOnAchievementParamChangeRst.
								GUIGlobalEvent.Instance ().RefreshAchievementitem (tmpItm, idx - m_itemArr.Length + m_uiItemArr.Length);
						} else {
								GUIGlobalEvent.Instance ().RefreshAchievementitem (tmpItm, idx);
						}
				}

				if (!isFirstEstablished && !ComponentSingleton<AChievementUI>.Ins.IsShowAndActive ()) {
						ComponentSingleton<ACPopupUI>.Ins.NoticeACPopup (cfg);
				}

				// Only sets the flag; clearing it is left to checkHasReward after a reward result.
				if (cfg.isEstablished && !cfg.isRewarded) {
			
						m_hasReward = true;
						GlobalEvent.Instance ().NotifyHasAchievementReward (m_hasReward);
				}
		}

		void HandleOnAchievementGetRewardRst (int reward, int rewardNum, int id, int result)
		{
				EAchievementReturnCode rst = (EAchievementReturnCode)result;
				// Only the success code is handled; other result codes change nothing.
				switch (rst) {
				case EAchievementReturnCode.Achievement_SUCCESS:
						AchievementConfig cfg = m_cfgIns.getConfig (id);

						int idx = m_cfgIns.getHeadIdIndex (cfg.headId);

						AchievementItem aitem = m_itemArr [idx];
						cfg.isRewarded = true;

						// The slot moves to the next config in the chain if there is one;
						// otherwise it stays on the last config, now marked rewarded.
						if (cfg.nextId != 0) {
								aitem.id = cfg.nextId;
								cfg = m_cfgIns.getConfig (aitem.id);
								aitem.cfg = cfg;
								aitem.isRewarded = cfg.isRewarded;
								aitem.isEstablished = cfg.isEstablished;
						} else {
								aitem.isRewarded = true;
						}
						//new param for ui is big
						if (idx >= m_uiItemArr.Length) {
								GUIGlobalEvent.Instance ().RefreshAchievementitem (aitem, idx - m_itemArr.Length + m_uiItemArr.Length);
						} else {
								GUIGlobalEvent.Instance ().RefreshAchievementitem (aitem, idx);
						}

						checkHasReward ();

						break;
				}       
		}

		void checkHasReward ()
		{
				int num = m_itemArr.Length;
				AchievementItem itm = null;
				// Recomputed from scratch as true if any slot is established but unrewarded, and
				// the result is broadcast either way.
				m_hasReward = false;
				for (int i = 0; i < num; i++) {
						itm = m_itemArr [i];
						if (itm.isEstablished && !itm.isRewarded) {
								m_hasReward = true;
								break;
						}
				}
				GlobalEvent.Instance ().NotifyHasAchievementReward (m_hasReward);
		}
}

/// <summary>
/// Per-skill combo target: cur is the progress last known from the server or reported by
/// exitBattle, battleCount is the hits counted in the current battle, and max is the cap on cur.
/// </summary>
class NormalAtkData
{
		public int id;
		public int max;
		public int condition;
		public int cur;
		public int battleCount;
}
