/*
 * Drives the ranked ladder screen: own rank, power, honor, currencies, pray buff, challenge
 * counters, a scrolling column of thirteen player slots, a ranking list and a battle record list.
 * Data arrives through GUIGlobalEvent callbacks that InitMenuProc subscribes and DestroyMenuProc
 * removes, and user actions go out as GUIGlobalEventHandler requests. Slots 1 to 10 hold top-ten
 * ranked players for worship and slots 11 to 13 hold the three challenge targets. RemotePlayerList
 * tracks each slot's uid so equipment is requested only for new players; replies build per-slot 3D
 * models shown through model cameras that updateScroll hides or shows while scrolling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using apprentice.mail;
using Games.Item;
using Games.GlobeDefine;

public class QualifyingUI : UILogicBase<QualifyingUI> {

	#region 成员变量
	/// <summary>
	/// Number of challenge targets a refresh must supply; they fill the last three slots, so with
	/// ShowPlayerNums at 13 they land in slots 11, 12 and 13.
	/// </summary>
	private const int ChallengePlayerNums = 3;   //挑战三次
	/// <summary>
	/// Full pray buff cooldown in seconds; RefreshPrayBuff divides the remaining time by it to
	/// drive the cover's fill amount.
	/// </summary>
	private const float BUFFCD = 300f;         //求签冷却时间
	private const int ChallengeLimit = 3;  //挑战次数上限


    /// <summary>
    /// 展示的玩家数量
    /// </summary>
    public int ShowPlayerNums = 13;


	/***************界面及跳转***************/
	private Transform m_lastRoot;      //当前打开界面根节点
	/// <summary>
	/// Offset added to a slot number to form its model camera controller id, so slot 5 uses
	/// controller 1000005.
	/// </summary>
	private const int modeindex = 1000000;
    /// <summary>
    /// Holds every widget reference this screen touches; it is read from uiCtrlObj in InitMenuProc
    /// and most methods assume it is set.
    /// </summary>
    public QualifyingAccessor m_accessor;
	
	
	/***************主界面展示***************/
	//记录visitors
	private List<UIVisitor> m_RecordVisitors = new List<UIVisitor>();
	/// <summary>
	/// The win and loss arrow and label positions hold the same values; SetRecordVisitor applies
	/// one pair or the other according to the record outcome.
	/// </summary>
	private Vector3 WIN_ARROW_POS = new Vector3(-225, -20, 0);   /// 胜利的箭头位置
	private Vector3 WIN_LABEL_POS = new Vector3(-200, -20, 0);   /// 胜利的天梯排名位置
	private Vector3 LOSS_ARROW_POS = new Vector3(-225, -20, 0);  /// 失败的箭头位置
	private Vector3 LOSS_LABEL_POS = new Vector3(-200, -20, 0);  /// 失败的天梯排名位置
	
	//排行展示相关


	private List<UIVisitor> m_rankVisitors = new List<UIVisitor>();
	/// <summary>
	/// Scroll panel y recorded at the last visibility pass; ScrollUpdate compares the current y
	/// against it to decide whether to recompute.
	/// </summary>
	private float oddPosY = 0;
	/// <summary>
	/// Filled by RefreshRankPlayers with every entry of rank 10 or better, then consumed by
	/// InitWorshipList to fill slots 1 to 10.
	/// </summary>
	private List<QualifyRankPlayer> tenPlayers = new List<QualifyRankPlayer>();     //记录10名之内的玩家

	//挑战玩家展示相关
	private QualifyChallengePlayer[] qcplayers;	
	/// <summary>
	/// Indexed by slot number minus one; holds the RoleDisplay whose model is shown in that slot.
	/// </summary>
	private	RoleDisplay[] roleDisplayS = new RoleDisplay[20];          //展示玩家模型
	/// <summary>
	/// Maps slot number to the uid whose model was last built there, letting showPlayer3dMode skip
	/// a rebuild for the same player.
	/// </summary>
	private Dictionary<int, ulong> m_3dModeRoleidlist = new Dictionary<int, ulong>();
	private Vector3 modelPos = new Vector3(0, -1.7f, 10.0f);
	private Vector3 modeRot = new Vector3(0, 160, 0);
	private Vector3 modeScale = new Vector3(1f, 1f, 1f);
	/// <summary>
	/// Keyed by slot number 1 to 13, filled once by InitWorshipListUI and reused for every later
	/// refresh.
	/// </summary>
	private Dictionary<int, QualifyVisitor> m_Worshipandchallenglist = new Dictionary<int, QualifyVisitor>();        //对手visitor列表

	/// <summary>
	/// Indexed by slot number minus one; each entry records which uid occupies the slot and, after
	/// an equipment reply, that player's equipment info.
	/// </summary>
	private RemotePlayerInfo[] RemotePlayerList;
	private int lastPlayerIndex = -1;
	private Vector3 ArrowOffset = new Vector3(0f, 2.6f, 0f);
	private float waitTime = 0.2f;
	
	private bool secondmenuWShow = false;

	/// <summary>
	/// Challenge list cooldown timer started by RefreshChallengeInfos; ReadyTimeEvent disables it
	/// when the wait ends or is cleared.
	/// </summary>
	private TimeCoolDown tc;
	
    /// <summary>
    /// 当前显示的二级菜单根节点
    /// </summary>
    private Transform CurRoot
    {
        // Assigning a different root hides the old one and shows the new one; assigning the same
        // root again does nothing, and null just hides the current one.
        get { return m_lastRoot; }
        set
        {
            if (m_lastRoot != value)
            {
                if (m_lastRoot != null)
                {
                    GUIHelper.HideTransform(m_lastRoot);
                }

                m_lastRoot = value;

                if (m_lastRoot != null)
                {
                    GUIHelper.ShowTransform(m_lastRoot);
                }
            }
        }
    }

    /// <summary>
    /// 当前展示的玩家
    /// </summary>
    private int CurPlayerIndex
    {
        get { return lastPlayerIndex; }
        set
        {
            // Moving the selection first clears the old row's highlight and hides the rank arrow,
            // then highlights the new row and requests that rank's equipment; -1 means no
            // selection, so setting it only clears.
            if (lastPlayerIndex != value)
            {
                if (lastPlayerIndex != -1)
                {
                    UIVisitor lastp = m_rankVisitors.Find(x => x.Index == lastPlayerIndex);
                    if (lastp != null)
                    {
                        //锁定光标
                        lastp.sprites[2].enabled = false;

                    }
                    GUIHelper.HideTransform(m_accessor.m_rankArrow);
                }

                lastPlayerIndex = value;

                if (lastPlayerIndex != -1)
                {
                    UIVisitor curp = m_rankVisitors.Find(x => x.Index == lastPlayerIndex);
                    if (curp != null)
                    {
                        //锁定光标
                        curp.sprites[2].enabled = true;

                    }

                    // Each selection change requests equipment, whose reply refreshes the
                    // equipment panel through RefreshPlayerEquipment.
                    HandleRankPlayerClick(lastPlayerIndex);
                }
            }
        }
    }



	//重新挑战次数操作
	private int btnMark = 0;

    #endregion

    #region 基本方法

    protected override GUIMenuConfig.E_UINameType MyMenuType { get { return GUIMenuConfig.E_UINameType.MenuQualifying; } }

    protected override bool GameCameraMark { get { return true; } }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();

		if (uiCtrlObj != null)
		{
			// m_accessor is used unguarded right after, so the menu object must carry a
			// QualifyingAccessor.
			m_accessor = uiCtrlObj.GetComponent<QualifyingAccessor>();
		}
		
		// The award claim button starts hidden until RefreshAward reports that the award is ready.
		GUIHelper.ShowActive(m_accessor.m_box_btnRoot, false);
		
		
        #region GUIGlobalEvent监听
        GUIGlobalEvent.Instance().OnRefreshQualifyMyRank += RefreshQualifyingMyRank;
        GUIGlobalEvent.Instance().OnRefreshQualifyMyInfos += RefreshMyInfos;
        GUIGlobalEvent.Instance().OnRefreshQualifyPrayBuff += RefreshPrayBuff;
        GUIGlobalEvent.Instance().OnRefreshQualifyChallengePlayers += RefreshChallengePlayers;
        GUIGlobalEvent.Instance().OnRefreshQualifyRemainCountAndAgainTime += RefreshChallengeInfos;
        GUIGlobalEvent.Instance().OnRefreshQualifyRecords += RefreshRecords;
        GUIGlobalEvent.Instance().OnRefreshQualifyRankPlayers += RefreshRankPlayers;
        GUIGlobalEvent.Instance().OnRefreshQualifyPlayerEquipment += RefreshPlayerEquipment;
        GUIGlobalEvent.Instance().OnRefreshQualifyHonor += RefreshMyHonor;
        GUIGlobalEvent.Instance().OnRefreshQualifyAwardLeftTime += RefreshAward;
        GUIGlobalEvent.Instance().OnActiveQualifyRevertButton += ActiveRevertBtn;
        GUIGlobalEvent.Instance().OnActiveQualifyAddButton += ActiveAddBtn;
        GUIGlobalEvent.Instance().OnRefreshCoin += RefreshCoin;
        GUIGlobalEvent.Instance().OnRefreshRedCrystal += RefreshredCrystal;
        GUIGlobalEvent.Instance().OnRefreshBlueCrystal += RefreshblueCrystal;
        GUIGlobalEvent.Instance().OnRefreshQualifyDetail += RefreshDetailExplain;
        GUIGlobalEvent.Instance().OnSetNextRewardTitle += HandleOnSetNextRewardTitle;
        GUIGlobalEvent.Instance().OnRankTip += SetRankTip;
        GUIGlobalEvent.Instance().OnRefreshChallengeSaleCount += RefreshBuyCount;
        GUIGlobalEvent.Instance().OnRefreshWorshipButtonsState += RefreshWorshipButtonsState;
        GUIGlobalEvent.Instance().OnRoleVipInfoRstDelegate += QualifyingUI_OnRoleVipInfoRstDelegate;
		GUIGlobalEvent.Instance().OnCreateRoleModle += ShowPlayerModel;
        #endregion
		
		if (m_accessor.scollPanel.GetComponent<UIPanel>() != null)
		{
			// Each clip move of the scroll panel goes through ScrollUpdate, which only reacts once
			// the panel has moved far enough.
			m_accessor.scollPanel.GetComponent<UIPanel>().onClipMove += (UIPanel a) =>
			{
				ScrollUpdate();
			};
		}
		
		
		// Slots must exist before the help button setup and before any event fills them;
		// InitWorshipListUI also triggers the first rank request.
		InitWorshipListUI();
		InitChallengeButtonEvents();
		
	}

    protected override void DestroyMenuProc()
    {
		// Drops per-open state so a reopened screen rebuilds slots, models and selection from
		// scratch.
		RemotePlayerList = null;
        m_lastRoot = null;
        tc = null;
        m_RecordVisitors.Clear();
        m_rankVisitors.Clear();

        lastPlayerIndex = -1;

        m_3dModeRoleidlist.Clear();

        GUIGlobalEvent.Instance().OnRefreshQualifyMyRank -= RefreshQualifyingMyRank;
        GUIGlobalEvent.Instance().OnRefreshQualifyMyInfos -= RefreshMyInfos;
        GUIGlobalEvent.Instance().OnRefreshQualifyPrayBuff -= RefreshPrayBuff;
        GUIGlobalEvent.Instance().OnRefreshQualifyChallengePlayers -= RefreshChallengePlayers;
        GUIGlobalEvent.Instance().OnRefreshQualifyRemainCountAndAgainTime -= RefreshChallengeInfos;
        GUIGlobalEvent.Instance().OnRefreshQualifyRecords -= RefreshRecords;
        GUIGlobalEvent.Instance().OnRefreshQualifyRankPlayers -= RefreshRankPlayers;
        GUIGlobalEvent.Instance().OnRefreshQualifyPlayerEquipment -= RefreshPlayerEquipment;
        GUIGlobalEvent.Instance().OnRefreshQualifyHonor -= RefreshMyHonor;
        GUIGlobalEvent.Instance().OnRefreshQualifyAwardLeftTime -= RefreshAward;
        GUIGlobalEvent.Instance().OnActiveQualifyRevertButton -= ActiveRevertBtn;
        GUIGlobalEvent.Instance().OnActiveQualifyAddButton -= ActiveAddBtn;
        GUIGlobalEvent.Instance().OnRefreshCoin -= RefreshCoin;
        GUIGlobalEvent.Instance().OnRefreshRedCrystal -= RefreshredCrystal;
        GUIGlobalEvent.Instance().OnRefreshBlueCrystal -= RefreshblueCrystal;
        GUIGlobalEvent.Instance().OnRefreshQualifyDetail -= RefreshDetailExplain;
        GUIGlobalEvent.Instance().OnSetNextRewardTitle -= HandleOnSetNextRewardTitle;
        GUIGlobalEvent.Instance().OnRankTip -= SetRankTip;
        GUIGlobalEvent.Instance().OnRefreshChallengeSaleCount -= RefreshBuyCount;
        GUIGlobalEvent.Instance().OnRoleVipInfoRstDelegate -= QualifyingUI_OnRoleVipInfoRstDelegate;
        GUIGlobalEvent.Instance().OnRefreshWorshipButtonsState-= RefreshWorshipButtonsState;
		GUIGlobalEvent.Instance().OnCreateRoleModle -= ShowPlayerModel;
		if (m_accessor.scollPanel.GetComponent<UIPanel>() != null)
		{
			m_accessor.scollPanel.GetComponent<UIPanel>().onClipMove -= (UIPanel a) =>
			{
				ScrollUpdate();
			};
		}
		
		// Stops a pending visibility pass so it cannot touch slots after the menu is torn down;
		// all model cameras are then destroyed.
		StopCoroutine("updateScroll");

		UIModleCameraController.DestroyAllUIModleCamera();
        
		base.DestroyMenuProc();
    }
	#endregion
    
    #region 事件监听
    /// <summary>
    /// 刷新排位界面的玩家排名(角色信息)
    /// </summary>
    /// <param name="rank"></param>
    void RefreshQualifyingMyRank(int rank)
    {
        Logger.Log("RefreshQualifyingMyRank : " + rank);
        // Negative ranks are shown as 0.
        if (rank < 0) rank = 0;
        m_accessor.m_myRank.text = rank.ToString();
    }

    /// <summary>
    /// 刷新界面信息
    /// </summary>
    /// <param name="job"></param>
    /// <param name="force"></param>
    /// <param name="name"></param>
    void RefreshMyInfos(E_JOB_TYPE job, int force, string name,uint worshiptimes)
    {
        m_accessor.m_myIcon.spriteName = GetIconName(job);
        m_accessor.m_myForce.text = force.ToString();
        m_accessor.m_myName.text = name;

        if (VipManager.Instance().VipLevel > 0)
        {
            // The VIP badge is attached beside the name only for VIP level 1 and above.
            VipImage.CreateVipImage(m_accessor.m_myName, VipManager.Instance().VipLevel, UIWidget.Pivot.Right,m_accessor.m_myName.depth, VipImage.Type.v);
        }
		
		m_accessor.m_WorshipText.text = string.Format(GUIHelper.ParseStringTable(1045003),worshiptimes);
    }

	IEnumerator updateScroll()
	{
		// Waits 0.1 seconds so scrolling can settle before positions are sampled; ScrollUpdate
		// restarts this coroutine on each large move, so only the last one in a burst runs the
		// pass.
		yield return new WaitForSeconds(0.1f);
		oddPosY = m_accessor.scollPanel.localPosition.y;

		for (int i = 0; i < m_Worshipandchallenglist.Count; ++i)
		{
			if (m_Worshipandchallenglist.ContainsKey(i + 1))
			{
				var tf = m_Worshipandchallenglist[i + 1].transform;
				// Position of the slot relative to the scroll view, combining the panel offset
				// with the slot's local position.
				Vector3 Trans = GUIHelper.GetOffset(tf) + tf.localPosition;
				UIModleCameraController umcc = UIModleCameraController.GetUIModleCameraCtr(modeindex + i + 1);
				if (umcc != null)
				{
					// A slot whose y is above 310 or below -540 is treated as off screen: its role
					// view and model camera are turned off; for example a slot at y -720 is
					// hidden, one at -300 is shown. Slots without a camera controller are left
					// alone.
					if ((Trans.y > 310f || Trans.y < -540f))
					{
						m_Worshipandchallenglist[i + 1].roleTransform.gameObject.SetActive(false);
						umcc.m_camera.enabled = false;
					}
					else
					{
						m_Worshipandchallenglist[i + 1].roleTransform.gameObject.SetActive(true);
						umcc.m_camera.enabled = true;
					}
				}
			}
		}
	}

	public void ScrollUpdate()
	{
		// Only moves of more than 30 units since the last pass restart the visibility check; for
		// example, with oddPosY 0 a panel at y 45 restarts it while y 20 does not.
		if (Mathf.Abs(m_accessor.scollPanel.localPosition.y - oddPosY) > 30.0f)
		{
			StopCoroutine("updateScroll");
			StartCoroutine("updateScroll");
		}
	}

    /// <summary>
    /// 返回头像Icon的sprite名
    /// </summary>
    /// <param name="job"></param>
    /// <returns></returns>
    private string GetIconName(E_JOB_TYPE job)
    {
        return GUIHelper.GetSquareIconName(job);
    }

    /// <summary>
    /// 刷新排位挑战菜单中，我的荣誉值
    /// </summary>
    /// <param name="honor"></param>
    void RefreshMyHonor(int honor)
    {
        m_accessor.m_honorLabel.text = honor.ToString();
    }

    /// <summary>
    /// 刷新排位界面的时间 (求签+领奖)
    /// </summary>
    /// <param name="leftTime"></param>
    void RefreshAward(uint leftTime)
    {
        // Any non-zero time means the award is still counting down, so the countdown root is shown
        // instead of the claim button.
        bool receiving = leftTime == 0 ? false : true;

        GUIHelper.ShowActive(m_accessor.m_box_btnRoot, !receiving);
        GUIHelper.ShowActive(m_accessor.m_box_cdRoot, receiving);
    }

    /// <summary>
    /// 刷新排位求签信息
    /// </summary>
    void RefreshPrayBuff(QualifyPrayStatus type, uint cost, uint leftTime)
    {
        m_accessor.m_pray_costlabel.text = cost.ToString();

        // 启用求签Buff
        if (type != null && type.id > 0)
        {
            GUIHelper.ShowActive(m_accessor.m_pray_BuffRoot, true);
            m_accessor.m_myPrayBuff.text = type.GetBuffName();
            m_accessor.m_myPrayBuffInfo.text = type.GetBuffIntro();
            m_accessor.m_myPrayBuffInfoExPlain.text = string.Empty;
            m_accessor.m_myPrayBuffInfo.color = GetQualityColor(type.cfg.level);
            m_accessor.m_myPrayBuffBg.enabled = true;
            m_accessor.m_pray_Icon.spriteName = type.cfg.icon;
            m_accessor.m_pray_CDCover.spriteName = type.cfg.icon;
            if (leftTime > 0)
            {
				// A remaining time above 298 of the 300 second cooldown means the buff was just
				// granted, so the pray sound plays only then, not on later refreshes.
				if(leftTime > 298)
				{
					GUISFXHelper.PlaySFX (E_SfxType.paiweisaiqifu);
				}
				
                TimeCoolDown t = TimeCoolDown.Begin(m_accessor.m_pray_CDCover.gameObject, leftTime);
                t.OnUpdate = delegate
                {
                    var span = t.CountTimeSpan;
                    var totalsec = span.TotalSeconds;
                    // Fill is one minus the remaining fraction, clamped to 0 to 1; for example 150
                    // seconds left gives r 0.5 and fill 0.5, and 600 seconds clamps r to 1 and
                    // fill to 0.
                    var r = totalsec / BUFFCD;
                    if (r > 1.0)
                    {
                        r = 1.0;
                    }
                    if (r < 0.0)
                    {
                        r = 0;
                    }
                    m_accessor.m_pray_CDCover.fillAmount = 1 - (float)r;

					t.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
					m_accessor.buffCountLabel.text = t.GetCoolTime();
                };
            }
            else
            {
                m_accessor.m_pray_CDCover.fillAmount = 0;
                m_accessor.buffCountLabel.text = string.Empty;
            }
        }
        else
        {
            m_accessor.m_myPrayBuff.text = string.Empty;
            m_accessor.m_myPrayBuffInfo.text = string.Empty;
            m_accessor.m_myPrayBuffInfoExPlain.text = GUIHelper.ParseStringTable(1050658);
            m_accessor.m_myPrayBuffInfo.color = Color.white;
            m_accessor.m_myPrayBuffBg.enabled = false;
            m_accessor.m_pray_Icon.spriteName = "wenhao";
            m_accessor.m_pray_CDCover.fillAmount = 0;
            m_accessor.buffCountLabel.text = string.Empty;

            GUIHelper.PlayVFXByName("ui_cd_01", m_accessor.m_prayVfxRoot, new Vector3(100, 100, 100), Vector3.zero, 0.5f);
        }
    }

    /// <summary>
    /// Maps buff quality level to a text color: 1 green, 2 cyan, 3 and 4 the same purple, any other
    /// level white.
    /// </summary>
    Color GetQualityColor(int i)
    {
        Color result = Color.white;
        switch (i)
        {
            case 1:
                result = Color.green;
                break;
            case 2:
                result = new Color(0.0f / 255.0f, 233.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
                break;
            case 3:
                result = new Color(156f / 255.0f, 0f / 255.0f, 255f / 255.0f, 255f / 255.0f);
                break;
            case 4:
                result = new Color(156f / 255.0f, 0f / 255.0f, 255f / 255.0f, 255f / 255.0f);
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// Maps quality level to a frame sprite; levels 3 and 4 share the same sprite and other levels
    /// give an empty name.
    /// </summary>
    string GetPrayQualityIconName(int i)
    {
        string result = string.Empty;
        switch (i)
        {
            case 1:
                result = "jinengpinzhi1";
                break;
            case 2:
                result = "jinengpinzhi2";
                break;
            case 3:
                result = "jinengpinzhi3";
                break;
            case 4:
                result = "jinengpinzhi3";
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// 刷新可挑战的玩家ID列表
    /// </summary>
    /// <param name="players"></param>
    void RefreshChallengePlayers(QualifyChallengePlayer[] players)
    {
        // Fewer than three targets leaves the previous challenge slots unchanged, since
        // ChanllageAnim indexes entries 0 to 2.
        if (players.Length >= ChallengePlayerNums)
        {
            qcplayers = players;
            PlayChanllageAnim();
        }
    }

	private void QualifyingUI_OnRoleVipInfoRstDelegate(List<RoleVipLvData> obj)
	{
		if (null == obj || 0 == obj.Count)
		{
			return;
		}

		// Walks slots 1 to Count and applies the matching VIP level to each slot that already has
		// a non-zero roleId; players absent from the reply keep their current badge.
		for (int j = 0; j < m_Worshipandchallenglist.Count; j++)
		{
			QualifyVisitor qv = m_Worshipandchallenglist[j + 1];
			if (null != qv && 0 != qv.roleId)
			{
				RoleVipLvData rvd = obj.Find(delegate(RoleVipLvData item)
									{
						                        return item.roleUID == qv.roleId;
					                      });

				if (null != rvd)
				{
					qv.SetVipLevel(rvd.vipLv);
				}
			}
		}
	}

	/// <summary>
	/// Updates only the power label of an existing slot; unknown slot numbers are ignored.
	/// </summary>
	void SetChallengePlayForce(int index, uint forcenum)
	{
		if (m_Worshipandchallenglist.ContainsKey(index))
		{
            QualifyVisitor tthis = m_Worshipandchallenglist[index];

            // 设置玩家战斗力
            tthis.labels[1].text = forcenum.ToString();
		}
	}

    /// <summary>
    /// <param name="player"></param>
    /// <param name="visitorIndex">[1-13]</param>
    /// </summary>
    void SetChallengePlay(QualifyChallengePlayer player, int visitorIndex)
    {
        // Fills one slot from player data, wires its button to challenge or worship, and requests
        // equipment when the slot gets a new uid. Slots above 10 are challenge slots.
        int index = visitorIndex;

        if (m_Worshipandchallenglist.ContainsKey(index))
        {
            QualifyVisitor tthis = m_Worshipandchallenglist[index];
			tthis.roleId = player.uid;
			tthis.vipParentTs.gameObject.SetActive(false);
			// The VIP badge is hidden until the VIP reply reaches
			// QualifyingUI_OnRoleVipInfoRstDelegate, which matches by roleId.
			VipManager.Instance().RequestPlayerVipInfo(new ulong[]{player.uid});

            //设置ID
            tthis.buttons[0].gameObject.name = player.uid + "$" + player.targetType + "$" + index;

            //设置基本属性
            tthis.sprites[0].spriteName = GetIconName(player.job);
            tthis.labels[0].text = player.name;
			
            //设置玩家战斗力
            tthis.labels[1].text = player.force.ToString();

            //设置排名
            tthis.sprites[1].enabled = false;
            tthis.sprites[2].enabled = false;
            tthis.sprites[3].enabled = false;
			
			// Target type 2 shows rank 1, 2 and 3 as medal sprites instead of the number label;
			// other ranks of that type show neither.
			if(player.targetType != 2)
			{
                tthis.labels[2].enabled = true;
                tthis.labels[5].enabled = true;
                tthis.labels[2].text = player.rank.ToString();
			}
			else
			{
                tthis.labels[2].enabled = false;
                tthis.labels[5].enabled = false;
                if(player.rank == 1)
				{
					tthis.sprites[2].enabled = true;
				}
				else if(player.rank == 2)
				{
					tthis.sprites[1].enabled = true;
				}
				else if(player.rank == 3)
				{
					tthis.sprites[3].enabled = true;
				}
			}

            //设置等级
            tthis.labels[3].text = player.level.ToString();

            //设置战斗或膜拜
            if (visitorIndex > 10)
            {
                tthis.labels[4].text = GUIHelper.ParseStringTable(1045002);
                GUIHelper.RegistButtonEvent(
                    tthis.buttons[0].gameObject,
                    ChallengeClickEvent);
            }
            else
            {
                tthis.labels[4].text = GUIHelper.ParseStringTable(1045000);
                GUIHelper.RegistButtonEvent(
                   tthis.buttons[0].gameObject,
                   WorshipClickEvent);
				// In worship slots, a non-zero target type (robots from InitWorshipList) swaps the
				// label text and disables the worship button.
				if(player.targetType != 0)
				{
					tthis.labels[4].text = GUIHelper.ParseStringTable(1045001);
					GUIHelper.SetButtonActive(false, tthis.buttons[0]);
				}
                
            }
            //请求玩家装备信息和战斗力信息
			if(RemotePlayerList[index-1]==null){
				RemotePlayerList[index-1]=new RemotePlayerInfo();
				RemotePlayerList[index-1].roleUID = player.uid;
				
				
				if(index <= (ShowPlayerNums - 3)){
					GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(true, index, 0, 0);
				}
				else{
					if(player.targetType != 0)
					{
						GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(false, 0, player.uid, player.targetRobotDataId);
					}
					else
					{
						GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(false, 0, player.uid, 0);
					}

				}
				
				
			}
			else{
				// When the slot now holds a different player, the old model is removed and the uid
				// replaced before requesting again; the same uid sends no new request.
				if(RemotePlayerList[index-1].roleUID != player.uid){
					Debug.Log("========原id为：" + RemotePlayerList[index-1].roleUID+"========替换位置:"+index + "/id为：" + player.uid);
					if(roleDisplayS[index-1] != null && roleDisplayS[index-1].Actor != null)
					{
						roleDisplayS[index-1].DeleteRoleModel();	
						roleDisplayS[index-1].Clear();
					}
					RemotePlayerList[index-1].roleUID = player.uid;
					
					
					if(index <= (ShowPlayerNums - 3)){
						GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(true, index, 0, 0);
					}
					else{
						if(player.targetType != 0)
						{
							GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(false, 0, player.uid, player.targetRobotDataId);
						}
						else
						{
							GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(false, 0, player.uid, 0);
						}
						
					}

					
				}
			}

        }
    }

    private void InitChallengeButtonEvents()
    {
        HelpButton helpbt = GUIHelper.RegisterHelpButton(m_accessor.m_helpButtonRoot,
            HelpUI.HelpMenuType.Qualifying, 30, -20);
        if (helpbt != null)
        {
            // Moves the help button's collider forward on z, presumably so it sits in front of
            // overlapping widgets for clicks.
            helpbt.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -7f);
        }
    }

    private void ChallengeClickEvent(GameObject go)
    {
        string goName = go.name;
        // 从Button Name中解析出角色ID
        string[] idstrs = goName.Split(new char[] { '$' });
        ulong player_id;
        int target_type;
        // Only a name with exactly three parts and a numeric uid and type starts a challenge;
        // anything else is ignored.
        if (idstrs.Length == 3 &&
            ulong.TryParse(idstrs[0], out player_id) &&
            int.TryParse(idstrs[1], out target_type))
        {
            GUIGlobalEventHandler.Instance().QualifyChallengePlayer(player_id, target_type);
        }
    }

    private void WorshipClickEvent(GameObject go)
    {
        string goName = go.name;
        // 从Button Name中解析出角色ID
        string[] idstrs = goName.Split(new char[] { '$' });
        ulong player_id;
        int index_id;
        // Worship reads the uid and the slot number, which is the third part of the button name.
        if (idstrs.Length == 3 &&
            ulong.TryParse(idstrs[0], out player_id) &&
            int.TryParse(idstrs[2], out index_id))
        {
            GUIGlobalEventHandler.Instance().MobileQualifyingWorship(index_id,player_id);
        }
    }

    #region 挑战次数
    /// <summary>
    /// 刷新可挑战次数
    /// </summary>
    /// <param name="curRemain">当日剩余可挑战次数</param>
    /// <param name="allCount">当日挑战次数总数</param>
    /// <param name="againTime">玩家刷新挑战玩家列表的cd时间</param>
    /// <param name="revertCost">玩家刷新挑战玩家列表的花费</param>
    /// <param name="buyCountCost">增加当日挑战次数的花费</param>
    void RefreshChallengeInfos(int curRemain, int allCount, uint againTime, int revertCost, int buyCountCost)
    {
        // No remaining attempts with no cooldown switches the button to buying attempts; a
        // cooldown shows the timer and the pay-to-reset mode until OnFinish calls ReadyTimeEvent.
        bool pass = curRemain > 0 ? true : false;
        bool backTimePass = againTime == 0 ? true : false;

        m_accessor.m_remainCount.text = curRemain + "/" + allCount;
        if (backTimePass)
        {
            // ReadyTimeEvent sets mode 0 first; ReverCount may then override it to mode 2 when no
            // attempts remain.
            ReadyTimeEvent();

            if (!pass)
            {
                // 挑战次数不足
                ReverCount(buyCountCost);
            }
        }
        else
        {
            GUIHelper.ShowTransform(m_accessor.m_againTimeTransform);
            m_accessor.m_againTimeTransformText.text = string.Empty;
            GUIHelper.ShowActive(m_accessor.m_blueCrystalTransform, true);

            tc = TimeCoolDown.Begin(m_accessor.m_againTime, againTime);
			tc.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
			tc.OnFinish = ReadyTimeEvent;
            m_accessor.m_resetCost.text = revertCost.ToString();
            m_accessor.m_btnLabel.text = GUIHelper.ParseStringTable(1050659);
            m_accessor.m_btnLabel.transform.localPosition = new Vector3(-32.29f, 0f, 0f);

            btnMark = 1;
            m_accessor.costSprite.spriteName = "honglanbaoshi_68";
        }
    }

    /// <summary>
    /// 显示提升挑战次数
    /// </summary>
    private void ReverCount(int buyCountCost)
    {
        GUIHelper.ShowActive(m_accessor.m_blueCrystalTransform, true);
        m_accessor.m_resetCost.text = buyCountCost.ToString();
        m_accessor.m_btnLabel.text = GUIHelper.ParseStringTable(1050660);
        m_accessor.m_btnLabel.transform.localPosition = new Vector3(-32.29f, 0f, 0f);
        m_accessor.costSprite.spriteName = "lanseshuijing_68";
        btnMark = 2;
    }

    /// <summary>
    /// 开放重新挑战按钮
    /// </summary>
    private void ReadyTimeEvent()
    {
        // Ends the cooldown state: hides the timer, stops tc and sets the button back to plain
        // refresh.
        GUIHelper.HideTransform(m_accessor.m_againTimeTransform);
        m_accessor.m_againTimeTransformText.text = GUIHelper.ParseStringTable(1050661);
        GUIHelper.ShowActive(m_accessor.m_blueCrystalTransform, false);
        if (tc != null)
        {
            tc.enabled = false;
        }

        // 设置按钮
        m_accessor.m_btnLabel.text = GUIHelper.ParseStringTable(1050662);
        m_accessor.m_btnLabel.transform.localPosition = Vector3.zero;
        m_accessor.costSprite.spriteName = "honglanbaoshi_68";
        btnMark = 0;

        // 防止还是隐藏状态下，客户端、服务器对计时的一致性请求刷新数据
        if (IsShow)
        {
            GUIGlobalEventHandler.Instance().QualifyRefreshChallengePlayers();
        }

        // Asks the handler to report the buy cost; an OnActiveQualifyAddButton event then reaches
        // ActiveAddBtn, which switches to buy mode.
        GUIGlobalEventHandler.Instance().QualifyActiveAddButton();
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    private void HandleBtnClick()
    {
        if (btnMark == 0)
        {
            GUIGlobalEventHandler.Instance().QualifyRefreshChallengePlayers();
        }
        else if (btnMark == 1)
        {
            GUIGlobalEventHandler.Instance().QualifyRevertAgainTime();
        }
        else if (btnMark == 2)
        {
            GUIGlobalEventHandler.Instance().QualifyRevertTodayCount();
        }
    }

    /// <summary>
    /// 激活刷新按钮
    /// </summary>
    /// <param name="active"></param>
    private void ActiveRevertBtn(bool active)
    {
        GUIHelper.SetButtonActive(active, m_accessor.m_RevertBtn.GetComponentsInChildren<UISprite>(), m_accessor.m_RevertBtn.GetComponentsInChildren<UILabel>(), 
            m_accessor.m_RevertBtn.GetComponent<Collider>());
    }

    /// <summary>
    /// 开放增加挑战次数按钮
    /// </summary>
    /// <param name="cost">次数cost</param>
    private void ActiveAddBtn(int cost)
    {
        ReverCount(cost);
    }
    #endregion

    #region 更新记录
    void RefreshRecords(QualifyRecord[] records)
    {
        // Reconciles the record rows with the new records over the longer of the two lengths:
        // existing rows are reused, missing rows added, extra rows removed. For example, 5 rows
        // and 3 records update rows 0 to 2 and remove rows 3 and 4.
        int maxCount = m_RecordVisitors.Count > records.Length ? m_RecordVisitors.Count : records.Length;

        List<UIVisitor> removeList = new List<UIVisitor>();
        for (int i = 0; i < maxCount; ++i)
        {
            if (i < records.Length)
            {
                UIVisitor visitor = null;
                QualifyRecord record = records[i];
                // A null record removes its row's transform from the grid without adding a new
                // row.
                if (record == null)
                {
                    if (i < m_RecordVisitors.Count)
                    {
                        m_accessor.m_recordEX.Remove(m_RecordVisitors[i].mTrans);
                    }
                    continue;
                }
                else
                {
                    if (i < m_RecordVisitors.Count)
                    {
                        visitor = m_RecordVisitors[i];
                    }
                    else
                    {
                        Transform tran = m_accessor.m_recordEX.Add(string.Empty);
                        visitor = tran.GetComponent<UIVisitor>();
                        m_RecordVisitors.Add(visitor);
                    }

                    SetRecordVisitor(visitor, record);
                }
            }
            else
            {
                m_accessor.m_recordEX.Remove(m_RecordVisitors[i].mTrans);
                removeList.Add(m_RecordVisitors[i]);
            }
        }

        if (removeList.Count > 0)
        {
            // Removal from m_RecordVisitors is deferred until after the loop so indexes used
            // inside it stay valid.
            foreach (UIVisitor visitor in removeList)
            {
                m_RecordVisitors.Remove(visitor);
            }
            removeList.Clear();
        }
    }

    void SetRecordVisitor(UIVisitor visitor, QualifyRecord record)
    {
        ulong myid = MyPlayerInfo.Instance().RoleID;

        // 设置名字
        visitor.labels[0].text = record.playerName;
        // Reuses an existing VIP badge under the name label if there is one, otherwise creates it.
        VipImage vip = visitor.labels[0].transform.GetComponentInChildren<VipImage>();
        if (vip != null)
        {
            vip.ChangeVipLevel(record.vipLv, visitor.labels[0]);
        }
        else
        {
            vip = VipImage.CreateVipImage(visitor.labels[0], record.vipLv, UIWidget.Pivot.Right, visitor.labels[0].depth, VipImage.Type.v);
        }

        // 设置时间
        visitor.labels[2].text = (GUIHelper.ConvertClientTime_GMT(record.time)).ToString("yyyy.MM.dd HH:mm");
        visitor.labels[1].text = record.rankRise.ToString();

        // 设置战斗

        bool isWin = (record.winType == 0 || record.winType == QualifyRecord.Type.DEFENSEWIN) ? true : false; ;
        visitor.labels[3].text = isWin ? GUIHelper.ParseStringTable(1050513) : GUIHelper.ParseStringTable(1050663);
        visitor.labels[3].color = isWin ? Color.green : Color.red;
        visitor.labels[4].text = !record.activeChallenge ? GUIHelper.ParseStringTable(1050664) : GUIHelper.ParseStringTable(1050665);

        // 设置排名
        visitor.labels[1].color = isWin ? Color.green : Color.red;
        visitor.sprites[0].spriteName = isWin ? "lvsejiantou" : "hongsejiantou";

        // 设置旗帜
        if (record.winType == 0 || record.winType == QualifyRecord.Type.DEFENSEWIN) // 玩家胜利
        {
            ShowFlagAcitve(visitor, true);
            visitor.sprites[0].transform.localPosition = WIN_ARROW_POS;
            visitor.labels[1].transform.localPosition = WIN_LABEL_POS;
            visitor.sprites[1].spriteName = "shenglidi";
            visitor.sprites[1].MakePixelPerfect();
            visitor.sprites[2].spriteName = GetJobIconName(record.job);
        }
        else if (record.winType == QualifyRecord.Type.LOSS || record.winType == QualifyRecord.Type.DEFENSELOSS)  // 玩家失败
        {
            ShowFlagAcitve(visitor, true);
            visitor.sprites[0].transform.localPosition = LOSS_ARROW_POS;
            visitor.labels[1].transform.localPosition = LOSS_LABEL_POS;
            visitor.sprites[1].spriteName = "shibaidi";
            visitor.sprites[1].MakePixelPerfect();
            visitor.sprites[2].spriteName = GetJobIconName(record.job);
        }
        else    // 玩家挑战对方
        {
            ShowFlagAcitve(visitor, false);
            return;
        }
    }

    /// <summary>
    /// 获取职业头像iconName
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    string GetJobIconName(E_JOB_TYPE type)
    {
        return GUIHelper.GetSquareIconName(type);
    }

    #endregion

    #region 天梯排名相关
    /// <summary>
    /// 设置下一步奖励标题
    /// </summary>
    /// <param name="rankMin"></param>
    /// <param name="rankMax"></param>
    void HandleOnSetNextRewardTitle(int rankMin, int rankMax)
    {
        if (m_accessor != null && m_accessor.m_nextReward != null)
        {
            // Both bounds zero selects the no-next-reward text, equal bounds a single-rank format,
            // otherwise a range format.
            if (rankMin == 0 && rankMax == 0)
            {
                m_accessor.m_nextReward.text = GUIHelper.ParseStringTable(1050666);
            }
            else if (rankMin == rankMax)
            {
                m_accessor.m_nextReward.text = string.Format(GUIHelper.ParseStringTable(1050667), rankMin);
            }
            else
            {
                m_accessor.m_nextReward.text = string.Format(GUIHelper.ParseStringTable(1050668), rankMin, rankMax);
            }
        }
    }

    void ShowFlagAcitve(UIVisitor visitor, bool active)
    {
        GUIHelper.ShowActive(visitor.sprites[0].transform, active);
        GUIHelper.ShowActive(visitor.sprites[1].transform, active);
        GUIHelper.ShowActive(visitor.labels[1].transform, active);
    }

	void RefreshRankPlayers(QualifyRankPlayer[] players)
	{
		// tenPlayers is rebuilt on every reply; ids collects each distinct non-zero roleId once
		// for a single VIP request.
		tenPlayers.Clear();
		List<ulong> ids = new List<ulong>();
		for (int i = 0; i < players.Length; i++)
		{
			QualifyRankPlayer player = players[i];
			if(player != null && player.roleId != 0 && !ids.Contains(player.roleId))
			{
				ids.Add(player.roleId);
			} 
			
			if(player != null && player.rank <= 10)
			{
                tenPlayers.Add(player);
			}
		}

        // Filling slots 1 to 10 runs as a coroutine, so it continues after this method returns.
        StartCoroutine(InitWorshipList());

		VipManager.Instance().RequestPlayerVipInfo(ids.ToArray());
		
        // Same reconcile pattern as RefreshRecords: rows are reused, added or removed to match the
        // players array, and each new row gets the rank click handler once when created.
        int maxCount = m_rankVisitors.Count > players.Length ? m_rankVisitors.Count : players.Length;

        List<UIVisitor> removeList = new List<UIVisitor>();
        for (int i = 0; i < maxCount; ++i)
        {
            if (i < players.Length)
            {
                UIVisitor visitor = null;
                QualifyRankPlayer player = players[i];
                if (player == null)
                {
                    if (i < m_rankVisitors.Count)
                    {
                        m_accessor.m_rankEX.Remove(m_rankVisitors[i].mTrans);
                    }
                    continue;
                }
                else
                {
                    if (i < m_rankVisitors.Count)
                    {
                        visitor = m_rankVisitors[i];
                    }
                    else
                    {
                        Transform tran = m_accessor.m_rankEX.Add(string.Empty);
                        visitor = tran.GetComponent<UIVisitor>();
                        GUIHelper.RegistButtonEvent(tran.gameObject,
                            RankPlayerClickEvent);
                        m_rankVisitors.Add(visitor);
                    }

                    SetRankVisitor(visitor, player);
                }
            }
            else
            {
                m_accessor.m_rankEX.Remove(m_rankVisitors[i].mTrans);
                removeList.Add(m_rankVisitors[i]);
            }
        }

        if (removeList.Count > 0)
        {
            foreach (UIVisitor visitor in removeList)
            {
                m_rankVisitors.Remove(visitor);
            }
            removeList.Clear();
        }
        // Completes a rank panel open that QualifyButtonOnClick deferred until this first rank
        // list arrived, selecting rank 1 so its equipment is requested.
        if (secondmenuWShow)
        {
            CurPlayerIndex = 1;
                GUIHelper.ShowTransform(m_accessor.m_root_SecondMenu);
                CurRoot = m_accessor.m_root_Rank;
            secondmenuWShow = false;
        }
    }

    void SetRankVisitor(UIVisitor visitor, QualifyRankPlayer player)
    {
        // Ranks 1 to 3 show a medal sprite and a tinted background and hide the number label;
        // other ranks show the number instead.
        if (player.rank == 1)
        {
            GUIHelper.ShowActive(visitor.sprites[1].transform, true);
            GUIHelper.ShowActive(visitor.labels[0].transform, false);
            visitor.sprites[1].spriteName = "1st";
            visitor.sprites[0].color = new Color(255f / 255f, 132 / 255f, 0f / 255f, 255f / 255f);
        }
        else if (player.rank == 2)
        {
            GUIHelper.ShowActive(visitor.sprites[1].transform, true);
            GUIHelper.ShowActive(visitor.labels[0].transform, false);
            visitor.sprites[1].spriteName = "2nd";
            visitor.sprites[0].color = new Color(255f / 255f, 182 / 255f, 71f / 255f, 255f / 255f);
        }
        else if (player.rank == 3)
        {
            GUIHelper.ShowActive(visitor.sprites[1].transform, true);
            GUIHelper.ShowActive(visitor.labels[0].transform, false);
            visitor.sprites[1].spriteName = "3rd";
            visitor.sprites[0].color = new Color(255f / 255f, 227 / 255f, 197f / 255f, 255f / 255f);
        }
        else
        {
            GUIHelper.ShowActive(visitor.sprites[1].transform, false);
            GUIHelper.ShowActive(visitor.labels[0].transform, true);
            visitor.labels[0].text = player.rank.ToString();
        }

        // Index stores the rank, which CurPlayerIndex uses both to find this row and as the rank
        // for the equipment request.
        visitor.Index = player.rank;
        visitor.labels[1].text = player.name;
        visitor.labels[2].text = ("Lv" + player.level);
        visitor.sprites[3].spriteName = GetIconName(player.job);
        visitor.roleId = player.roleId;
    }

    void RankPlayerClickEvent(GameObject obj)
    {
        UIVisitor visitor = obj.GetComponent<UIVisitor>();
        if (visitor != null)
        {
            CurPlayerIndex = visitor.Index;
        }
    }

	/// <summary>
	/// Copies an equipment reply into each RemotePlayerList entry holding the same uid and rebuilds
	/// that slot's model. Entries for slots 1 to 10 are updated only when the reply comes from the
	/// rank list.
	/// </summary>
	private void setRemoteInfoToList(RemotePlayerInfo remoteInfo, bool isranklistitem=false){
		for(int j=0;j<20;j++){
			if(!isranklistitem && j<10){
				continue;
			}
			if(RemotePlayerList[j] != null && RemotePlayerList[j].roleUID == remoteInfo.roleUID){
				
				RemotePlayerList[j] = remoteInfo;
				if(roleDisplayS[j]!=null){
					roleDisplayS[j].Clear();
				}
				Debug.Log("+++++++++++++++替换位置:"+(j+1) + "/id为：" + remoteInfo.roleUID);
				showPlayer3dMode((uint)(j+1));

                // Worship slots get their power label from the reply when it is positive, since
                // InitWorshipList fills them with power 0.
                if (j < 10 && remoteInfo.playerFightNum > 0)
                {
					SetChallengePlayForce(j + 1, remoteInfo.playerFightNum);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the slot number, one-based, holding the uid, or 0 when no slot has it.
	/// </summary>
	private int getrankinremotelist(uint uId){
		for(int j=0;j<20;j++){
			if(RemotePlayerList[j] != null && RemotePlayerList[j].roleUID == uId){
				return j+1;
			}
		}
		return 0;
	}

    void RefreshPlayerEquipment(uint rank, RemotePlayerInfo remoteInfo,bool isranklistitem=false)
    {
		// The equipment panel updates only while the rank panel is open and a robot config exists
		// for the rank; the slot lists are updated in every case.
		if(CurRoot == m_accessor.m_root_Rank)
		{
			QualifyingRobotRolesConfig RonotConfig = QualifyingConfigManager.Instance().GetRobotRolsConfigCSV(false, (int)rank);
			
			if (RonotConfig != null)
			{
				// Eight entries, one per equipment slot; entries left null, including those whose
				// item config is missing, are shown empty.
				SimpleUIItem[] items = new SimpleUIItem[8];
				ItemInMsg_CSharp[] equip = remoteInfo.playerEquip;
				for (int idx = 0; idx < equip.Length; ++idx)
				{
					items[idx] = genUIItem(equip[idx].itemType, equip[idx].itemLev, idx);
				}
				updatePlayerEquipment(items, (int)remoteInfo.guardianType, (remoteInfo.wingType != 0));
			}
		}
		setRemoteInfoToList(remoteInfo,isranklistitem);
    }
	
	private void showPlayer3dMode(uint index)
	{
		// Slot numbers beyond ShowPlayerNums have no view, so no model is built for them.
		if(index > ShowPlayerNums)
		{
			return;
		}
		
		RemotePlayerInfo info = null;
		if(RemotePlayerList[index-1] != null)
		{
			info = RemotePlayerList[index-1];
		}
		
		if(info == null)
		{
			return;
		}
		
		// Skips the build when the slot already shows this uid; for example, a second reply for
		// the same player in slot 12 does nothing, while a new uid there builds a new model.
		if (m_3dModeRoleidlist.ContainsKey((int)index)
			&& m_3dModeRoleidlist[(int)index] == info.roleUID)
		{
			return;
		}
		
		RoleDisplay role=new RoleDisplay();
		
		RoleDisplayConfig rdc = new RoleDisplayConfig();
		
		// Equipment entries 0 to 4 are read as weapon, head, cloth, gloves and shoes, so
		// playerEquip needs at least five entries.
		ItemInMsg_CSharp Idc = info.playerEquip[0];
		rdc.weaponID = Idc.itemType;
		rdc.weaponLevel = Idc.itemLev;
		
		Idc = info.playerEquip[1];
		rdc.headID = Idc.itemType;
		rdc.headLevel = Idc.itemLev;
		
		Idc = info.playerEquip[2];
		rdc.clothID = Idc.itemType;
		rdc.clothLevel = Idc.itemLev;
		
		Idc = info.playerEquip[3];
		rdc.glovesID = Idc.itemType; 
		rdc.glovesLevel = Idc.itemLev;
		
		Idc = info.playerEquip[4];
		rdc.shoesID = Idc.itemType; 
		rdc.shoesLevel = Idc.itemLev;
		
		rdc.wingID = info.wingType;
		rdc.WingDressID = info.wingDressID;

		
		// The slot number is passed as the display id; updateModels treats the id that comes back
		// with OnCreateRoleModle as this slot number.
		role.CreateActor((int)info.playerRoleJob+1, index, rdc,RoleUI.DisplayType.Qualifying);
		roleDisplayS[index-1] = role;
		m_3dModeRoleidlist[(int)index] = info.roleUID;
		
	}

    void updateModels(ulong rankindex, GameObject model)
    {
		// The visibility pass is paused while the model is attached and restarted afterwards so
		// the new model is checked against the scroll position.
		StopCoroutine("updateScroll");
		int index = (int)rankindex;
		foreach (Transform obj in model.transform.GetComponentsInChildren<Transform>())
		{
			// Puts the whole hierarchy, root included, on the animation layer.
			obj.gameObject.layer = (int)GlobeVar.GAME_LAYER_NAME.ANIMATION_LAYER;
		}


		UIModleCameraController umcc = UIModleCameraController.GetUIModleCameraCtr(modeindex + index);
		if (umcc != null)
		{
			// An existing camera for the slot has its previous model destroyed before the new one
			// is attached.
			if (umcc.MModleTrans != null)
			{
				GameObject go = umcc.MModleTrans.gameObject;
				GameObject.Destroy(go);
			}
			umcc.AttachModle(model, modelPos, modeRot, modeScale);
		}
		else
		{
			// Without a camera, a model view is created on the slot's role transform; slot numbers
			// not in the list drop the model.
			if (!m_Worshipandchallenglist.ContainsKey(index))
			{
				return;
			}

			GUIHelper.UIModleViewParm modleview = new GUIHelper.UIModleViewParm();
			modleview.modlecameraControllerIndex = modeindex + index;
			modleview.renderTexWidth = 300;
			modleview.renderTexHeight = 300;
			modleview.modle = model;
			modleview.modlePos = modelPos;
			modleview.modleRot = modeRot;
			modleview.modleScale = modeScale;
			modleview.cameraBgColor = GUIHelper.MakeColor(0, 0, 0, 255);
			modleview.modleview = m_Worshipandchallenglist[index].roleTransform.GetComponent<UIModleView>();
			modleview.viewPlanePos = new Vector3(-5.51f, 14.0f, 0);
			modleview.viewPlaneDepth = 5;
			modleview.viewPlaneSize = new Vector2(300, 300);
			modleview.useRTT = false;
			GUIHelper.CreateUIModleView(modleview);


		}
		StartCoroutine("updateScroll");
    }

   void ShowPlayerModel(RoleUI.DisplayType type, ulong roleID, GameObject model)
   {
       // Only Qualifying display models are handled; other screens raise the same event.
       if (model != null && type == RoleUI.DisplayType.Qualifying)
       {
           updateModels(roleID, model);
       }
   }

	#endregion

    #region 天梯挑战Visitor
    /// <summary>
    /// 初始化挑战玩家界面
    /// </summary>
    void InitWorshipListUI()
    {
        // Sized 20 while only 13 slots are built, matching the 20-entry loops in
        // setRemoteInfoToList and getrankinremotelist.
        RemotePlayerList = new RemotePlayerInfo[20];
		
		m_Worshipandchallenglist.Clear();
        // Builds slots from 13 down to 1; each slot i+1 is placed zigzag, x -200 for even i and
        // 200 for odd i, y i times -180, so slot 1 sits at (-200, 0) and slot 2 at (200, -180).
        for (int i = ShowPlayerNums - 1; i >= 0; --i)
        {
            GameObject obj = NGUITools.AddChild(m_accessor.m_challengeEX,m_accessor.qualifyVisitorsgo);
            obj.SetActive(true);
            obj.transform.localPosition = new Vector3(((i % 2 == 0) ? -1 : 1) * 200, i * -180, 0);
            QualifyVisitor visitor = obj.GetComponent<QualifyVisitor>();
			m_Worshipandchallenglist.Add(i+1, visitor);
			
            for (int n = 0; n < 5; n++)
            {
                if (n < visitor.labels.Length)
                {
                    visitor.labels[n].text = string.Empty;
                }

                if (n < visitor.sprites.Length)
                {
                    visitor.sprites[n].enabled = false;
                }
            }
			

            // Each slot but the first gets a background piece halfway up toward the previous slot,
            // mirrored on odd i to follow the zigzag.
            if (i > 0)
            {
                GameObject shitouobj = NGUITools.AddChild(m_accessor.m_challengeEX, m_accessor.m_shitouBG);
                shitouobj.SetActive(true);
                shitouobj.transform.localPosition = new Vector3(-190, i * -180 + 90, 0);
                shitouobj.transform.localScale =new Vector3((i % 2 == 0) ? 1 : -1, 1, 1);
            }
        }
        // With no rank rows yet, rank data is requested and RefreshRankPlayers starts
        // InitWorshipList; otherwise the cached tenPlayers fill the slots now.
        if (m_rankVisitors.Count == 0)
        {
            GUIGlobalEventHandler.Instance().RequestQualifyRankInfos();
        }
        else
        {
            StartCoroutine(InitWorshipList());
        }
    }

    IEnumerator InitWorshipList()
    {
        UIScrollView dd = m_accessor.m_challengeEX.transform.parent.GetComponent <UIScrollView>();
        if (dd != null)
        {
			// Resets the scroll view end position before the slots are refilled, then waits a
			// frame.
			dd.ResetEndPosition();
        }

        yield return null;
		for (int i = 0; i < tenPlayers.Count;i++ )
		{
			// One player per fixed update spreads slot filling and its equipment requests over
			// several frames.
			yield return new WaitForFixedUpdate();

			QualifyChallengePlayer player = new QualifyChallengePlayer();
			player.uid = tenPlayers[i].roleId;
            player.level = tenPlayers[i].level;
            player.job = tenPlayers[i].job;
			// Robots become target type 1, which disables their worship button in
			// SetChallengePlay; power starts at 0 until an equipment reply supplies it.
			player.targetType = tenPlayers[i].isRobot ? 1 : 0;
            player.rank = tenPlayers[i].rank;
			player.name = tenPlayers[i].name;
            player.vipLv = 0;
            player.force = 0;

            // The player's rank is its slot number, so rank 1 fills slot 1.
            SetChallengePlay(player, player.rank);
		}

    }
    #endregion

    /// <summary>
    /// Gens the UI item.
    /// </summary>
    /// <returns>The UI item.</returns>
    private SimpleUIItem genUIItem(int equipType, int equipLevel, int idx)
    {
        // Returns null when the item type has no config, which leaves that equipment slot empty.
        ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV((uint)equipType);
        if (itemCfg == null)
        {
            return null;
        }
        eEquipSlot slot = BagManager.GetItemEquipSlot(itemCfg, (uint)idx, BagType.Bag_Normal);
        SimpleUIItem item = new SimpleUIItem();
        item.Cfg = itemCfg;
        item.Count = 1;
        item.EquipSlot = slot;
        item.Index = idx;
        item.Level = equipLevel;
        return item;
    }

    void updatePlayerEquipment(SimpleUIItem[] equipments, int guardianType, bool wingActive)
    {
        // Slots 0 to 7 show equipment, slot 8 the guardian icon and slot 9 only a wing icon on or
        // off.
        int slotNum = 8;
        for (int i = 0; i < slotNum; ++i)
        {
            UIVisitor visitor = m_accessor.m_equipments[i];
            SimpleUIItem item = equipments[i];
            if (item == null)
            {
                visitor.sprites[0].enabled = false;     // 装备icon
                visitor.sprites[1].enabled = false;     // 装备品质框
                visitor.sprites[2].enabled = false;     // 装备特效
                visitor.labels[0].text = string.Empty;  // 装备等级

                continue;
            }
            visitor.sprites[0].enabled = true;
            visitor.sprites[1].enabled = true;
            visitor.sprites[0].atlas = item.IconAtlas;
            visitor.sprites[0].spriteName = item.IconName;
            visitor.sprites[1].spriteName = UIItem.GetItemColorSprite(item.Cfg, E_ITEMOP_REGION_CSharp.EQUIP);

            visitor.labels[0].text = item.GetLevelString();

            visitor.sprites[2].enabled = item.HasLineVFX;
            item.SetLineVFXGo(visitor.sprites[2].gameObject, false);
        }

        m_accessor.m_equipments[8].sprites[0].atlas = UIAtlasManager.Ins.GetAtlas("MUForceRankAtlasRef");
        m_accessor.m_equipments[8].sprites[0].spriteName = GetDevilAngleIconName(guardianType);
        m_accessor.m_equipments[8].sprites[0].enabled = true;
        m_accessor.m_equipments[9].sprites[0].enabled = wingActive;
        m_accessor.m_equipments[9].sprites[1].enabled = false;
        m_accessor.m_equipments[9].labels[0].text = string.Empty;

        // 显示玩家名字
        UIVisitor visitortab = m_rankVisitors.Find(x => x.Index == CurPlayerIndex);
        if (visitortab != null)
        {
            m_accessor.m_curshowName.text = visitortab.labels[1].text;
        }

    }
    
    /// <summary>
    /// 返回小恶魔/小天使的图片名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetDevilAngleIconName(int type)
    {
        // Guardian types 1, 2 and 3 map to their icons; any other value gives an empty sprite
        // name.
        if (type == 1)
        {
            return "xiaoermo_68";
        }
        else if (type == 2)
        {
            return "xiaotianshi_68";
        }
        else if (type == 3)
        {
            return "xiaodan_68";
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 请求玩家装备信息,并且用Index代表当前指向的角色
    /// </summary>
    /// <param name="rank"></param>
    void HandleRankPlayerClick(int rank)
    {
        // Requests by rank; the reply reaches RefreshPlayerEquipment with the rank list flag.
        GUIGlobalEventHandler.Instance().RequestQualifyCheckPlayerEquipment(true, rank, 0, 0);
    }

    /// <summary>
    /// 设置箭头指向
    /// </summary>
    /// <param name="target"></param>
    void SetArrowPos(Transform target)
    {
        // Adds the target's local position to its parent's and grandparent's to place the arrow in
        // the same space as those ancestors.
        Vector3 offset = Vector3.zero;
        offset = offset + target.localPosition;
        offset = offset + target.parent.localPosition;
        offset = offset + target.parent.parent.localPosition;

        m_accessor.m_rankArrow.localPosition = offset;
    }
    #endregion

    #region 天梯金钱-元宝-水晶
    /// <summary>
    /// 显示玩家金钱
    /// </summary>
    /// <param name="coin"></param>
    void RefreshCoin(string coin)
    {
        m_accessor.m_coin.text = coin;
    }

    void RefreshredCrystal(string red)
    {
        m_accessor.m_red.text = red;
    }

    void RefreshblueCrystal(string blue)
    {
        m_accessor.m_blue.text = blue;
    }

    #endregion

    #region 详细奖励说明
    /// <summary>
    /// 打开每日领取界面后，请求显示铜币和荣誉的数量
    /// </summary>
    void RequestDetailExplain()
    {
        GUIGlobalEventHandler.Instance().RequestQualifyRewardDetail();
    }

    void RefreshDetailExplain(int coin, int honor, int nextCoin, int nextHonor, string nextDes)
    {
        if (m_accessor != null)
        {
            m_accessor.RewardCoinLabel.text = coin.ToString();
            m_accessor.RewardHonorLabel.text = honor.ToString();
            m_accessor.RewardNextCoinLabel.text = nextCoin.ToString();
            m_accessor.RewardNextHonorLabel.text = nextHonor.ToString();
			
        }
    }

    #endregion

    #region 按钮点击
    void QualifyButtonOnClick()
    {
		
		// The first open has no rank rows, so the panel open is deferred through secondmenuWShow
		// until RefreshRankPlayers runs.
		if(m_rankVisitors.Count == 0)
		{
			secondmenuWShow = true;
			GUIGlobalEventHandler.Instance().RequestQualifyRankInfos();
		}
		else
		{
            GUIHelper.ShowTransform(m_accessor.m_root_SecondMenu);
            CurRoot = m_accessor.m_root_Rank;
		}


       
    }

    void RecordButtonOnClick()
    {

        GUIHelper.ShowTransform(m_accessor.m_root_SecondMenu);
        CurRoot = m_accessor.m_root_Record;
        GUIGlobalEventHandler.Instance().RequestQualifyRecords();
        
		NotificationManager.Instance().CompleteTip(NotificationManager.EType.QualifyRank);
    }

    void RevertButtonOnClick()
    {
        HandleBtnClick();
    }

    void PrayButtonOnClick()
    {
        GUIGlobalEventHandler.Instance().BeginQualifyPray();
    }

    void BackButtonOnClick()
    {
        GUIHelper.HideTransform(m_accessor.m_root_SecondMenu);
        CurRoot = null;
    }

    void ExitButtonOnClick()
    {
		// Releases the models of slots 1 to 13 before asking the handler to close the menu.
		for(int j = 0; j < 13;j++){
			if(roleDisplayS[j] != null && roleDisplayS[j].Actor != null)
			{
				roleDisplayS[j].DeleteRoleModel();	
				roleDisplayS[j].Clear();
				roleDisplayS[j] = null;
			}
		}
		GUIGlobalEventHandler.Instance().CloseQualifyMenu();
    }

    void AwardButtonOnClick()
    {
        GUIGlobalEventHandler.Instance().QualifyGetAward();
    }

    void ShopButtonOnClick()
    {
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.Honor);
    }
	
	private void PlayChanllageAnim()
	{
		StartCoroutine(ChanllageAnim());
	}
	
	IEnumerator ChanllageAnim() 
	{

		// Waits a frame, then fills challenge slots 11, 12 and 13 from the first three targets.
		yield return null;
		SetChallengePlay(qcplayers[0], ShowPlayerNums - ChallengePlayerNums + 1);

		SetChallengePlay(qcplayers[1], ShowPlayerNums - ChallengePlayerNums + 2);

		SetChallengePlay(qcplayers[2], ShowPlayerNums - ChallengePlayerNums + 3);

	}

    public Transform GetGuideChallegeBtn()
    {
        // Slot 13 is the last challenge slot; null is returned before the slots are built.
        if (m_Worshipandchallenglist.ContainsKey(13))
        {
            return m_Worshipandchallenglist[13].buttons[0].transform;
        }

        return null;
    }

    void StoreButtonOnClick()
    {
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal);
    }

    private void SetRankTip(NotificationManager.EType type, bool rankVisible, bool rewardVisible)
    {
        if (type == NotificationManager.EType.QualifyRank)
        {
            m_accessor.m_rankTip.enabled = rankVisible;
        }
    }

    void AddCoinOnClick()
    {
        GoldenHandManager.Instance.OnEnter();
    }
	
	private void RefreshBuyCount(int left, int max)
	{
		m_accessor.m_buyCount.text = GUIHelper.ParseStringTable(1050669) + left.ToString() + "/" + max.ToString();
	}	
	
	private void RefreshWorshipButtonsState( ulong[] rolelist)
	{
		// Disables the worship button of each slot among 1 to 10 whose entry in rolelist is
		// non-zero; rolelist needs at least ten entries.
		for(int i = 0; i < 10; i++){
			if(m_Worshipandchallenglist.ContainsKey(i + 1) && rolelist[i] > 0)
			{
				GUIHelper.SetButtonActive(false,m_Worshipandchallenglist[i + 1].buttons[0]);
			}
		}
	}
    #endregion
}
