/*
 * Runs the world-boss level on top of the global-boss policy. OnEnter sets the fight type, pushes
 * the stored ranking, subscribes twelve gameplay and GUI handlers, loads the boss config, starts
 * the timer and enters the Battle sub-state. From there, a server question moves the state to
 * Question, the GUI question timer moves it to Seperate, and Update moves Seperate to Judge after
 * one second and Judge back to Battle after four. Buff, skill, rotation, position and reward
 * notices update fields that the fight-end handler later shows. OnExit removes the same twelve
 * handlers.
 */
using System;
using UnityEngine;
using Protocol;
using ProtoTable;

public class GamePolicyWorldBoss : GamePolicyGlobalBoss
{
    /// <summary>
    /// Sub-states cycle Battle, Question, Seperate, Judge, then back to Battle; Unknow holds only
    /// until OnEnter's first _GotoState.
    /// </summary>
    public enum ESubState
    {
        Unknow,
        Battle,
        Question,
        Seperate,
        Judge
    }

    private WorldBossConfig m_WorldBossCfg;

    // 玩家已购购买的buff的配置ID
    private int m_iBuff1;
    /// <summary>
    /// Both slots stay zero until a buff list or purchase result arrives; _RefreshBuffUI compares
    /// them with the config's Buff1Max and Buff2Max.
    /// </summary>
    private int m_iBuff2;

    // 子状态
    private ESubState m_eSubState = ESubState.Unknow;

    /// <summary>
    /// Seconds since the last _GotoState; it is reset there and grown in Update, which uses it for
    /// the timed transitions.
    /// </summary>
    private float m_fStateElapsed;

    /// <summary>
    /// Filled from reward notices of type 3 (gold and exp), and shown when the fight ends.
    /// </summary>
    int m_iDPSReward;
    int m_iDPSRewardExp;

    /// <summary>
    /// Rank gold comes from type 8 notices and last-kill gold from type 6.
    /// </summary>
    int m_iRankReward;
    int m_iLastKillReward;
    int m_iComtributionReward;

    /// <summary>
    /// Stays null unless a type 10 notice carries an item with a nonzero itemType.
    /// </summary>
    UIItem m_QuestionRewardItem;

    UIItem m_RewardItem;

    /// <summary>
    /// Set by the monster scan in OnEnter, by HandleOnMonsterSpawned, or by instance id in the
    /// position notice; the first two also set the base's m_GlobalBoss.
    /// </summary>
    Monster m_WorldBoss;

    /// <summary>
    /// Set when a question is asked and read in Judge to decide which side is correct.
    /// </summary>
    WorldBossQuestionConfig m_CurrQuestion;

    /// <summary>
    /// Cached on first use by _SetSeperateEnabled.
    /// </summary>
    Transform m_SeperateRoot;

    public GamePolicyWorldBoss(LevelConfig cfg) : base(cfg)
    {
    }

