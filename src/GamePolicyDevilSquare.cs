/*
 * Runs the Devil Square wave mode as a state machine that Update advances on timers and that
 * server and UI events also steer. Each wave first reports the previous region's end to the
 * server, waits for a success reply, spawns the monsters configured for the new wave, and moves on
 * once every monster is dead. If there is no config for the next wave, the run moves to AllDone. A
 * failed region-end reply clears every monster, asks the server to resync, and respawns the
 * surviving monsters it reports. The server's reward message shows the clearing screen, then the
 * lottery, whose closing leaves the copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePolicyDevilSquare : GamePolicyBase
{
    public GamePolicyDevilSquare(LevelConfig cfg)
        : base(cfg)
    {}

    /// <summary>
    /// _GotoNextState adds one to the enum value, so WaveStart, SpawnMonsters, Battle and WaveEnd
    /// must stay consecutive and in this order. WaveEnd itself is left through explicit _GotoState
    /// calls.
    /// </summary>
    protected enum ESubState
    {
        Unknow,
        WaveStart,
        SpawnMonsters,
        Battle,
        WaveEnd,
        RegionEndFailed,
        AllDone,

        Max,
    }

    /// <summary>
    /// Remaining level time shown in the wave hint; the Battle state counts it down, and the
    /// server's time-limit event overwrites it.
    /// </summary>
    private float m_fTime;
    /// <summary>
    /// Level/10 - 1, so a level-37 player gets 3 - 1 = 2; this selects the wave config table.
    /// </summary>
    private int m_iDevilLevel;
    /// <summary>
    /// Starts at 0 and is set to the acknowledged region + 1, so region 0's success makes it 1, and
    /// wave 1's config is spawned next.
    /// </summary>
    private int m_iWave;
    private ESubState m_eSubState;
    private float m_fStateElapsed;
    private DevilSquareWaveConfig m_WaveConfig;
    private bool m_bRegionEndSucceed;
    private bool m_bRegionEndFailed;
    /// <summary>
    /// Reset to 0 on entering RegionEndFailed and increased by every successful spawn; it tells
    /// that state whether the resync brought anything back.
    /// </summary>
    private int m_iRegionEndMonsterSpawned;
    /// <summary>
    /// Makes sure the forced reward request is sent only once per failed resync.
    /// </summary>
    private bool m_bForceEnd;
    /// <summary>
    /// Kept so the lottery can be fed once the player collects the clearing rewards.
    /// </summary>
    private GCMobileDevilSquareFightRewardRst m_DevilSquareReward;

    public override void OnEnter()
    {
        base.OnEnter();

        // OnExit removes each of these six handlers again.
        GamePlayEvent.Instance().OnRegionEndRst += this.GamePolicyDevilSquare_OnRegionEndRst;
        GlobalEvent.Instance().OnCopyFightTimeLimit += this.GamePolicyDevilSquare_OnCopyFightTimeLimit;
        GlobalEvent.Instance().OnDevilSquareFightRewardRst += this.GamePolicyDevilSquare_OnDevilSquareFightRewardRst;
        GUIGlobalEventHandler.Instance().OnDevilSquareLotteryCloseDelegate += this.GamePolicyDevilSquare_OnDevilSquareLotteryCloseDelegate;
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards += this.GamePolicyDevilSquare_OnLevelClearingGetRewards;
        GlobalEvent.Instance().OnMonsterInfoRefreshed += this.GamePolicyDevilSquare_OnMonsterInfoRefreshed;

        m_iDevilLevel = MyPlayerInfo.Instance().Level / 10 - 1;

        m_fTime = GameInfo.Instance().LevelLeftTime;

        GUIGlobalEvent.Instance().ShowMissionHUD(null, null);

        _GotoState(ESubState.WaveStart);
    }

    private void GamePolicyDevilSquare_OnMonsterInfoRefreshed()
    {
        // Only reacts while waiting for a resync after a failed region end. It respawns monsters
        // of the current wave that the server still marks to be born with HP left, each after a
        // random 0.1–0.5 s delay.
        if (m_eSubState == ESubState.RegionEndFailed)
        {
            foreach (BasicMonsterInfo basicMsg in MonsterSpawner.ms_dictBasicMonsterInfo.Values)
            {
                if (basicMsg.monsterRegion == m_iWave && basicMsg.isToBorn && basicMsg.monsterHp > 0)
                {
                    // A random XZ direction is normalized and scaled, placing the monster 8 to 15
                    // units from the world origin.
                    Vector3 pos = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f));
                    pos.Normalize();
                    pos = pos * UnityEngine.Random.Range(8f, 15f);
                    GameDirector.Instance().StartCoroutine(_SpawnMonster((int)basicMsg.monsterTypeID, pos, UnityEngine.Random.Range(0.1f, 0.5f)));
                }
            }
        }
    }

    protected override void _ShowMainUI()
    {
        ComponentSingleton<MainBattleUI>.Ins.Show();
        ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.Tower);
        ComponentSingleton<BattleHUDUI>.Ins.Show();
        // The auto-fight button is only shown above level 5.
        if (MyPlayerInfo.Instance().Level > 5)
            GUIGlobalEvent.Instance().SetAutoBtnState(true, GameInfo.Instance().AutoFightType);
    }

    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, iTeamID);

        _UseNoSkillAutoFightAI(actor);
    }

    private void GamePolicyDevilSquare_OnRegionEndRst(bool bSucceed, int iRegion)
    {
        if (bSucceed)
        {
            m_bRegionEndSucceed = true;
            // The wave counter follows the server's region number, not a local increment; the
            // WaveStart state will not advance until this flag is set.
            m_iWave = iRegion + 1;
            string strHint = StringTable.GetString(EStrCategory.OperationFeedback, 1007024);
            strHint = string.Format(strHint, m_iWave);
            GUIGlobalEvent.Instance().SetDevilSquareForMainUIData(strHint, (int)m_fTime);
        }
        else
        {
            Logger.LogError("GamePolicyDevilSquare_OnRegionEndRst failed. region:" + iRegion);
            _GotoState(ESubState.RegionEndFailed);
        }
    }

    private void GamePolicyDevilSquare_OnCopyFightTimeLimit(float fTime, float fLeftTime)
    {
        m_fTime = fLeftTime;
    }

    protected void _GotoNextState()
    {
        // Relies on the enum order; for example, Battle + 1 is WaveEnd.
        _GotoState(m_eSubState + 1);
    }

    protected void _GotoState(ESubState eState)
    {
        m_fStateElapsed = 0f;
        m_eSubState = eState;

        if (m_eSubState == ESubState.WaveStart)
        {
            // Cleared before the request so that a reply from an earlier wave cannot release this
            // WaveStart.
            m_bRegionEndSucceed = false;
            NetworkProxy.SendRegionEnd((ushort)m_iWave);
            string strHint = StringTable.GetString(EStrCategory.OperationFeedback, 1007023);
            // Sent while m_iWave still holds the finished wave, so the hint shows m_iWave + 1.
            // After wave 2, for example, it shows 3.
            strHint = string.Format(strHint, m_iWave + 1);
            GameDirector.Instance().StartCoroutine(_DelayShowWaveHint(strHint));
        }
        else if (m_eSubState == ESubState.SpawnMonsters)
        {
            // Uses the m_iWave set by the success reply. A missing config only logs, and the state
            // machine still reaches Battle with no monsters.
            m_WaveConfig = TSingleton<DevilSquareConfigManager>.Instance().GetWaveCfg(m_iDevilLevel, m_iWave);
            if (m_WaveConfig == null)
                Logger.LogError("WaveConfig is null DevilLevel:" + m_iDevilLevel + " Wave:" + m_iWave);
            else
                _SpawnMonsters();
        }
        else if (m_eSubState == ESubState.WaveEnd)
        {
            // Enters AllDone straight away when there is no next wave. Otherwise Update returns to
            // WaveStart after one second.
            if (_IsAllDone())
                _GotoState(ESubState.AllDone);
        }
        else if (m_eSubState == ESubState.RegionEndFailed)
        {
            m_bRegionEndFailed = true;
            m_iRegionEndMonsterSpawned = 0;
            MonsterSpawner.ms_dictBasicMonsterInfo.Clear();
            // A fresh enumerator is taken for each removal because removing from the collection
            // while iterating it would invalidate the enumerator.
            while (ActorManager.Instance().Monsters.Count > 0)
            {
                var enume = ActorManager.Instance().Monsters.GetEnumerator();
                if (!enume.MoveNext()) break;
                ActorManager.Instance().RemoveMonster(enume.Current.Key);
            }
            // The reply arrives through OnMonsterInfoRefreshed.
            NetworkProxy.SendDevilSquareSyncMonsterReq();
        }
    }

    private IEnumerator _DelayShowWaveHint(string strHint)
    {
        yield return new WaitForSeconds(1f);

        GUIGlobalEvent.Instance().MonsterNearInfo(strHint);
    }


    private bool _IsAllDone()
    {
        // Looks one wave ahead. At wave 3, for example, the run is finished if the level has no
        // config for wave 4.
        return null == TSingleton<DevilSquareConfigManager>.Instance().GetWaveCfg(m_iDevilLevel, m_iWave + 1);
    }

    private void _SpawnMonsters()
    {
        int iIndex = 0;
        // Monsters and MonsterNums are parallel arrays. Spawns are staggered by 0.1 s each across
        // all types, so 2 of one type plus 3 of another get delays of 0.1 to 0.5 s.
        for (int i = 0; i < m_WaveConfig.Monsters.Length; ++i)
        {
            int monsterCfgID = m_WaveConfig.Monsters[i];
            for (int j = 0; j < m_WaveConfig.MonsterNums[i]; ++j)
            {
                Vector3 pos = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f));
                pos.Normalize();
                pos = pos * UnityEngine.Random.Range(8f, 15f);
                iIndex++;
                GameDirector.Instance().StartCoroutine(_SpawnMonster(monsterCfgID, pos, iIndex * 0.1f));
            }
        }
    }

    private IEnumerator _SpawnMonster(int iMonsterCfgID, Vector3 pos, float fDelay)
    {
        yield return new WaitForSeconds(fDelay);

        // The check runs after the delay, so spawns still pending when the reward arrives or the
        // play state is gone are dropped.
        if (GameStatePlay.Instance() != null && m_eSubState != ESubState.AllDone)
        {
            uint uiInstID = MonsterSpawner.GenMonsterID();

            // The current wave number is passed along with the spawn.
            Monster m = MonsterSpawner.SpawnMonster(iMonsterCfgID, uiInstID, pos, Quaternion.identity, 9999, m_iWave, 0, false);
            if (m != null)
            {
                m.FirstVisibled();
                m_iRegionEndMonsterSpawned++;
            }
            else
                Logger.LogError("Failed to spawn monster:" + iMonsterCfgID);
        }
    }

    /// <summary>
    /// Deaths are not handled here; Update polls _IsAllMonsterDead instead.
    /// </summary>
    public override void OnActorDead(Actor actor)
    {}

    public override void OnPetInited(Actor actor)
    {
        base.OnPetInited(actor);

        // Pets created after the run ends are frozen like the actors paused in the reward handler.
        if (m_eSubState == ESubState.AllDone)
        {
            actor.SetInputPaused(true, false);
        }
    }

    public override void Update()
    {
        base.Update();

        // Unscaled time, so state timers and the countdown ignore Time.timeScale.
        m_fStateElapsed += UnityEngine.Time.unscaledDeltaTime;

        if (m_eSubState == ESubState.WaveStart)
        {
            // Needs both the 3 s hint delay and the server's success reply.
            if (m_fStateElapsed > 3f && m_bRegionEndSucceed)
                _GotoNextState();
        }
        else if (m_eSubState == ESubState.SpawnMonsters)
        {
            if (m_fStateElapsed > 1f)
                _GotoNextState();
        }
        else if (m_eSubState == ESubState.Battle)
        {
            m_fTime -= UnityEngine.Time.unscaledDeltaTime;
            if (_IsAllMonsterDead() && m_fStateElapsed > 1f)
                _GotoNextState();
        }
        else if (m_eSubState == ESubState.WaveEnd)
        {
            if (m_fStateElapsed > 1f)
                _GotoState(ESubState.WaveStart);
        }
        else if (m_eSubState == ESubState.RegionEndFailed)
        {
            // Nothing was respawned from the resync. After 10 s the policy asks the server to end
            // the run with rewards.
            if (m_iRegionEndMonsterSpawned == 0)
            {
                if (m_fStateElapsed > 10f && !m_bForceEnd)
                {
                    NetworkProxy.SendDevilSquareForceGetRewardReq();
                    m_bForceEnd = true;
                }
            }
            else if (m_fStateElapsed > 10f && _IsAllMonsterDead())
            {
                // Respawned monsters are all dead, so the policy resumes with the normal
                // region-end report for the current wave.
                m_bRegionEndFailed = false;
                _GotoState(ESubState.WaveStart);
            }
        }
    }

    private bool _IsAllMonsterDead()
    {
        foreach (Monster monster in ActorManager.Instance().Monsters.Values)
        {
            // Counts as all dead when no monsters exist or none is alive.
            if (monster.IsAlive)
                return false;
        }

        return true;
    }

    private void GamePolicyDevilSquare_OnDevilSquareLotteryCloseDelegate()
    {
        NetworkProxy.SendLeaveCopyRequest();
    }

    public void GamePolicyDevilSquare_OnDevilSquareFightRewardRst(GCMobileDevilSquareFightRewardRst msg)
    {
        m_DevilSquareReward = msg;

        MenuPlatform.Ins.CloseAndCacheMenus(false);
        ComponentSingleton<LevelClearingUI>.Ins.Show();
        // The array matches the message length, and entries with a reward count of 0 stay null.
        LevelClearingAward[] arrAwards = new LevelClearingAward[msg.rewards.Length];
        for (int i = 0; i < msg.rewards.Length; ++i)
        {
            DevilSquareRewardInfo rewardMsg = msg.rewards[i];
            if (rewardMsg.rewardNum > 0)
            {
                arrAwards[i] = new LevelClearingAward();
                arrAwards[i].itemID = rewardMsg.reward;
                arrAwards[i].reward = (int)rewardMsg.rewardNum;
            }
        }

        Logger.Log("OnDevilSquareFightRewardRst defeatWaves:" + msg.defeatWaves);
        GUIGlobalEvent.Instance().SetDevilSquareWinAward((int)msg.defeatWaves, arrAwards);
        GUIGlobalEvent.Instance().SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_DevilSquare_Coin, 1.0f);

        // Every actor is frozen, and AllDone stops pending spawn coroutines.
        BattleHelper.ShowFightEndAnim(true);
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            actor.SetInputPaused(true, false);
        }

        _GotoState(ESubState.AllDone);
    }

    private void GamePolicyDevilSquare_OnLevelClearingGetRewards()
    {
        // A wave counter of 1 means only the first region was acknowledged, so the player leaves
        // without a lottery.
        if (m_iWave == 1)
        {
            NetworkProxy.SendLeaveCopyRequest();
        }
        else
        {
            // The local count of cleared waves is m_iWave - 1. A server count of 0 here is only
            // logged.
            if (m_DevilSquareReward.defeatWaves == 0)
                Logger.LogError("GamePolicyDevilSquare DefeatWaves not match. local:" + (m_iWave - 1) + " server:" + m_DevilSquareReward.defeatWaves);

            TSingleton<DevilSquareManager>.Instance().EnterLottery();
            TSingleton<DevilSquareManager>.Instance().SetLotteryReward(m_DevilSquareReward);

            AudioController.StopMusic();
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        GamePlayEvent.Instance().OnRegionEndRst -= this.GamePolicyDevilSquare_OnRegionEndRst;
        GlobalEvent.Instance().OnCopyFightTimeLimit -= this.GamePolicyDevilSquare_OnCopyFightTimeLimit;
        GlobalEvent.Instance().OnDevilSquareFightRewardRst -= this.GamePolicyDevilSquare_OnDevilSquareFightRewardRst;
        GUIGlobalEventHandler.Instance().OnDevilSquareLotteryCloseDelegate -= this.GamePolicyDevilSquare_OnDevilSquareLotteryCloseDelegate;
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards -= this.GamePolicyDevilSquare_OnLevelClearingGetRewards;
        GlobalEvent.Instance().OnMonsterInfoRefreshed -= this.GamePolicyDevilSquare_OnMonsterInfoRefreshed;
    }
}
