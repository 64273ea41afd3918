/*
 * Tracks a timed, staged blood-castle dungeon run and drives its progress HUD and reward screen.
 * OnEnter subscribes to the server and gameplay events and resets the counters, and OnExit removes
 * the same handlers. Deaths and server messages update the shared kill counters, and every state
 * change or death calls showLevelrateInfo to refresh the current stage text. An
 * expected-experience total is built from the spawners, minus dead monsters, plus the experience
 * the server reports as gained. A reward message, a timeout or a level stop leads to the reward UI
 * and, from there, to leaving the copy.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using uSequencer;
using ProtoTable;


public class GamePolicyBloodCastle : GamePolicyBase
{
	/// <summary>
	/// Base key of the seven consecutive world-parameter entries that creditstogrades reads as
	/// grade thresholds.
	/// </summary>
	private const uint creditsParLevel = 310;

	float m_Elapsed;
	int m_CurrExp;

	protected enum LEVELPROGRESS
	{
		Unknow=0,
		Bridge,
		CityGate,
		EliteMonster,
		TreasureCoffin,
		CastleBoss,
		Reward,
		exit,
	}

	protected LEVELPROGRESS _CurrState = LEVELPROGRESS.Unknow;
	private LEVELPROGRESS m_CurrState
	{
		get { return _CurrState; }
		set { _CurrState = value; }
	}
	public Vector3 RebirthPos;
	// 普通怪
	public int m_Low_Monster_Count = 0;
	// 精英怪
	public int m_Elit_Monster_Count = 0;
	private int m_Curr_LowMonsterCount = 0;
	private int m_Curr_ElitMonsterCount = 0;
	// 计奖Boss
	public int m_Boss_Monster_Count = 0;
	//城门
	public int m_Castle_door_Count = 0;
	//储血棺材
	public int m_Blood_CoffinRock_Count = 0;
	
	int m_ToLevelID = -1;
	private int m_LevelMonstersExpSum = 0;
	/// <summary>
	/// Every Normal, Elite or Boss monster that died this run, so initLevelMonstersCount can
	/// subtract their experience when it rebuilds the expected total.
	/// </summary>
	private List<Monster> m_DieMonsterList = new List<Monster>();
	/// <summary>
	/// Set once a reward result arrives; ReconnectedCallback then stops re-requesting the reward,
	/// and HandleOnSwitchLevel stores the target level instead of loading it.
	/// </summary>
	private bool isToReward = false;
	/// <summary>
	/// Snapshot of isAcivityTime taken in OnEnter, so the 20% bonus in GetExpMonster stays the same
	/// for the whole run.
	/// </summary>
	private bool m_AcivityTime;

	/// <summary>
	/// 每一关 在刷怪slipcfg 上写 活动时间会抬高获得的经验
	/// </summary>
	public bool isAcivityTime
	{
		get
		{
			// Compares minutes since midnight with the configured open and close times, start
			// inclusive and end exclusive; e.g. 19:30 to 20:00 gives 1170 to 1200, so 19:59 (1199)
			// is inside and 20:00 is not.
			DateTime curtime = GameInfo.Instance().CurrentTime;
			int ncurmin = (curtime.Hour * 60  +  curtime.Minute);
			
			uint Hours = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_OPENTIME_H).parValue;
			uint Mins = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_OPENTIME_M).parValue;
			
			int nstarttime = (int)Hours * 60 + (int)Mins;
			
			uint hoursclose = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_CLOSETIME_H).parValue;
			uint minsclose = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_CLOSETIME_M).parValue;
			
			int nendtime = (int)hoursclose * 60  + (int)minsclose;
			
			if (ncurmin >= nstarttime && ncurmin < nendtime)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		set{}
	}
	
	public GamePolicyBloodCastle(LevelConfig cfg) : base (cfg)
	{
		GUIGlobalEvent.Instance().ShowMissionHUD(null, null);
	}

	public override void OnEnter()
	{
		base.OnEnter(); 

		// Every handler added here has a matching removal in OnExit.
		GlobalEvent.Instance().OnBloodCasstleAcquaredExpRst += BloodCasstleAcquaredExp;  		
		GlobalEvent.Instance().OnBloodyCastleCoffinHurtInfoRst += BloodyCastleCoffinHurtInfoRst;
		GlobalEvent.Instance().OnBloodCasstleCoffinRewardRst += BloodCasstleCoffinReward;
		GlobalEvent.Instance().OnBloodyCastleRewardRst += BloodyCastleReward;  
		GamePlayEvent.Instance().OnBloodCastleMonsterNum += BloodCastleMonsterNum;        
		GamePlayEvent.Instance().OnchangeLeveLstate += levelstatechange; 
		GamePlayEvent.Instance().OnLevelUp += OnPlayLevelUp;

		GlobalEvent.Instance().OnRebirthResult += RebirthResule;
		GamePlayEvent.Instance().OnBloodCastleLevelStop += BloodCastleLevelStop;
		GlobalEvent.Instance().OnBloodyCastleEndTime += BloodyCastleTimeOutNoti;
		GlobalEvent.Instance().OnReconnnectedCallback += ReconnectedCallback;
        m_AcivityTime = isAcivityTime;
		m_Curr_LowMonsterCount = 0;
		m_Curr_ElitMonsterCount = 0;
        m_Boss_Monster_Count = 0;
        m_Castle_door_Count = 0;
        m_Blood_CoffinRock_Count = 0;
		ShowRewarUIDelay = 0f;
		m_DieMonsterList.Clear ();
	
	}

	public override void OnExit()
	{
		base.OnExit();
		
		GlobalEvent.Instance().OnBloodCasstleAcquaredExpRst -= BloodCasstleAcquaredExp;  		
		GlobalEvent.Instance().OnBloodyCastleCoffinHurtInfoRst -= BloodyCastleCoffinHurtInfoRst;
		GlobalEvent.Instance().OnBloodCasstleCoffinRewardRst -= BloodCasstleCoffinReward;
		GlobalEvent.Instance().OnBloodyCastleRewardRst -= BloodyCastleReward;  
		GamePlayEvent.Instance().OnBloodCastleMonsterNum -= BloodCastleMonsterNum;
        GamePlayEvent.Instance().OnchangeLeveLstate -= levelstatechange;      
		GlobalEvent.Instance().OnRebirthResult -= RebirthResule;
		GamePlayEvent.Instance().OnLevelUp -= OnPlayLevelUp;
		GamePlayEvent.Instance().OnBloodCastleLevelStop -= BloodCastleLevelStop;
		GlobalEvent.Instance().OnBloodyCastleEndTime -= BloodyCastleTimeOutNoti;
		GlobalEvent.Instance().OnReconnnectedCallback -= ReconnectedCallback;
		// Restores the queue flag that _ShowMainUI set to true for this level.
		ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;	
	}

	void ReconnectedCallback()
	{
		// After a reconnect, if the boss already died but no reward arrived and the Reward state
		// was not reached, the reward request is sent again.
		if (m_Boss_Monster_Count > 0 &&
		    m_CurrState != LEVELPROGRESS.Reward &&
		    !isToReward)
		{
			NetworkProxy.SendBloodyCastleGetRewardReq ();
		}
	}
	
	void HandleOnSwitchLevel(int iLevelID)
	{
		// While a reward is pending, the target level ID is kept in m_ToLevelID instead of
		// switching at once.
		if (!isToReward)
		{
			GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
		}
		else
		{
			m_ToLevelID = iLevelID;
		}
	}

	void levelstatechange(int state)
	{
		// The int follows the enum order, so 6 means Reward and 7 means exit.
		m_CurrState = (LEVELPROGRESS)state;

		showLevelrateInfo ();		
	}
	
	void OnPlayLevelUp(uint uiActorID, uint uiLevel)
	{
		// Level-ups after the reward or exit no longer change the experience display.
		if (m_CurrState == LEVELPROGRESS.Reward ||
		    m_CurrState == LEVELPROGRESS.exit)
		{
			return;
		}
		// Config value 75 is rounded down to a multiple of ten and capped at 150; with a value of
		// 33 and player level 47 this gives 30, map level (47-30)/10+1 = 2 and coefficient 40.
		int nminlv = (int)WorldParConfigManager.Instance().getParConfig(75u).parValue;
		nminlv = (nminlv/10) * 10;
		if (nminlv > 150)
		{
			nminlv = 150;
		}
		m_currmaplevel = (MyPlayerInfo.Instance().Level - nminlv)/10 + 1;
		m_CurrLevelCoefficient = (MyPlayerInfo.Instance().Level /10) * 10;
        initLevelMonstersCount();
	}

	private int m_currmaplevel = -1;
	private int m_CurrLevelCoefficient = -1;

	/// <summary>
	/// Experience for one monster at the current map level: the per-type coefficient index is 0 for
	/// Normal, 1 for Elite and 2 for Boss, and any other type gets a coefficient of 0.
	/// </summary>
	private int GetExpMonster(MonsterConfig cfg)
	{
		int nExpcoe = 0;
		switch (cfg.MonsterType)
		{
		case EMonsterType.Normal:
			nExpcoe = BloodCastleMonsterConfigManager.Instance().getMonsterExpCoefficient(m_currmaplevel, 0);
			break;
		case EMonsterType.Elite:
			nExpcoe = BloodCastleMonsterConfigManager.Instance().getMonsterExpCoefficient(m_currmaplevel, 1);
			break;
		case EMonsterType.Boss:
			nExpcoe = BloodCastleMonsterConfigManager.Instance().getMonsterExpCoefficient(m_currmaplevel, 2);
			break;
		}
		
		// Example: Exp 100, level 47, coefficient 40 and per-level factor 5 give 100 + 7*5 = 135.
		int nRetExp = cfg.Exp + (MyPlayerInfo.Instance().Level - m_CurrLevelCoefficient) * nExpcoe;
		
		if (m_AcivityTime == true)
		{
			// Activity time adds a fifth with integer division, so 135 becomes 135 + 27 = 162.
			nRetExp = nRetExp + nRetExp/5;
		}
		return nRetExp;
	}

    /// <summary>
    /// Rebuilds the normal and elite totals and the expected-experience sum from every spawner, at
    /// the current map level and coefficient.
    /// </summary>
    void initLevelMonstersCount()
    {
        m_Low_Monster_Count = 0;
        m_Elit_Monster_Count = 0;
        m_LevelMonstersExpSum = 0;
        List<MonsterSpawner> monsterlist = MonsterSpawner.GetAllMonsterSpawners();

        foreach (var monster in monsterlist)
        {
            MonsterConfig monstercfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(monster.m_MonsterCfgID);        
            switch (monstercfg.MonsterType)
            {
            case EMonsterType.Normal:
                ++m_Low_Monster_Count;
                break;
            case EMonsterType.Elite:
                ++m_Elit_Monster_Count;
                break;
            case EMonsterType.Boss:
                break;
            default: break;
            }
            // Bosses add experience to the sum even though they are not counted by type.
            m_LevelMonstersExpSum += GetExpMonster(monstercfg);
        }



		//减去死掉的怪
		foreach (Monster monster in m_DieMonsterList)
		{
			// The dead are re-priced at the current map level, so a level-up rebuild removes
			// exactly what the spawner loop added for them; e.g. spawners 1000, dead 300 and
			// gained 320 give 1020.
			m_LevelMonstersExpSum -= GetExpMonster(monster.MonsterCfg);
		}

        //加上玩家击杀带来经验
        m_LevelMonstersExpSum += m_CurrExp;

        showLevelrateInfo();
        GUIGlobalEvent.Instance().BloodupdateAddAcquaredExp(m_CurrExp, m_LevelMonstersExpSum);
    }

    void BloodCastleMonsterNum(int normal,int Elite)
    {        
        //怪物数量
		if (!GameInfo.Instance().AIController)
		{
			// Counts are taken from this event only when AIController is false; otherwise the
			// spawner counts stay.
			m_Low_Monster_Count = normal;
			m_Elit_Monster_Count = Elite;
			showLevelrateInfo();			
		}
    }
	
	void HandleOnMonsterDead(Monster m, int iSkillIdx)
	{
		// Normal and elite kills advance the stage counters; bosses are told apart by their
		// special type.
		switch (m.MonsterType)
		{
		case EMonsterType.Normal:
			{
				m_Curr_LowMonsterCount ++ ;
				m_DieMonsterList.Add(m);
			}
			break;
		case EMonsterType.Elite:
			{
				m_Curr_ElitMonsterCount ++;
				m_DieMonsterList.Add(m);
			}
			break;
		case EMonsterType.Boss:
			// Only these three types are added to m_DieMonsterList; other types are neither
			// recorded nor subtracted later.
			m_DieMonsterList.Add(m);
			if (m.SpecialMonsterType == ESpecialMonsterType.BloodCastleTower)
			{
				++ m_Castle_door_Count;
			}
			else if (m.SpecialMonsterType == ESpecialMonsterType.BloodCastleCoffin)
			{
				++ m_Blood_CoffinRock_Count;
			}
			else if (m.SpecialMonsterType == ESpecialMonsterType.BloodCastleBoss)
			{
				++ m_Boss_Monster_Count;		
				
				// The castle boss kill delays the reward UI by 4 seconds and pauses the countdown.
				ShowRewarUIDelay = 4f;
				GUIGlobalEvent.Instance().BloodTimePause(true);
			}
			break;
		default: break;
		}
        GUIGlobalEvent.Instance().BloodyCastleMonsterDie(m.Position);
		showLevelrateInfo();
	}

    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, iTeamID);
        this._UseNoSkillAutoFightAI(actor);
    }

    public override void OnPlayerInited(Actor actor)
    {
        // A repeat init of an actor already in initplayerlist runs only the base handling.
        if (initplayerlist.ContainsKey(actor.ID))
        {
            base.OnPlayerInited(actor);
            return;
        }
        
        base.OnPlayerInited(actor);
		if (actor == ActorManager.Instance().LocalPlayer)
		{
			// The local player's first position becomes the point RebirthResule moves revived
			// actors to.
			RebirthPos = actor.Position;
			if(GameInfo.Instance().AIController)
			{
				Logger.Log("+++++ SendRegionEnd:" + 0 + "++++++++++++++++++++++++++++++++++++++++", null);
			}
			int nminlv = (int)WorldParConfigManager.Instance().getParConfig(75u).parValue;
			//train lv 向下求整10
		    nminlv = (nminlv/10) * 10;
			
			if (nminlv > 150)
			{
				nminlv = 150;
			}

			m_currmaplevel = (MyPlayerInfo.Instance().Level - nminlv)/10 + 1;
			m_CurrLevelCoefficient = (MyPlayerInfo.Instance().Level /10) * 10;
		    initLevelMonstersCount();
		}
    }

	void BloodyCastleTimeOutNoti(uint endtime)
	{
		uint nLeftTime = Helper.EndTimeToTimeSpanSeconds(endtime);
		// The guard keeps the unsigned value from wrapping past zero when one second is taken off.
		if (nLeftTime > 0)
		{
			nLeftTime -= 1;
		}
		// When the countdown ends, HandleOnTimerOver stops the level the same way a stop event
		// does.
		GUIGlobalEvent.Instance().BloodLevelTimeCountDown(nLeftTime, HandleOnTimerOver);
		m_CurrState = LEVELPROGRESS.Unknow;	
	}

	void RebirthResule(uint uiActorID, bool bCoin)
	{        
		// Revival is ignored once the reward or exit state is reached, and only actors that are
		// dead are revived.
		if (m_CurrState == LEVELPROGRESS.Reward || 
		    m_CurrState == LEVELPROGRESS.exit)
		{
			return;
		}
		
		Actor actorResult = ActorManager.Instance().FindActor(uiActorID);
		if (actorResult != null)
		{
            if (!actorResult.IsAlive)
            {
                actorResult.Relife(bCoin);
                actorResult.ChangeState(EActorState.Relife);
                actorResult.Position = RebirthPos;
                GUISFXHelper.PlaySFX(E_SfxType.tianshi_shouhushou);
            }
		}
	}

    private int CurrentmaxHurt = 0;
    private bool isMapStatefinish = false;
	private string CurrentMaxHurtheroname = string.Empty;
	void showLevelrateInfo()
	{
		string ShowState = string.Empty;
		
		if (m_CurrState == LEVELPROGRESS.Unknow)
		{
			ShowState = GUIHelper.ParseStringTable(1050109);		
		}
		else if (m_CurrState == LEVELPROGRESS.Bridge)
		{
            // Kill counts are clamped to the total, so extra kill events still show as finished,
            // e.g. 12/10 becomes 10/10.
            if (m_Curr_LowMonsterCount > m_Low_Monster_Count)
            {
                m_Curr_LowMonsterCount = m_Low_Monster_Count;
            }

			ShowState = string.Format(GUIHelper.ParseStringTable(1050110),m_Curr_LowMonsterCount,m_Low_Monster_Count);	

            if (m_Curr_LowMonsterCount == m_Low_Monster_Count)
            {
                ShowState = GUIHelper.ParseStringTable(1050111);
                isMapStatefinish = true;
            }								
		}
		else if (m_CurrState == LEVELPROGRESS.CityGate)
		{
			ShowState = string.Format(GUIHelper.ParseStringTable(1050112),new object[]{});
		
			if (m_Castle_door_Count >= 1)
			{
				ShowState = string.Format(GUIHelper.ParseStringTable(1050113),new object[]{});
                isMapStatefinish = true;
			}		
		}
		else if (m_CurrState == LEVELPROGRESS.EliteMonster)
		{
            if (m_Curr_ElitMonsterCount > m_Elit_Monster_Count)
            {
                m_Curr_ElitMonsterCount = m_Elit_Monster_Count;
            }
            ShowState = string.Format(GUIHelper.ParseStringTable(1050114), m_Curr_ElitMonsterCount, m_Elit_Monster_Count);
            if (m_Curr_ElitMonsterCount == m_Elit_Monster_Count)
            {
                ShowState = GUIHelper.ParseStringTable(1050115);
                isMapStatefinish = true;
            }
		}
		else if (m_CurrState == LEVELPROGRESS.TreasureCoffin)
		{	
			if (CurrentmaxHurt <= 0)
			{
				ShowState = string.Format(GUIHelper.ParseStringTable(1050116),new object[]{});
			}
			else
			{
                isMapStatefinish = true;
				// Once coffin damage is reported, the top damage dealer's name and total replace
				// the prompt text.
				ShowState = string.Format("No1.{0}【{1}】", CurrentMaxHurtheroname, CurrentmaxHurt);
			}
		}
		else if (m_CurrState == LEVELPROGRESS.CastleBoss)
		{
			ShowState = string.Format(GUIHelper.ParseStringTable(1050117),new object[]{});
			if (m_Boss_Monster_Count >= 1)
			{
				ShowState = string.Format(GUIHelper.ParseStringTable(1050118),new object[]{});
                isMapStatefinish = true;
			}			
		}
		else if (m_CurrState == LEVELPROGRESS.Reward)
		{
			ShowState = GUIHelper.ParseStringTable(1050119);			
		}

		// isMapStatefinish is true only for this one call, so the GUI sees a finished stage only
		// while the current stage's condition holds; the exit state sends an empty string.
		GUIGlobalEvent.Instance().showBloodCastleLevelstate(ShowState,isMapStatefinish);
        if (isMapStatefinish)
        {
            isMapStatefinish = false;
        }		
	}

	void HandleOnTimerOver()
	{
		BloodCastleLevelStop();
	}
	
	void BloodCastleLevelStop()
	{
		// Stopping pauses input for all actors and the reactor, then asks the server for the
		// reward with no extra delay before the UI.
		foreach (Actor actor in ActorManager.Instance().Actors)
		{
			if (actor != null)
			{
				actor.SetInputPaused(true);
			}
		}
		
		_Level.Instance().StopReactor();
		GUIGlobalEvent.Instance().BloodTimePause(true);
		NetworkProxy.SendBloodyCastleGetRewardReq();
		ShowRewarUIDelay = 0f;
	}

    IEnumerator _DelayCopyScore(GlobalEvent.stLevelPrizeParam param)
    {
        yield return 0;
    }

	protected void ChangeState(LEVELPROGRESS state)
	{
		m_CurrState = state;
	}
	
	public override void OnActorDead(Actor actor)
	{
		if (m_CurrState == LEVELPROGRESS.Reward || 
		    m_CurrState == LEVELPROGRESS.exit)
		{
			return;
		}

		if (actor.PlayerType == EPlayerType.Local)
		{
			// Unity's WaitForSeconds uses scaled time, so at 0.33 the 1.5 second wait lasts about
			// 4.5 real seconds before speed returns to normal.
			Time.timeScale = 0.33f;
			_Level.Instance().StartCoroutine(chushengdianRelife());
		}
		if (actor.ActorType == EActorType.Monster)
		{ 
			HandleOnMonsterDead(actor as Monster, -1);
		}
	}

    IEnumerator chushengdianRelife()
    {
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 1;
        yield return new WaitForSeconds(1f);
        // A free rebirth is requested, and RebirthResule then revives the player at RebirthPos.
        NetworkProxy.SendRebirthRequest(ERebirthType.E_REBIRTH_FREE);
    }

	protected override void _ShowMainUI()
	{
		ComponentSingleton<MainBattleUI>.Ins.Show();
		ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.BloodCastle);
		
		ComponentSingleton<BattleHUDUI>.Ins.Show();
		// OnExit sets this back to false.
		ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;

        GUIGlobalEvent.Instance().ActiveLevelStarCounter(false);

	   	// The auto-fight button is only enabled above player level 5.
	   	if (MyPlayerInfo.Instance().Level > 5)
	    {
			GUIGlobalEvent.Instance().SetAutoBtnState(true, GameInfo.Instance().AutoFightType);	
		}
	}
	
	private void BloodCasstleAcquaredExp(GCBloodyCastleAcquaredExpRst msg)
	{
		// The server's running total replaces the local value and is also added into the expected
		// sum on the next rebuild.
		m_CurrExp = (int)msg.totalExpAcquared;
		GUIGlobalEvent.Instance().BloodupdateAddAcquaredExp(m_CurrExp, m_LevelMonstersExpSum);
	}

	public static BloodyCastleCoffinHurtInfo getMaHurtinfo(BloodyCastleCoffinHurtInfo[] infos)
	{
		// An empty array throws on this index; with equal damage the first entry wins because the
		// comparison is strict.
		BloodyCastleCoffinHurtInfo ret = infos[0];
		foreach (var item in infos)
		{
			if (ret.totalHurt < item.totalHurt)
			{
				ret = item;
			}
		}
		return ret;
	}
	private void BloodyCastleCoffinHurtInfoRst(GCBloodyCastleCoffinHurtInfoRst msg)
	{
		BloodyCastleCoffinHurtInfo maxhurtinfo = getMaHurtinfo(msg.hurtInfos);
		CurrentMaxHurtheroname = maxhurtinfo.playerName;
		CurrentmaxHurt = (int)maxhurtinfo.totalHurt;
		showLevelrateInfo();
	}
	
	private void BloodCasstleCoffinReward(GCBloodyCastleCoffinRewardRst rewardinfo)
	{
		string ItemdropStr = string.Empty;
		// Entries whose item ID is not positive or whose config is missing are skipped, and the
		// rest are joined with "、".
		foreach (var iteminfo in rewardinfo.genralItemArr)
		{
			if (iteminfo.itemID > 0)
			{
				ItemConfig tmpCfg =  ItemConfigManager.Instance().GetItemConfigFromCSV(iteminfo.itemID);
				if (tmpCfg != null)
				{
					if (!string.IsNullOrEmpty(ItemdropStr))
					{
						ItemdropStr += "、";
					}
					ItemdropStr += string.Format(GUIHelper.ParseStringTable(1050120),iteminfo.itemNum,tmpCfg.name);
				}
			}
		}	

		string retstr = string.Format(GUIHelper.ParseStringTable(1050121),rewardinfo.rewardPlayerName,ItemdropStr);
		GUIGlobalEvent.Instance().SetBattleHit(retstr);
	}
	

		
	/// <summary>
	/// Seconds showReward waits before the UI: 4 after the boss kill, 0 after OnEnter or a level
	/// stop.
	/// </summary>
	float ShowRewarUIDelay = 0f;
	private void BloodyCastleReward(GCBloodyCastleRewardRst reward)
	{
		// Marking the reward first stops ReconnectedCallback from sending a second request.
		isToReward = true;
        levelstatechange(6);
		_Level.Instance().StartCoroutine(showReward(reward));
	}

	IEnumerator showReward(GCBloodyCastleRewardRst reward)
	{
		yield return new WaitForSeconds(ShowRewarUIDelay);
		if (!ComponentSingleton<BloodCastleRewardUI>.Ins.IsShowAndActive())
		{
			ComponentSingleton<BloodCastleRewardUI>.Ins.Show();
		}

		// The order is normal kills, doors, elite kills, coffins, then bosses.
		int[] monstescount = new int[5]{ m_Curr_LowMonsterCount, m_Castle_door_Count, 
			m_Curr_ElitMonsterCount, m_Blood_CoffinRock_Count ,m_Boss_Monster_Count};
		int ngra = creditstogrades(reward.credits);
        ComponentSingleton<BloodCastleRewardUI>.Ins.delegateQuitLevel = HandleOnQuitLevel;

		GUIGlobalEvent.Instance().BloodyCastleRewardD(monstescount, m_CurrExp,(int)reward.creditsExp,(int)reward.credits, (int)reward.flipNum, ngra,
		                                              reward.exps, reward.golds, reward.items, reward.itemNums, reward.flipCardIndices);
	}
	
	private int creditstogrades(uint credits)
	{
		// Returns the first index i whose threshold at key 310+i is at least the credits; with
		// thresholds 100 and 200, 150 credits give grade 1, and missing entries are skipped.
		for (uint i = 0; i < 7; ++i)
		{
			WorldParConfig parcfg = WorldParConfigManager.Instance().getParConfig(creditsParLevel + i );
			if (parcfg != null)
			{
				if (credits <= parcfg.parValue)
				{
					return (int)i;
				}
			}
		}
		// Credits above every threshold fall back to grade 0.
		return 0;
	}
	
	void HandleOnQuitLevel()
	{
		// Setting exit first makes later level-up, death and rebirth events return early.
		levelstatechange((int)(LEVELPROGRESS.exit));
		NetworkProxy.SendLeaveCopyRequest();
	}

}