    /// <summary>
    /// Static, so the tally is shared by every instance of this policy; the self-info notice
    /// overwrites it, and each correct Judge adds one.
    /// </summary>
    static int m_iRightCount = 0;
    public override void OnEnter()
    {
        base.OnEnter();

        m_uiRebornTime = 15u;

        TSingleton<GlobalBossFightInfo>.Instance().m_eCurrentBossFightType = EBossFightType.E_BFT_WORLDBOSS;

        // The world-boss ranking is pushed through the rank handler on entry, matching the
        // current fight type that has just been set to world boss.
        BossFightInfo _value = TSingleton<GlobalBossFightInfo>.Instance().GetBossFightInfo(EBossFightType.E_BFT_WORLDBOSS);
        if (_value != null)
        {
                HandleOnUnionBossFightingNewRank(
                    EBossFightType.E_BFT_WORLDBOSS,
                    _value.m_uiTotalDamage, 
                    _value.m_uiLeftHP, 
                    _value.m_SelfRankInfo, 
                    _value.m_arrRankInfo, 
                    _value.m_curPlayerNum
                    );
        }

        GamePlayEvent.Instance().OnBuffListInWorldBoss += HandleOnBuffListInWorldBoss;
        GamePlayEvent.Instance().OnWorldBossBuyBuffRst += HandleOnWorldBossBuyBuffRst;
        GamePlayEvent.Instance().OnAskWorldBossQuestion += HandleOnAskWorldBossQuestion;
        GamePlayEvent.Instance().OnWorldBossIssueSkill += HandleOnWorldBossIssueSkill;
        GamePlayEvent.Instance().OnWorldBossWhirl += HandleOnWorldBossWhirl;

        GamePlayEvent.Instance().OnNoticeWorldBossPosInfo += HandleOnNoticeWorldBossPosInfo;
        
        GUIGlobalEventHandler.Instance().OnBuffGoldBtnCallBack += HandleOnBuffGoldBtnCallBack;
        GUIGlobalEventHandler.Instance().OnBuffCrystalBtnCallBack += HandleOnBuffCrystalBtnCallBack;
        GUIGlobalEventHandler.Instance().OnQuestionTimerFinish += HandleOnQuestionTimerFinish;

        GamePlayEvent.Instance().OnGeneralRewardNtf += HandleOnGeneralRewardNtf;
        GamePlayEvent.Instance().OnSyncWorldBossFightingEnd += HandleOnSyncWorldBossFightingEnd;
        GamePlayEvent.Instance().OnBossFightSelfInfo += HandleOnBossFightSelfInfo;

        // The config must be loaded before _RefreshBuffUI, which reads its costs and maxima.
        m_WorldBossCfg = TSingleton<WorldBossConfigManager>.Instance().GetWorldBossConfig(GameInfo.Instance().WorldBossID);

        _RefreshBuffUI();

		if (ComponentSingleton<LoadingUI>.Ins.IsShow)
		{
			ComponentSingleton<LoadingUI>.Ins.Hide();
		}

        // A start time still ahead is shown as a countdown, e.g. 30 seconds ahead gives
        // ShowWorldBossTimer(30, left); a start already past passes -1 instead.
        TimeSpan ts = GameInfo.Instance().WorldBossStartTime - GameInfo.Instance().CurrentTime;
        if (ts.TotalSeconds <= 0)
        {
            GUIGlobalEvent.Instance().ShowWorldBossTimer(-1, (int)GameInfo.Instance().LevelLeftTime);
        }
        else
        {
            GUIGlobalEvent.Instance().ShowWorldBossTimer((int)ts.TotalSeconds, (int)GameInfo.Instance().LevelLeftTime);
        }

        // If several world-boss monsters exist, the last one found wins; a boss that spawns later
        // is picked up by HandleOnMonsterSpawned.
        foreach (Monster monster in ActorManager.Instance().Monsters.Values)
        {
            if (monster.MonsterType == EMonsterType.WorldBoss)
            {
                m_WorldBoss = monster;
                m_GlobalBoss = monster;
            }
        }

        // _OnEnterState returns early without a local player or level, so the sub-state can be
        // Battle without its setup having run.
        _GotoState(ESubState.Battle);
    }

