/*
 * Runs the client side of an escort level: a cart monster follows the scene's path flags on a
 * timeline synced to the server, and the local player guards it or raids it depending on
 * GameInfo.m_isEscortOrPlunder. Server notices set the start time and HP. initPathFlag turns the
 * flags into a time table. updateCarPosAndMove places the cart for the elapsed time and arms a
 * timer leading to movesleep and movenextposition, whose arrival event re-enters through
 * HandleOnCustomEvent. A result notice clears iswaring, which ends this cycle and the wheel-sound
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePolicyEscort : GamePolicyBase
{
    /// <summary>
    /// Tag passed to RequestMoveToTarget in movenextposition; HandleOnCustomEvent ignores every
    /// custom event that doesn't carry it, so only the cart's own arrivals advance the path.
    /// </summary>
    private const int STEPTOSTEPEVENTID = 10088;
    /// <summary>
    /// Level length in seconds, used for the countdown shown on the first server notice.
    /// </summary>
    private const int LevelTime = 180;
    private bool m_bEscorter;
    public Monster m_DartCar;
    public int m_PathFlagIndex = -1;
    /// <summary>
    /// Maps each path flag index to the time, in seconds after m_startmovetime, at which the cart
    /// leaves that flag. This is its stay time plus all earlier travel and stay times, built by
    /// initPathFlag.
    /// </summary>
    private Dictionary<int, float> m_PathFlagTimeList = new Dictionary<int, float>();
    private float m_AllDistance;
    private float m_AllTime;
    /// <summary>
    /// Seconds elapsed on the cart's timeline, recomputed from Time.time and m_startmovetime before
    /// each use.
    /// </summary>
    private float m_CurTime;
    /// <summary>
    /// Full goblin and carriage HP from the escort config; zero means not yet loaded, and ratio
    /// updates are skipped to avoid dividing by zero.
    /// </summary>
    private uint m_GoblinsAllHP;
    private uint m_CarriageHP;
    private uint m_CurGoblinsHP;
    private uint m_CurCarriageHP;
    /// <summary>
    /// Revive countdown handed to RebornUI when the local player dies on the escort side.
    /// </summary>
    private uint m_uiRebornTime = 10;
    private EscortResultType m_PlunderResult;
    private bool m_isLooting;
    private bool isMoveing;
    private EscortResultType m_result;
    private DateTime m_EndMoveTime = DateTime.Now;
    /// <summary>
    /// Time.time value back-dated so that Time.time minus it equals the server's elapsed escort
    /// time; set only by EscortObjChangeNtf.
    /// </summary>
    private float m_startmovetime;
    protected GuideArrow m_GuideArrow;
    /// <summary>
    /// Holds the latest cooldown timer armed by updateCarPosAndMove; its finish callback drives
    /// movesleep.
    /// </summary>
    private TimeCoolDown tcd;
    private Coroutine m_MoveSoundCoroutine;
    private string m_RemotePlayerName = string.Empty;
    private E_JOB_TYPE m_RemotePlayerJob = E_JOB_TYPE.MAGICIAN;

    public GamePolicyEscort(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameInfo.Instance().IsSolo = false;

        // Each handler added here is removed in OnExit; the two lists must stay paired, or a
        // handler would keep firing after the level ends.
        GamePlayEvent.Instance().OnCustomEvent += HandleOnCustomEvent;
        GlobalEvent.Instance().OnEscortObjChangeNtf += EscortObjChangeNtf;
        GamePlayEvent.Instance().OnEscortChangeCarDelegate += changeCarActorCfg;
        GlobalEvent.Instance().OnEscortResultNtf += EscortResultNtf;
        GamePlayEvent.Instance().OnMonsterInited += GamePolicyEscort_OnMonsterInited;
    }

    public override void OnExit()
    {
        base.OnExit();
        GamePlayEvent.Instance().OnCustomEvent -= HandleOnCustomEvent;
        GamePlayEvent.Instance().OnEscortChangeCarDelegate -= changeCarActorCfg;
        GlobalEvent.Instance().OnEscortObjChangeNtf -= EscortObjChangeNtf;
        GlobalEvent.Instance().OnEscortResultNtf -= EscortResultNtf;
        GamePlayEvent.Instance().OnMonsterInited -= GamePolicyEscort_OnMonsterInited;
        // The wheel-sound coroutine runs on GameDirector, not on this policy, so it has to be
        // stopped by hand.
        if (m_MoveSoundCoroutine != null)
        {
            GameDirector.Instance().StopCoroutine(m_MoveSoundCoroutine);
            m_MoveSoundCoroutine = null;
        }
    }

    protected override void _ShowMainUI()
    {
        ComponentSingleton<MainBattleUI>.Ins.Show();
        ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.Escort);
        ComponentSingleton<BattleHUDUI>.Ins.Show();
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;

        GUIGlobalEvent.Instance().ActiveLevelStarCounter(false);

        // Auto-fight controls are only enabled for players above level 5.
        if (MyPlayerInfo.Instance().Level > 5)
        {
            GUIGlobalEvent.Instance().SetAutoBtnState(true, GameInfo.Instance().AutoFightType);
        }

        // Before the config totals are known, both bars show zero instead of dividing by zero.
        if (m_GoblinsAllHP == 0 || m_CarriageHP == 0)
        {
            GUIGlobalEvent.Instance().EscortObjChangeNtf(0, 0);
            return;
        }

        GUIGlobalEvent.Instance().EscortObjChangeNtf((float)m_CurGoblinsHP / m_GoblinsAllHP, (float)m_CurCarriageHP / m_CarriageHP);
    }

    private void EscortResultNtf(int result, uint exp, uint gold)
    {
        // Once an escort success or failure is recorded, later result notices are dropped, so the
        // result UI and the cart's death run only once.
        if (m_result == EscortResultType.EscortResult_EscortFail || m_result == EscortResultType.EscortResult_EscortSucc)
        {
            return;
        }
        // The looting flag is sticky: after any plunder result it stays true and is passed to
        // every later result display.
        if (result == (int)(EscortResultType.EscortResult_PlunderSucc) || result == (int)(EscortResultType.EscortResult_PlunderFail))
        {
            m_isLooting = true;
        }
        if (!ComponentSingleton<EscortResultUI>.Ins.IsShow)
        {
            ComponentSingleton<EscortResultUI>.Ins.Show();
        }

        m_result = (EscortResultType)result;

        GUIGlobalEvent.Instance().EscorPolicyshowResult((EscortResultType)result, GameInfo.Instance().m_CurrentEscortId, m_RemotePlayerName, m_RemotePlayerJob, m_isLooting);

        switch (m_result)
        {
            // Failure kills the cart locally, stops the level and forces the goblin bar and
            // blackboard value to zero, whatever HP the last damage notice left.
            case EscortResultType.EscortResult_EscortFail:
                m_DartCar.IsAlive = false;
                m_DartCar.ChangeState(EActorState.Die);
                GamePlayEvent.Instance().ActorDead(m_DartCar);

                BattleHelper.PlayVoice("gebulin3");
                BloodCastleLevelStop();
                iswaring = false;
                m_CurGoblinsHP = 0;
                if (!m_DartCar.m_BlackBoard.HaveIntValue("GoblinsHP"))
                {
                    m_DartCar.m_BlackBoard.AddIntValue("GoblinsHP", (int)m_CurGoblinsHP);
                }
                else
                {
                    m_DartCar.m_BlackBoard.SetIntValue("GoblinsHP", (int)m_CurGoblinsHP);
                }
                GUIGlobalEvent.Instance().EscortObjChangeNtf((float)m_CurGoblinsHP / m_GoblinsAllHP, (float)m_CurCarriageHP / m_CarriageHP);

                break;
            case EscortResultType.EscortResult_PlunderSucc:
            case EscortResultType.EscortResult_PlunderFail:
            case EscortResultType.EscortResult_EscortSucc:
                BloodCastleLevelStop();
                iswaring = false;
                break;
            // Guard results only update the UI above; the level keeps running.
            case EscortResultType.EscortResult_GuardSucc:
            case EscortResultType.EscortResult_GuardFail:
                break;
        }
    }
    /// <summary>
    /// Ends play locally: clearing iswaring halts the cart cycle and sound loop, every actor's
    /// input is paused and the level reactor is stopped.
    /// </summary>
    private void BloodCastleLevelStop()
    {
        iswaring = false;
        foreach (var item in ActorManager.Instance().Actors)
        {
            if (item != null)
            {
                item.SetInputPaused(true );
            }
        }
        _Level.Instance().StopReactor();

    }

    /// <summary>
    /// Handles the server's periodic escort notice: it resyncs the cart's timeline and position,
    /// starts the sound loop, shows the timer once, and turns the total damage into HP bars and
    /// blackboard values.
    /// </summary>
    void EscortObjChangeNtf(uint serTick, uint DurationTime, uint goblingsTotalHurt, uint carrierTotalHurt)
    {
        uint serTickNow = 0;
        uint ReDurationTime = 0;
        uint CurTickDiffer = 0;

        // If the server tick can't be read, the timeline keeps its earlier start time and only HP
        // is updated.
        if (MComm.CommIns.GetSrvTick(ref serTickNow))
        {
            CurTickDiffer = serTick;
            // The tick difference is unsigned, so a notice stamped after the local tick wraps to a
            // huge value; that trips this check and serTick is treated as now.
            if (serTickNow - serTick > 268435455)
            {
                serTick = serTickNow;
            }


            // Elapsed ms equals DurationTime plus the time since the notice was stamped, e.g.
            // serTick 50000, DurationTime 12000, now 50500 gives 12500 ms, so m_startmovetime
            // becomes Time.time minus 12.5.
            ReDurationTime = serTickNow - (serTick - DurationTime);
            m_startmovetime = Time.time - ReDurationTime * 0.001f;
            m_CurTime = Time.time - m_startmovetime;

        }
        if (m_MoveSoundCoroutine == null)
        {
            m_MoveSoundCoroutine = GameDirector.Instance().StartCoroutine(playmoveyinyue());
        }

        if (m_DartCar != null)
        {
            updateCarPosAndMove();
        }
        else
        {
            Logger.LogError("GamepolicyEscort  没有找到物资车对象");
            // With no cart yet, the client reconnects and isfirst is set again so the timer is
            // shown on the next notice.
            Reconnector.Instance(true, false).Reconnect(true, true);
            isfirst = true;
        }
        if (isfirst)
        {
            isfirst = false;
            // DurationTime is in ms as above; the timer shows the seconds left, not below zero.
            uint elapsedSec = DurationTime / 1000u;
            uint LeveltimeNow = elapsedSec < LevelTime ? LevelTime - elapsedSec : 0u;
            if (!GameInfo.Instance().m_isEscortOrPlunder)
            {
                // The raiding side always gets a 120-second timer, not the synced remainder.
                LeveltimeNow = 120;
            }
            GUIGlobalEvent.Instance().ShowLevelTimer(LeveltimeNow, ELevelType.Unknow);
        }

        // The HP totals are loaded here as well, for notices that arrive before the cart monster
        // has read its config.
        if (m_GoblinsAllHP <= 0 || m_CarriageHP <= 0)
        {
            EscortConfig cfg =
                CratedropsForEscortcfgManager.Instance().getEscortcfg(GameInfo.Instance().m_CurrentEscortId);
            if (cfg != null)
            {
                m_GoblinsAllHP = cfg.GoblinsHP;
                m_CarriageHP = cfg.CarriageHP;
            }
            else
            {
                Logger.LogError(
                    string.Format("EscortObjChangeNtf(): 护送物资 id（{0}） 获取不到正确的config",
                        GameInfo.Instance().m_CurrentEscortId));
            }
        }
       
        if (m_GoblinsAllHP == 0 || m_CarriageHP == 0)
        {
            GUIGlobalEvent.Instance().EscortObjChangeNtf(0, 0);
            return;
        }

        // Damage is clamped so HP never goes negative, e.g. a total of 1000 with 1200 damage gives
        // 0.
        m_CurGoblinsHP = (m_GoblinsAllHP > goblingsTotalHurt) ? (m_GoblinsAllHP - goblingsTotalHurt) : 0;
        m_CurCarriageHP = (m_CarriageHP > carrierTotalHurt) ? (m_CarriageHP - carrierTotalHurt) : 0;

        GUIGlobalEvent.Instance().EscortObjChangeNtf((float)m_CurGoblinsHP / m_GoblinsAllHP, (float)m_CurCarriageHP / m_CarriageHP);
        if (m_DartCar == null)
        {
            return;
        }
        // The blackboard needs AddIntValue for a new key and SetIntValue for an existing one,
        // hence each check.
        if (!m_DartCar.m_BlackBoard.HaveIntValue("GoblinsHP"))
        {
            m_DartCar.m_BlackBoard.AddIntValue("GoblinsHP", (int)m_CurGoblinsHP);

        }
        else
        {
            m_DartCar.m_BlackBoard.SetIntValue("GoblinsHP", (int)m_CurGoblinsHP);
        }
        if (!m_DartCar.m_BlackBoard.HaveIntValue("CarriageHP"))
        {
            m_DartCar.m_BlackBoard.AddIntValue("CarriageHP", (int)m_CurCarriageHP);
        }
        else
        {
            m_DartCar.m_BlackBoard.SetIntValue("CarriageHP", (int)m_CurCarriageHP);
        }
    }

    public override void OnPlayerInited(Actor actor)
    {
        // A player already in initplayerlist is being revived in the field, so the team and name
        // setup below is skipped.
        if (initplayerlist.ContainsKey(actor.ID))
        {
            //野外战斗复活
            base.OnPlayerInited(actor);
            return;
        }
        base.OnPlayerInited(actor);
        if (actor.PlayerType == EPlayerType.AIRemote)
        {
            var aiRemote = actor as AIRemotePlayer;
            // An AI clone joins its master's side: team 1 if the master is the local player,
            // otherwise team 2.
            if (aiRemote.CloneMaster != null)
            {
                if (aiRemote.CloneMaster.PlayerType == EPlayerType.Local)
                {
                    aiRemote.ActorData.TeamID = 1;
                }
                else
                {
                    aiRemote.ActorData.TeamID = 2;
                }
            }
        }
        else if (actor.PlayerType == EPlayerType.Remote) //CreateRemote的时候，TeamID还没有赋值
        {
            // The remote player's name and job are kept for the result screen in EscortResultNtf.
            var info = PlayerInfoManager.Instance().GetPlayerInfo(actor.ID);
            if (info != null)
            {
                m_RemotePlayerName = info.Name;
                m_RemotePlayerJob = (E_JOB_TYPE)info.JobType;
                if (GameInfo.Instance().m_isEscortOrPlunder)
                {
                    string hit = StringTable.GetString(EStrCategory.LevelHint, 5073);
                    string s = string.Format(hit, m_RemotePlayerName);
                    GUIGlobalEvent.Instance().SetBattleHit(s);
                }
            }
        }
    }

    public override void SpawnLoalPlayer()
    {
        Vector3 pos;
        // The escort side enters at Entry[0] and the raiding side at Entry[1]; both use
        // EntryYaw[0].
        if (GameInfo.Instance().m_isEscortOrPlunder)
        {
            pos = m_LevelConfig.Entry[0];
        }
        else
        {
            pos = m_LevelConfig.Entry[1];
        }
        //保证目前只有一个本地玩家
        ActorHelper.CreateLocalPlayer(MyPlayerInfo.Instance().ID, pos, Quaternion.AngleAxis(m_LevelConfig.EntryYaw[0], Vector3.up));
    }

    public override void SpawnRemotePlayers()
    {
        Vector3 pos;
        if (GameInfo.Instance().m_isEscortOrPlunder)
        {
            pos = m_LevelConfig.Entry[0];
        }
        else
        {
            pos = m_LevelConfig.Entry[1];
        }
        // All remote players spawn at the same entry as the local player; players flagged as
        // having left are skipped.
        foreach (PlayerInfo ai in PlayerInfoManager.Instance().Dict.Values)
        {
            if (ai.IsLeaved)
            {
                Logger.Log("Player is leave:" + ai.ID);
                continue;
            }

            Logger.Log("Spawn remote player:" + ai.ID);
            ActorHelper.CreateRemotePlayer(ai.ID, pos, Quaternion.identity, ai.IsRobot ? "AIRemotePlayer" : "RemotePlayer", null);
        }
    }

    IEnumerator playmoveyinyue()
    {
        // Every 3 seconds while the level runs, plays a random wheel sound at the cart if it is
        // moving; Random.Range with ints excludes the upper bound, so the index is 1 or 2.
        while (iswaring)
        {
            if (isMoveing)
            {
                if (m_DartCar != null)
                {
                    int index = UnityEngine.Random.Range(1, 3);
                    string aioname = String.Format("chelun{0}", index);
                    var wheelchelun = BattleHelper.PlaySFX(aioname, m_DartCar.Position, null);

                }
            }
            yield return new WaitForSeconds(3f);
        }
    }

    /// <summary>
    /// Called when the cart reaches the flag it was sent to. It advances the flag index, plays stop
    /// cues at short halts, then hands back to updateCarPosAndMove, which re-derives the index and
    /// position from the timeline.
    /// </summary>
    private void HandleOnCustomEvent(Actor actor, int iEventID)
    {
        if (STEPTOSTEPEVENTID != iEventID)
        {
            return;
        }

        // Nothing moves until the HP totals are known.
        if (m_GoblinsAllHP <= 0)
        {
            return;
        }

        if (actor.ID != m_DartCar.ID)
        {
            return;
        }

        ++m_PathFlagIndex;

        // When there is no flag after this one, the cart has reached the end of its path and the
        // cycle stops here.
        if (!m_PathFlagTimeList.ContainsKey(m_PathFlagIndex + 1))
        {
            return;
        }

        PathFlag pathFlag = PathFlag.PathFlags[m_PathFlagIndex];

        if (pathFlag == null)
        {
            return;
        }

        if (isMoveing)
        {
            // Stop cues play only when the cart was moving and the flag holds it for between 0 and
            // 25 seconds, both bounds exclusive; the voice plays only within 20 units of the local
            // player.
            if (pathFlag.StayTime > 0 && pathFlag.StayTime < 25)
            {
                BattleHelper.PlaySFX("yayun_boss");
                if (GameInfo.Instance().m_isEscortOrPlunder)
                {
                    string hit = StringTable.GetString(EStrCategory.LevelHint, 5074);
                    GUIGlobalEvent.Instance().SetBattleHit(hit);
                }
                if (isRange(m_DartCar.Position, 20))
                {
                    BattleHelper.PlayVoice("gebulin1");
                }
            }
        }

        // isMoveing is cleared so updateCarPosAndMove starts from a stopped state.
        isMoveing = false;
        updateCarPosAndMove();

    }

    /// <summary>
    /// Timer callback from updateCarPosAndMove: plays a voice on leaving a flag with a stay over 5
    /// seconds when the local player is within 15 units, then sends the cart on.
    /// </summary>
    void movesleep()
    {
        if (!iswaring)
        {
            return;
        }

        if (m_PathFlagIndex >=PathFlag.PathFlags.Count)
        {
            return;
        }

        PathFlag pathFlag = PathFlag.PathFlags[m_PathFlagIndex];
        if ((pathFlag.StayTime > 5) && isRange(m_DartCar.Position, 15) && !isMoveing)
        {
            BattleHelper.PlayVoice("gebulin2");

        }
        isMoveing = true;

        movenextposition();
    }



    /// <summary>
    /// True only when a local player exists and is strictly closer than dis to pos.
    /// </summary>
    bool isRange(Vector3 pos,float dis)
    {
        if (ActorManager.Instance().LocalPlayer == null)
        {
            return false;
        }
        Vector3 localplayerpos = ActorManager.Instance().LocalPlayer.Position;
        
        return Vector3.Distance(pos, localplayerpos) < dis;
        
    }

    /// <summary>
    /// Hides the guide arrows for flags 0 to m_PathFlagIndex; the loop stops at the first later
    /// index, and absent or null entries are skipped.
    /// </summary>
    void updatePathArrow()
    {

        for (int i = 0; i < PathFlag.PathFlags.Count; i++)
        {
            
            if (i <= m_PathFlagIndex)
            {
                if (arrowlist.ContainsKey(i) && arrowlist[i] != null)
                {
                    arrowlist[i].SetActive(false);
                }
            }
            else
                break;
        }
    }


    /// <summary>
    /// Guide arrows by flag index. On the escort side key i-1 holds an arrow at flag i-1 aimed at
    /// flag i; on the raiding side key i holds one at flag i aimed back at flag i-1.
    /// </summary>
    private Dictionary<int, GameObject> arrowlist = new Dictionary<int, GameObject>();
    /// <summary>
    /// Cleared by BloodCastleLevelStop; every movement, timer and sound step checks it first.
    /// </summary>
    private bool iswaring = true;
    /// <summary>
    /// Builds the time table from the cart's Speed, so it must run after m_DartCar is set. E.g.
    /// stays of 2 s and 3 s with 10 units between flags at speed 5 give 0→2 and 1→2+2+3=7.
    /// </summary>
    void initPathFlag()
    {
        arrowlist.Clear();
        if (PathFlag.PathFlags.Count <= 0)
        {
            Logger.LogError("GamepolicyEscort: 场景物资车 寻路点未初始化完成");
        }
        m_PathFlagTimeList.Clear();
        m_AllDistance = 0;
        // Entry 0 holds only the first flag's stay, because the cart starts on that flag.
        m_PathFlagTimeList.Add(0, PathFlag.GetPathFlag(0).StayTime);
      
        float time = PathFlag.GetPathFlag(0).StayTime;
        float dis = 0;
        for (int i = 1; i < PathFlag.PathFlags.Count; ++i)
        {
            
            dis = Vector3.Distance(PathFlag.PathFlags[i].transform.position,
                         PathFlag.PathFlags[i - 1].transform.position);
            time += (dis / m_DartCar.Speed) + (PathFlag.GetPathFlag(i).StayTime);

            m_PathFlagTimeList.Add(i, time);
            if (GameInfo.Instance().m_isEscortOrPlunder)
            {
                arrowlist.Add(i - 1, _CreateIndicateArrow(PathFlag.PathFlags[i - 1].transform.position,
                    PathFlag.PathFlags[i].transform));
            }
            else
            {
                arrowlist.Add(i, _CreateIndicateArrow(PathFlag.PathFlags[i].transform.position,
                    PathFlag.PathFlags[i - 1].transform.transform));
            }
        }
    }


    /// <summary>
    /// Sorts new monsters. The cart gets the custom move state, team, full HP, HUD and path table.
    /// Any other monster joins the side opposing the local player, with an enemy indicator and, on
    /// the escort side, a hint.
    /// </summary>
    void GamePolicyEscort_OnMonsterInited(Monster m)
    {
        m.FirstVisibled();

        if (m.MonsterType == EMonsterType.EscortCar)
        {
            m_DartCar = m;
            // The cart is given DartCarStateMove in place of its default move state.
            m_DartCar.SetState(EActorState.Move, new DartCarStateMove(m_DartCar));
            if (GameInfo.Instance().m_isEscortOrPlunder)
            {
                m_DartCar.ActorData.TeamID = 1;
            }
            else
            {
                m_DartCar.ActorData.TeamID = 2;
            }

            m_DartCar.Mark = 1;
                // HP, blackboard values and HUD are set only for a positive escort id.
                if (GameInfo.Instance().m_CurrentEscortId > 0)
                {
                    EscortConfig cfg =
                        CratedropsForEscortcfgManager.Instance().getEscortcfg(GameInfo.Instance().m_CurrentEscortId);

                    if (cfg != null)
                    {
                        m_GoblinsAllHP = cfg.GoblinsHP;
                        m_CarriageHP = cfg.CarriageHP;
                        m_CurGoblinsHP = m_GoblinsAllHP;
                        m_CurCarriageHP = m_CarriageHP;
                        if (!m_DartCar.m_BlackBoard.HaveIntValue("GoblinsHP"))
                        {
                            m_DartCar.m_BlackBoard.AddIntValue("GoblinsHP", (int)m_GoblinsAllHP);

                        }
                        else
                        {
                            m_DartCar.m_BlackBoard.SetIntValue("GoblinsHP", (int)m_GoblinsAllHP);
                        }
                        if (!m_DartCar.m_BlackBoard.HaveIntValue("CarriageHP"))
                        {
                            m_DartCar.m_BlackBoard.AddIntValue("CarriageHP", (int)m_CarriageHP);
                        }
                        else
                        {
                            m_DartCar.m_BlackBoard.SetIntValue("CarriageHP", (int)m_CarriageHP);
                        }
                        GUIGlobalEvent.Instance().EscortObjChangeNtf((float)m_CurGoblinsHP / m_GoblinsAllHP, (float)m_CurCarriageHP / m_CarriageHP);
                    }
                    else
                    {
                        Logger.LogError("镖车:" + GameInfo.Instance().m_CurrentEscortId + " 没有对应配置!");
                    }
                    GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, m_DartCar.HeadTransform, m_DartCar.ID, (BattleHUDUI.E_HUDColor_Type)(GameInfo.Instance().m_isEscortOrPlunder ? 1 : 0), BattleHUDUI.E_HUDFrame_Type.EscortDartCar, m_DartCar.MonsterCfg.Name);
                    ComponentSingleton<BattleHUDUI>.Ins.ShowPVPIndicator(Camera.main, m_DartCar.ID, m_DartCar.transform, GameInfo.Instance().m_isEscortOrPlunder ? UIEnemyIndicator.E_INDICATOR_PVP_TYPE.PAODUIJIUZHUXUANZHUAN : UIEnemyIndicator.E_INDICATOR_PVP_TYPE.PAODUIQIANGZHUXUANZHUAN, E_JOB_TYPE.MAGICIAN, string.Empty);
                }

            initPathFlag();
            // Positioning waits until the first server notice has cleared isfirst, since before
            // that m_startmovetime doesn't describe the server timeline.
            if (!isfirst)
            {
                if ((m_DartCar != null))
                {
                    updateCarPosAndMove();
                }
            }



        }
        else
        {
            if (GameInfo.Instance().m_isEscortOrPlunder)
            {

                m.ActorData.TeamID = 2;
            }
            else
            {
                m.ActorData.TeamID = 1;
            }
            if (!m.MonsterCfg.Isitem)
            {
                ComponentSingleton<BattleHUDUI>.Ins.ShowEnemyIndicator(Camera.main, m.ID, m.Transform);
            }


            if (!m.MonsterCfg.Isitem)
            {
                if (GameInfo.Instance().m_isEscortOrPlunder)
                {
                    string hit = StringTable.GetString(EStrCategory.LevelHint, 5072);
                    GUIGlobalEvent.Instance().SetBattleHit(hit);
                }
            }
        }


    }

    /// <summary>
    /// Switches the cart to the next actor config id (current id plus one), resets its move state
    /// and resyncs its position to the timeline.
    /// </summary>
    public void changeCarActorCfg()
    {
        int id = m_DartCar.m_ActorConfigID + 1;
        var actorCfg = ActorConfigManager.Instance().GetActorConfig(id);
        if (m_DartCar != null)
        {

            m_DartCar.ActorCfg = actorCfg;
        }
        m_DartCar.ResetMoveState();
        updateCarPosAndMove();
    }

    /// <summary>
    /// Returns the last flag the cart has reached on the timeline, found as the first flag whose
    /// arrival time (departure minus stay) is still ahead, minus one, floored at 0. With the table
    /// 0→2, 1→7 and stays 2 and 3, 3 s gives 0 and 5 s gives 1. It returns -1 when the table is
    /// empty, after building it if flags exist.
    /// </summary>
    int getCarPathFlagid()
    {
        if (m_PathFlagTimeList.Count <= 0)
        {
            if (PathFlag.PathFlags.Count <= 0)
            {
                Logger.LogError("GamepolicyEscort: 场景物资车 寻路点未初始化完成");
            }
            else
            {
                initPathFlag();
            }
            return -1;
        }
        m_CurTime = Time.time - m_startmovetime;

        for (int i = 0; i < m_PathFlagTimeList.Count; ++i)
        {
            if (m_CurTime < (m_PathFlagTimeList[i] - PathFlag.GetPathFlag(i).StayTime))
            {
                return (i - 1) > 0 ? i - 1 : 0;
            }
        }

        // Past every arrival time, the last flag is returned.
        return m_PathFlagTimeList.Count - 1;
    }


    public override void OnActorDead(Actor actor)
    {
        // Only a local player on the escort side gets the union revive screen; other deaths are
        // ignored here.
        if (actor.PlayerType == EPlayerType.Local && GameInfo.Instance().m_isEscortOrPlunder)
        {
            ComponentSingleton<RebornUI>.Ins.Show();
            ComponentSingleton<RebornUI>.Ins.SetRebornType(E_RebornType.Union, m_uiRebornTime);
            RefreshReboinUIInfo();
        }
    }


    /// <summary>
    /// Places the cart where the timeline says it should be and arms a timer for the next leg.
    /// </summary>
    void updateCarPosAndMove()
    {
        if (!iswaring)
        {
            return;
        }

        int index = getCarPathFlagid();
        if (index < 0)
        {
            return;
        }
        if (m_PathFlagIndex != index)
        {
            m_PathFlagIndex = index;
        }
        // At the final flag there is no leg to schedule, so nothing is armed.
        if (!m_PathFlagTimeList.ContainsKey(m_PathFlagIndex + 1))
        {
            return;
        }
        updatePathArrow();
        // Past the departure time the cart is mid-leg: its offset is elapsed time since departure
        // times Speed along the leg's direction, e.g. departure 2 s, now 3 s, speed 5 gives 5
        // units. It is sent on almost at once.
        if (m_CurTime > m_PathFlagTimeList[index])
        {
            Vector3 pos = ((PathFlag.GetPathFlag(index + 1).transform.position
                            - PathFlag.GetPathFlag(index).transform.position).normalized)
                          * ((m_CurTime - m_PathFlagTimeList[index]) * (m_DartCar.Speed));

            // Teleports only if the cart is more than 2 units off the computed spot, so small
            // drift doesn't cause visible snaps.
            if (Vector3.Distance((m_DartCar.Position),((PathFlag.GetPathFlag(index).transform.position + pos)))>2)
            {
                m_DartCar.OnTeleport(PathFlag.GetPathFlag(index).transform.position + pos);
            }
           tcd = TimeCoolDown.Begin(m_DartCar.gameObject, 0.01f);
            tcd.OnFinish = () =>
            {
                movesleep();

            };
        }
        else
        {
            // Still within the stay: the cart is snapped to the flag if more than 2 units away and
            // released when the stay ends.
            if (Vector3.Distance(m_DartCar.Position,(PathFlag.GetPathFlag(index).transform.position))>2)
            {
                m_DartCar.OnTeleport(PathFlag.GetPathFlag(index).transform.position);
            }
            tcd = TimeCoolDown.Begin(m_DartCar.gameObject, m_PathFlagTimeList[index] - m_CurTime);
            tcd.OnFinish = () =>
            {
                movesleep();

            };
        }

    }

    /// <summary>
    /// Sends the cart toward the next flag, tagging the request with STEPTOSTEPEVENTID so its
    /// arrival comes back through HandleOnCustomEvent.
    /// </summary>
    void movenextposition()
    {
        if (!iswaring)
        {
           
            return;
        }

        if (!m_PathFlagTimeList.ContainsKey(m_PathFlagIndex + 1))
        {
           
            return;
        }

        isMoveing = true;

        m_DartCar.ActorEvent.RequestMoveToTarget(PathFlag.PathFlags[m_PathFlagIndex + 1].transform.position,
            m_DartCar.ActorData.Speed, STEPTOSTEPEVENTID);
    }

    /// <summary>
    /// True until the first server notice; it gates the one-time timer display and the cart
    /// positioning in GamePolicyEscort_OnMonsterInited.
    /// </summary>
    bool isfirst =true;
    /// <summary>
    /// Beyond the base update nothing happens per frame; cart movement is driven by timers and
    /// move-arrival events.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (!iswaring)
        {
            return;
        }
        if (m_GoblinsAllHP <= 0)
        {
            return;
        }
    }

    /// <summary>
    /// Spawns a guide arrow at position facing targetransform; returns null if the prefab can't be
    /// loaded, and callers store that null.
    /// </summary>
    public GameObject _CreateIndicateArrow(Vector3 position, Transform targetransform)
    {
        GameObject prefab = Resources.Load("Prefabs/VFX/common/jiantou_02") as GameObject;
        if (prefab == null)
        {
            Logger.LogError("Failed to find Prefabs/VFX/common/jiantou_02");
            return null;
        }

        GameObject go = UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity);
        go.name = "GuideArrow";
        go.transform.LookAt(targetransform);

        return go;
    }


    /// <summary>
    /// Variants of the local player are always team 1. The escort side gets a Yayun AI and the
    /// raiding side a Qiang AI aimed at the cart, chosen by actor config id.
    /// </summary>
    public override void OnPlayerVariantCreated(Actor actor, int iTeamID = -1)
    {
        base.OnPlayerVariantCreated(actor, 1);
        if (actor == ActorManager.Instance().LocalPlayer)
        {
            if (GameInfo.Instance().m_isEscortOrPlunder)
            {
                actor.ActorData.TeamID = 1;
                EscortTransAutoFightAI(actor);
            }
            else
            {
                actor.ActorData.TeamID = 1;
                PlunderTransAutoFightAI(actor);
                actor.ActorData.Enemy = m_DartCar;
            }

        }
    }

    /// <summary>
    /// The local player is always team 1 and gets an auto-fight AI by job. On the raiding side its
    /// enemy is set to the cart, which may still be null if the cart hasn't spawned.
    /// </summary>
    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, 1);
        if (actor == ActorManager.Instance().LocalPlayer)
        {
            if (GameInfo.Instance().m_isEscortOrPlunder)
            {
                actor.ActorData.TeamID = 1;
                EscortAutoFightAI(actor);
            }
            else
            {
                actor.ActorData.TeamID = 1;
                PlunderAutoFightAI(actor);
                actor.ActorData.Enemy = m_DartCar;
            }

        }

    }

    public override void OnRemotePlayerCreated(Actor actor, int iTeamID = -1)
    {
        // Clones of the local player join team 1 without an indicator; every other remote player
        // is team 2 with an enemy PVP indicator.
        if (actor.CloneMaster != null && actor.CloneMaster.PlayerType == EPlayerType.Local)
        {
            actor.ActorData.TeamID = 1;
            base.OnRemotePlayerCreated(actor, 1);
            return;
        }

        actor.ActorData.TeamID = 2;
        base.OnRemotePlayerCreated(actor, 2);
        ComponentSingleton<BattleHUDUI>.Ins.ShowPVPIndicator(Camera.main, actor.ID, actor.transform, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.ENEMY, actor.JobCfg.JobType, string.Empty);
    }

    public override PlayerInfo HandleOnPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    {
        // On the escort side each appearing player's union member index is set to 1 before the
        // base handling.
        if (GameInfo.Instance().m_isEscortOrPlunder)
        {
            info.unionFightMemberIndex = 1;
        }
        return base.HandleOnPlayerAppear(info, petData, uiPetInstID);
    }

    protected void EscortTransAutoFightAI(Actor actor)
    {
        string str = "Reactables/AI/YaYun/YayunDarkAI";
        // Config ids 101 to 106 pick an element AI; any other id keeps the Dark default.
        switch (actor.ActorCfg.ID)
        {
            case 101:
                str = "Reactables/AI/YaYun/YayunFireAI";
                break;
            case 102:
                str = "Reactables/AI/YaYun/YayunEarthAI";
                break;
            case 103:
                str = "Reactables/AI/YaYun/YayunWindAI";
                break;
            case 104:
                str = "Reactables/AI/YaYun/YayunWaterAI";
                break;
            case 105:
                str = "Reactables/AI/YaYun/YayunLightAI";
                break;
            case 106:
                str = "Reactables/AI/YaYun/YayunDarkAI";
                break;
        }
        actor.ReactableAI = str;
    }

    protected void PlunderTransAutoFightAI(Actor actor)
    {
        string str = "Reactables/AI/YaYun/QiangDarkAI";
        switch (actor.ActorCfg.ID)
        {
           // Same id mapping as EscortTransAutoFightAI, but with Qiang AI paths; unknown ids fall
           // back to Dark.
           case 101:
                str = "Reactables/AI/YaYun/QiangFireAI";
                break;
            case 102:
                str = "Reactables/AI/YaYun/QiangEarthAI";
                break;
            case 103:
                str = "Reactables/AI/YaYun/QiangWindAI";
                break;
            case 104:
                str = "Reactables/AI/YaYun/QiangWaterAI";
                break;
            case 105:
                str = "Reactables/AI/YaYun/QiangLightAI";
                break;
            case 106:
                str = "Reactables/AI/YaYun/QiangDarkAI";
                break;
        }
        actor.ReactableAI = str;
    }

    protected void EscortAutoFightAI(Actor actor)
    {
        // A job outside the four handled here leaves ReactableAI unchanged.
        if (actor.JobCfg.JobType == E_JOB_TYPE.WARRIOR)
        {
            actor.ReactableAI = "Reactables/AI/YaYun/YayunAutoFight_Warrior";
        }
        else
        {
            if (actor.JobCfg.JobType == E_JOB_TYPE.MAGICIAN)
            {
                actor.ReactableAI = "Reactables/AI/YaYun/YayunAutoFight_Magician";
                return;
            }

            if (actor.JobCfg.JobType == E_JOB_TYPE.ARCHER)
            {
                actor.ReactableAI = "Reactables/AI/YaYun/YayunAutoFight_Archer";
            }
            else
            {
                if (actor.JobCfg.JobType == E_JOB_TYPE.CIKE)
                    actor.ReactableAI = "Reactables/AI/YaYun/YayunAutoFight_Cike";
            }
        }
    }

    protected void PlunderAutoFightAI(Actor actor)
    {
        // Same job mapping as EscortAutoFightAI with Qiang paths; unhandled jobs keep their
        // current AI.
        if (actor.JobCfg.JobType == E_JOB_TYPE.WARRIOR)
        {
            actor.ReactableAI = "Reactables/AI/YaYun/QiangAutoFight_Warrior";
        }
        else
        {
            if (actor.JobCfg.JobType == E_JOB_TYPE.MAGICIAN)
            {
                actor.ReactableAI = "Reactables/AI/YaYun/QiangAutoFight_Magician";
                return;
            }

            if (actor.JobCfg.JobType == E_JOB_TYPE.ARCHER)
            {
                actor.ReactableAI = "Reactables/AI/YaYun/QiangAutoFight_Archer";
            }
            else
            {
                if (actor.JobCfg.JobType == E_JOB_TYPE.CIKE)
                    actor.ReactableAI = "Reactables/AI/YaYun/QiangAutoFight_Cike";
            }
        }
    }
}