    /// <summary>
    /// Each job type gets its own world-boss AI script; other job types keep what the base set.
    /// </summary>
    public override void OnRemotePlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnRemotePlayerCreated(actor, iTeamID);
        if (actor.JobCfg.JobType == E_JOB_TYPE.WARRIOR)
        {
            actor.ReactableAI = "Reactables/AI/WorldBoss_AI_W";
        }
        else if (actor.JobCfg.JobType == E_JOB_TYPE.MAGICIAN)
        {
            actor.ReactableAI = "Reactables/AI/WorldBoss_AI_M";
        }
        else if (actor.JobCfg.JobType == E_JOB_TYPE.ARCHER)
        {
            actor.ReactableAI = "Reactables/AI/WorldBoss_AI_A";
        }
        else if (actor.JobCfg.JobType == E_JOB_TYPE.CIKE)
        {
            actor.ReactableAI = "Reactables/AI/WorldBoss_AI_C";
        }
    }

    public override void OnPlayerInited(Actor actor)
    {
        base.OnPlayerInited(actor);

        if (actor.PlayerType == EPlayerType.Local)
        {
            // The marker effect uses float.MaxValue as its lifetime and is parented to the local
            // player so it follows them.
            VFX vfx = BattleHelper.PlayVFX("Prefabs/VFX/common/pvp_jiantou_blue", float.MaxValue, actor.Position, actor.Rotation, true);
            if (vfx != null)
            {
                vfx.Transform.parent = actor.transform;
            }

            // The LocalSpawned flag is added only once, through a coroutine on the level.
            if (!_Level.Instance().BlackBoard.HaveBoolValue("LocalSpawned"))
            {
                _Level.Instance().StartCoroutine(_Level.Instance().AddBoolValue("LocalSpawned", true));
            }
        }        
    }

    /// <summary>
    /// Reward codes: 3 gives DPS gold and exp, 8 gives rank gold and the first item, 6 gives
    /// last-kill gold, 10 gives the question item. The type 8 and type 10 branches read arrItem[0],
    /// so they expect at least one entry.
    /// </summary>
    void HandleOnGeneralRewardNtf(GCMobileGeneralRewardNtf msg)
    {
        if (msg.rewardType == 3)
        {
            m_iDPSReward = (int)msg.gold;
            m_iDPSRewardExp = (int)msg.exp;
        }
        else if (msg.rewardType == 8)
        {
            m_iRankReward = (int)msg.gold;
            if (msg.arrItem[0].itemType != 0)
            {
                m_RewardItem = BagManager.Instance().genUIItem(msg.arrItem[0]);
            }
        }
        else if (msg.rewardType == 6)
        {
            m_iLastKillReward = (int)msg.gold;
        }
        else if (msg.rewardType == 10)
        {
            if (msg.arrItem[0].itemType != 0)
            {
                m_QuestionRewardItem = BagManager.Instance().genUIItem(msg.arrItem[0]);
            }
        }
    }

    void HandleOnSyncWorldBossFightingEnd(bool bSucceed)
    {
        uint curUseJobType = TSingleton<GlobalBossFightInfo>.Instance().CurrentBossFightInfo().m_uiTotalDamage;
        MobileFightingRankInfo _FightRankInfo = TSingleton<GlobalBossFightInfo>.Instance().CurrentBossFightInfo().m_SelfRankInfo;

        // Open UI is closed and cached before the result screen, and afterwards every actor's
        // input is paused.
        ComponentSingleton<RebornUI>.Ins.Hide();

        MenuPlatform.Ins.CloseAndCacheMenus(false);

        if (bSucceed)
        {
            ComponentSingleton<LevelClearingUI>.Ins.Show();
            // The rank is zero-based, so playerRank 0 is shown as rank 1.
            GUIGlobalEvent.Instance().SetBossWinDatas((int)_FightRankInfo.playerRank + 1, m_iDPSReward, m_iDPSRewardExp, m_iRankReward, 0, m_RewardItem, m_iLastKillReward, m_QuestionRewardItem);
            BattleHelper.ShowFightEndAnim(true, true);
            GUIGlobalEvent.Instance().SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_WorldBossCopy_COIN, 1.0f);
            GUIGlobalEvent.Instance().SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_WorldBossCopy_EXP, 1.0f);
        }
        else
        {
            ComponentSingleton<LevelFailureUI>.Ins.Show();
            // The failure screen gets the rank, DPS rewards and question item, but no rank or
            // last-kill reward.
            LevelFailureUI.BossFailureData data = new LevelFailureUI.BossFailureData();
            {
                data.rank = (int)_FightRankInfo.playerRank + 1;
                data.hurtExpReward = m_iDPSRewardExp;
                data.hurtReward = m_iDPSReward;
                data.answerReward = m_QuestionRewardItem;
            };

            GUIGlobalEvent.Instance().SetBossFairlureInfo(LevelFailureUI.EType.BOSS, data);
        }

        foreach (var actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true);
            }
        }
    }

    /// <summary>
    /// Rotation is unfrozen so the boss can turn toward the target yaw about world up; yaw 90 turns
    /// its forward from +Z to +X.
    /// </summary>
    void HandleOnWorldBossWhirl(float fYaw)
    {
        if (m_WorldBoss != null)
        {
            m_WorldBoss.FrozenRotation = false;
            m_WorldBoss.TargetRotation = Quaternion.AngleAxis(fYaw, Vector3.up);

            Logger.Log("## HandleOnWorldBossWhirl yaw:" + fYaw);
        }
    }

    /// <summary>
    /// Positions arrive in hundredths of a unit, so intX 1250 puts the boss at x 12.5. The
    /// transform is snapped, not interpolated.
    /// </summary>
    void HandleOnNoticeWorldBossPosInfo(int yAngle, PosInMsg_CSharp pos, int bossInsId)
    {
        if (m_WorldBoss == null)
        {
            m_WorldBoss = ActorManager.Instance().GetMonster((uint)bossInsId);
        }

        if (m_WorldBoss != null)
        {
            m_WorldBoss.transform.rotation = Quaternion.AngleAxis(yAngle, Vector3.up);
            m_WorldBoss.transform.localPosition = new Vector3(pos.intX * 0.01f, pos.intY * 0.01f, pos.intZ * 0.01f);
        }
    }

    void HandleOnQuestionTimerFinish()
    {
        _GotoState(ESubState.Seperate);
    }

    /// <summary>
    /// The crystal purchase sends false and the gold purchase sends true. The buy button stays
    /// disabled until the result handler's _RefreshBuffUI re-enables it.
    /// </summary>
    void HandleOnBuffCrystalBtnCallBack(GameObject go)
    {
        NetworkProxy.SendWorldBossBuyBuffReq(false);

        GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
    }

    void HandleOnBuffGoldBtnCallBack(GameObject go)
    {
        NetworkProxy.SendWorldBossBuyBuffReq(true);

        GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
    }

    /// <summary>
    /// An id with no config gives empty name and description. The buy button is disabled only when
    /// both slots hold their maximum ids; if just Buff1Max is reached, buying stays enabled.
    /// bSucceed is passed through to the GUI.
    /// </summary>
    void _RefreshBuffUI(bool bSucceed = true)
    {
        BuffConfig cfg1 = BuffConfigManager.Instance().GetBuffConfig(m_iBuff1);
        BuffConfig cfg2 = BuffConfigManager.Instance().GetBuffConfig(m_iBuff2);

        WorldBossBuff[] buffs = new WorldBossBuff[2];
        buffs[0] = new WorldBossBuff();
        buffs[0].buffName = cfg1 == null ? string.Empty : cfg1.m_strName;
        buffs[0].buffDesc = cfg1 == null ? string.Empty : cfg1.m_strDesc;
        buffs[1] = new WorldBossBuff();
        buffs[1].buffName = cfg2 == null ? string.Empty : cfg2.m_strName;
        buffs[1].buffDesc = cfg2 == null ? string.Empty : cfg2.m_strDesc;

        WorldBossBuffCost cost = new WorldBossBuffCost();
        cost.goldCost = m_WorldBossCfg.CoinCost;
        cost.crystalCost = m_WorldBossCfg.CrystalCost;

        GUIGlobalEvent.Instance().RefreshBuffWorldBoss(buffs, cost, bSucceed);

        if (m_iBuff1 == m_WorldBossCfg.Buff1Max && m_iBuff2 == m_WorldBossCfg.Buff2Max)
        {
            GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
        }
        else
        {
            GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(true);
        }
    }

    void HandleOnWorldBossIssueSkill(uint uiActorID, uint uiSkillSlot)
    {
        Logger.Log("## Receive HandleOnWorldBossIssueSkill. slot:" + uiSkillSlot);
        if (m_WorldBoss != null)
        {
            // bSync marks the cast as server-issued; without a known boss the skill is dropped
            // with a warning.
            UseSkillParam param = new UseSkillParam((int)uiSkillSlot, null);
            param.bSync = true;
            m_WorldBoss.ChangeState(EActorState.Skill, param);
        }
        else
        {
            Logger.LogWarning("## Failed to find WorldBoss");
        }
    }

    /// <summary>
    /// OptionA is shown as the O choice and OptionB as the X choice. The question is stored for
    /// Judge, and the sub-state becomes Question; the GUI timer's finish later moves it to
    /// Seperate.
    /// </summary>
    void HandleOnAskWorldBossQuestion(int iQuestionID)
    {
        WorldBossQuestionConfig cfg = TSingleton<WorldBossQuestionConfigManager>.Instance().GetQuestionCfg(iQuestionID);

        Question question = new Question();
        question.optionO = cfg.OptionA;
        question.optionX = cfg.OptionB;
        question.question = cfg.Question;

        m_CurrQuestion = cfg;

        GUIGlobalEvent.Instance().ShowQuesWorldBoss(question, 10);

        _GotoState(ESubState.Question);
    }

    void HandleOnWorldBossBuyBuffRst(EWorldBossBuyBuffResponseCode eRet, int iBuffIdx, int iBuffID)
    {
        if (eRet == EWorldBossBuyBuffResponseCode.E_WBBBRC_SUCCESS)
        {
            // 记录buff id
            // 刷新界面
            LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
            // Index 0 fills slot one and index 1 fills slot two; other indices change nothing but
            // still refresh. The buff is applied on the client only when the game is not
            // server-controlled.
            if (iBuffIdx == 0)
            {
                m_iBuff1 = iBuffID;
                if (localPlayer != null && !GameInfo.Instance().IsServerControl)
                {
                    localPlayer.BuffHandler.AddBuff(m_iBuff1, localPlayer);
                }
            }
            else if (iBuffIdx == 1)
            {
                m_iBuff2 = iBuffID;
                if (localPlayer != null && !GameInfo.Instance().IsServerControl)
                {
                    localPlayer.BuffHandler.AddBuff(m_iBuff2, localPlayer);
                }
            }

            _RefreshBuffUI();
        }
        else
        {
            // On failure the ids stay as they were; the refresh only reports the failure and
            // re-evaluates the button.
            _RefreshBuffUI(false);
        }
    }

    /// <summary>
    /// The list overwrites both slots at once.
    /// </summary>
    void HandleOnBuffListInWorldBoss(int iBuffID1, int iBuffID2)
    {
        m_iBuff1 = iBuffID1;
        m_iBuff2 = iBuffID2;

        _RefreshBuffUI();
    }

    /// <summary>
    /// Unlike OnEnter's scan, this runs for monsters spawned after entry; it does not call the
    /// base.
    /// </summary>
    public override void HandleOnMonsterSpawned(Actor actor)
    {
        Monster monster = actor as Monster;
        if (monster.MonsterType == EMonsterType.WorldBoss)
        {
            m_WorldBoss = monster;
            m_GlobalBoss = monster;
        }
    }

    private void HandleOnBossFightSelfInfo(int correctAnswerNum)
    {
        // The server's count replaces the local tally.
        m_iRightCount = correctAnswerNum;
    }

    /// <summary>
    /// Battle and Question wait for events. Seperate and Judge advance on the first frame where
    /// elapsed time reaches 1 and 4 seconds, so Judge lasts about 4 seconds plus one frame.
    /// </summary>
    public override void Update()
    {
        base.Update();

        m_fStateElapsed += Time.deltaTime;

        if (m_eSubState == ESubState.Battle)
        {
        }
        else if (m_eSubState == ESubState.Question)
        {
        }
        else if (m_eSubState == ESubState.Seperate)
        {
            if (m_fStateElapsed >= 1.0f)
            {
                _GotoState(ESubState.Judge);
            }
        }
        else if (m_eSubState == ESubState.Judge)
        {
            if (m_fStateElapsed >= 4.0f)
            {
                _GotoState(ESubState.Battle);
            }
        }
    }

    protected void _GotoState(ESubState eState)
    {
        // The timer is reset before the enter hook, so each sub-state is timed from its own start.
        m_fStateElapsed = 0.0f;
        m_eSubState = eState;
        _OnEnterState(m_eSubState);
    }

    protected void _OnEnterState(ESubState eState)
    {
        // The early return keeps the new sub-state but skips all of its effects.
        if (ActorManager.Instance().LocalPlayer == null || _Level.Instance() == null)
        {
            return;
        }

        if (eState == ESubState.Battle)
        {
            if (m_WorldBoss != null)
            {
                m_WorldBoss.AIPaused = false;
                m_WorldBoss.Unbeatable = false;
            }
            // Leaving the separators active would keep the question layout in the battle arena.
            _SetSeperateEnabled(false);
            _Level.Instance().WorldBossEvent = _Level.EWorldBossEvent.Battle;
            GamePlayEvent.Instance().WorldBossEvent(_Level.Instance().WorldBossEvent);          
        }
        else if (eState == ESubState.Question)
        {
            if (m_WorldBoss != null)
            {
                // During a question the boss AI is paused but the boss can still be hit.
                m_WorldBoss.AIPaused = true;
                m_WorldBoss.Unbeatable = false;
            }
            _Level.Instance().WorldBossEvent = _Level.EWorldBossEvent.Question;
        }
        else if (eState == ESubState.Seperate)
        {
            _SetSeperateEnabled(true);
        }
        else if (eState == ESubState.Judge)
        {
            LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;

            bool isRight = false;
            // The left half (x < 0) stands for option A. With RightA true, a player at x = -3 is
            // correct and one at x = 2 is wrong; exactly x = 0 counts as the right half.
            bool leftSide = localPlayer.Position.x < 0.0f;
            isRight = leftSide == m_CurrQuestion.RightA;

            // Only a living player gets a sound, a reply to the server and a result; a dead player
            // sends nothing, but the level event still becomes Judge.
            if (localPlayer.IsAlive)
            {
                if (isRight)
                {
                    string correct = StringTable.GetString(EStrCategory.LevelHint, 1101);
                    GUISFXHelper.PlaySFX(E_SfxType.jiesuan_huanhu);
                    m_iRightCount++;
                    GUIGlobalEvent.Instance().RefreshWorldBossCorrectQuestionCount(m_iRightCount);
                }
                else
                {
                    string wrong = StringTable.GetString(EStrCategory.LevelHint, 1102);
                    GUISFXHelper.PlaySFX(E_SfxType.jiesuan_shibai);

                    GUISFXHelper.PlaySFXFailure();
                }

                NetworkProxy.SendReplyWorldBossQuestion(m_CurrQuestion.ID, isRight);
                GUIGlobalEvent.Instance().WorldBossQuestionResultCallback(isRight);
            }

            _Level.Instance().WorldBossEvent = _Level.EWorldBossEvent.Judge;
        }
    }

    /// <summary>
    /// Only the children are toggled, not the root itself. If the root is never found, the cache
    /// stays null and each call searches and logs again.
    /// </summary>
    void _SetSeperateEnabled(bool bEnabled)
    {
        if (m_SeperateRoot == null)
        {
            GameObject go = LevelObjectManager.Find("SeperateRoot");
            if (go != null)
            {
                m_SeperateRoot = go.transform;
            }
        }

        if (m_SeperateRoot == null)
        {
            Logger.LogError("Failed to find SeperateRoot in scene.");
        }
        else
        {
            for(int i = 0; i < m_SeperateRoot.childCount; i++)
            {
                Transform child = m_SeperateRoot.GetChild(i);
                child.gameObject.SetActive(bEnabled);
            }
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        // Each removal matches an addition in OnEnter, so no handler outlives the level.
        GamePlayEvent.Instance().OnBuffListInWorldBoss -= HandleOnBuffListInWorldBoss;
        GamePlayEvent.Instance().OnWorldBossBuyBuffRst -= HandleOnWorldBossBuyBuffRst;
        GamePlayEvent.Instance().OnAskWorldBossQuestion -= HandleOnAskWorldBossQuestion;
        GamePlayEvent.Instance().OnWorldBossIssueSkill -= HandleOnWorldBossIssueSkill;
        GamePlayEvent.Instance().OnWorldBossWhirl -= HandleOnWorldBossWhirl;

        GamePlayEvent.Instance().OnNoticeWorldBossPosInfo -= HandleOnNoticeWorldBossPosInfo;

        GUIGlobalEventHandler.Instance().OnBuffGoldBtnCallBack -= HandleOnBuffGoldBtnCallBack;
        GUIGlobalEventHandler.Instance().OnBuffCrystalBtnCallBack -= HandleOnBuffCrystalBtnCallBack;
        GUIGlobalEventHandler.Instance().OnQuestionTimerFinish -= HandleOnQuestionTimerFinish;

        GamePlayEvent.Instance().OnGeneralRewardNtf -= HandleOnGeneralRewardNtf;
        GamePlayEvent.Instance().OnSyncWorldBossFightingEnd -= HandleOnSyncWorldBossFightingEnd;
        GamePlayEvent.Instance().OnBossFightSelfInfo -= HandleOnBossFightSelfInfo;
    }
}
