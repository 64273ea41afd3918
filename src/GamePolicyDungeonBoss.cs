/*
 * Drives a guild-boss dungeon fight on top of the global boss policy, reusing the world-boss buff
 * purchase flow and its UI. On entry it selects the union-boss fight info, loads the boss config,
 * refreshes the two buff slots and the level timer, and finds the boss monster. Buy buttons send a
 * request and stay disabled until the server replies. The reply updates the buff slots, and the
 * buttons are re-enabled unless both buffs are at their configured maximum. Reward notices are
 * cached as they arrive and shown on the win or failure screen when the server reports the fight's
 * end.
 */
using UnityEngine;

public class GamePolicyDungeonBoss : GamePolicyGlobalBoss
{
    public GamePolicyDungeonBoss(LevelConfig cfg)
        : base(cfg)
    {
    }

    /// <summary>
    /// Set in OnEnter before _RefreshBuffUI is first called, since that method reads costs and buff
    /// caps from it.
    /// </summary>
    UnionBossConfig m_UnionBossCfg;

    /// <summary>
    /// Current buff IDs for the two purchasable slots, compared against Buff1Max and Buff2Max to
    /// decide whether buying stays possible.
    /// </summary>
    int m_iBuff1;
    int m_iBuff2;

    /// <summary>
    /// Reward values filled by HandleOnGeneralRewardNtf and shown only when the fight-end event
    /// arrives.
    /// </summary>
    int m_iDPSReward;
    int m_iDPSRewardExp;
    int m_iRankReward;
    int m_iLastKillReward;
    int m_iComtributionReward;
    UIItem m_RewardItem;

    public override void OnEnter()
    {
        base.OnEnter();

        TSingleton<GlobalBossFightInfo>.Instance().m_eCurrentBossFightType = EBossFightType.E_BFT_UNIONBOSS;
        BossFightInfo info = TSingleton<GlobalBossFightInfo>.Instance().GetBossFightInfo(EBossFightType.E_BFT_UNIONBOSS);
        // Replays the rank data already held, so the ranking UI is filled without waiting for the
        // next update.
        if (info != null)
        {
            HandleOnUnionBossFightingNewRank(EBossFightType.E_BFT_UNIONBOSS,
                info.m_uiTotalDamage, info.m_uiLeftHP,
                info.m_SelfRankInfo, info.m_arrRankInfo, info.m_curPlayerNum);
        }

        GamePlayEvent.Instance().OnBuffListInWorldBoss += this.HandleOnBuffListInWorldBoss;
        GamePlayEvent.Instance().OnWorldBossBuyBuffRst += this.HandleOnWorldBossBuyBuffRst;
        GamePlayEvent.Instance().OnGeneralRewardNtf += this.HandleOnGeneralRewardNtf;
        GamePlayEvent.Instance().OnSyncUnionBossFightingEnd += this.HandleOnSyncUnionBossFightingEnd;
        GamePlayEvent.Instance().OnMonsterSpawned += this.HandleOnMonsterSpawned;
        GUIGlobalEventHandler.Instance().OnBuffGoldBtnCallBack += this.HandleOnBuffGoldBtnCallBack;
        GUIGlobalEventHandler.Instance().OnBuffCrystalBtnCallBack += this.HandleOnBuffCrystalBtnCallBack;

        // Must come before _RefreshBuffUI below.
        m_UnionBossCfg = UnionBossConfigManager.Instance().GetUnionBossCfg(GameInfo.Instance().DungeonBossID);

        _RefreshBuffUI();

        // A boss already present at entry is picked up here; later spawns are caught by
        // HandleOnMonsterSpawned.
        foreach (Monster monster in ActorManager.Instance().Monsters.Values)
        {
            if (monster.MonsterType == EMonsterType.WorldBoss)
                m_GlobalBoss = monster;
        }

        // Negative time is clamped before the unsigned cast, so -3.2 becomes 0 and 125.7 becomes
        // 125.
        uint iLeftTIme = GameInfo.Instance().LevelLeftTime > 0 ? (uint)GameInfo.Instance().LevelLeftTime : 0;
        GUIGlobalEvent.Instance().ShowLevelTimer(iLeftTIme, ELevelType.DungeonBoss);

        if (ComponentSingleton<LoadingUI>.Ins.IsShow)
            ComponentSingleton<LoadingUI>.Ins.Hide();
    }

    void HandleOnBuffCrystalBtnCallBack(GameObject go)
    {
        // false buys with crystal, and the gold button sends true. The button is disabled until
        // the result re-enables it through _RefreshBuffUI.
        NetworkProxy.SendWorldBossBuyBuffReq(false);
        GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
    }

    void HandleOnBuffGoldBtnCallBack(GameObject go)
    {
        NetworkProxy.SendWorldBossBuyBuffReq(true);
        GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
    }

    void HandleOnWorldBossBuyBuffRst(EWorldBossBuyBuffResponseCode eRet, int iBuffIdx, int iBuffID)
    {
        // Slot 0 or 1 takes the new buff ID. The buff is applied locally only when the server does
        // not control the game.
        if (eRet == EWorldBossBuyBuffResponseCode.E_WBBBRC_SUCCESS)
        {
            LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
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
            // On failure the buffs are unchanged, and the UI is told the purchase failed.
            _RefreshBuffUI(false);
        }
    }

    void HandleOnBuffListInWorldBoss(int iBuffID1, int iBuffID2)
    {
        m_iBuff1 = iBuffID1;
        m_iBuff2 = iBuffID2;

        _RefreshBuffUI();
    }

    void _RefreshBuffUI(bool bSucceed = true)
    {
        BuffConfig buffConfig = BuffConfigManager.Instance().GetBuffConfig(m_iBuff1);
        BuffConfig buffConfig2 = BuffConfigManager.Instance().GetBuffConfig(m_iBuff2);
        // Always two slots; a slot whose config lookup returns null shows empty name and
        // description.
        WorldBossBuff[] arrBuffs = new WorldBossBuff[2];
        arrBuffs[0] = new WorldBossBuff();
        arrBuffs[0].buffName = buffConfig == null ? string.Empty : buffConfig.m_strName;
        arrBuffs[0].buffDesc = buffConfig == null ? string.Empty : buffConfig.m_strDesc;
        arrBuffs[1] = new WorldBossBuff();
        arrBuffs[1].buffName = buffConfig2 == null ? string.Empty : buffConfig2.m_strName;
        arrBuffs[1].buffDesc = buffConfig2 == null ? string.Empty : buffConfig2.m_strDesc;

        WorldBossBuffCost cost = new WorldBossBuffCost();
        cost.goldCost = m_UnionBossCfg.CoinCost;
        cost.crystalCost = m_UnionBossCfg.CrystalCost;
        GUIGlobalEvent.Instance().RefreshBuffWorldBoss(arrBuffs, cost, bSucceed);

        // Buying stays enabled until both slots reach their caps; one maxed slot alone keeps the
        // buttons active.
        if (m_iBuff1 == m_UnionBossCfg.Buff1Max && m_iBuff2 == m_UnionBossCfg.Buff2Max)
            GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(false);
        else
            GUIGlobalEvent.Instance().SetBuffBuyBtnEnable(true);
    }

    public override void HandleOnMonsterSpawned(Actor actor)
    {
        Monster monster = actor as Monster;
        if (monster.MonsterType == EMonsterType.WorldBoss)
            m_GlobalBoss = monster;
    }

    void HandleOnGeneralRewardNtf(GCMobileGeneralRewardNtf msg)
    {
        // Each reward type fills only its own fields. A type received twice keeps the last value.
        if (msg.rewardType == GeneralRewardType.EGeneralRewardType_Boss_Offensive_Rank)
        {
            m_iDPSReward = (int)msg.gold;
            m_iDPSRewardExp = (int)msg.exp;
        }
        else if (msg.rewardType == GeneralRewardType.EGeneralRewardType_Boss_Damage_Rank)
        {
            m_iRankReward = (int)msg.gold;
            // Only the first item of the rank reward is read.
            if (msg.arrItem[0].itemType != PropType.NONE)
                m_RewardItem = BagManager.Instance().genUIItem(msg.arrItem[0]);
        }
        else if (msg.rewardType == GeneralRewardType.EGeneralRewardType_Boss_Last_Fatal_Blow)
        {
            m_iLastKillReward = (int)msg.gold;
        }
    }

    void HandleOnSyncUnionBossFightingEnd(bool bSucceed)
    {
        uint totalDamage = TSingleton<GlobalBossFightInfo>.Instance().CurrentBossFightInfo().m_uiTotalDamage;
        MobileFightingRankInfo rankInfo = TSingleton<GlobalBossFightInfo>.Instance().CurrentBossFightInfo().m_SelfRankInfo;

        ComponentSingleton<RebornUI>.Ins.Hide();
        MenuPlatform.Ins.CloseAndCacheMenus(false);

        if (bSucceed)
        {
            // The contribution reward is taken from the config's base value, not from a server
            // notice.
            m_iComtributionReward = m_UnionBossCfg.ContributionPrizeBase;

            ComponentSingleton<LevelClearingUI>.Ins.Show();

            GUIGlobalEvent.Instance().SetBossWinDatas((int)(rankInfo.playerRank + 1), m_iDPSReward, m_iDPSRewardExp, m_iRankReward, m_iComtributionReward, m_RewardItem, m_iLastKillReward);
            BattleHelper.ShowFightEndAnim(true);
        }
        else
        {
            ComponentSingleton<LevelFailureUI>.Ins.Show();

            LevelFailureUI.BossFailureData failureData = new LevelFailureUI.BossFailureData()
            {
                rank = (int)(rankInfo.playerRank + 1),/*rank从0开始，显示时加1*/
                hurtExpReward = m_iDPSRewardExp,
                hurtReward = m_iDPSReward,
            };

            GUIGlobalEvent.Instance().SetBossFairlureInfo(LevelFailureUI.EType.DUNGEON, failureData);
        }

        // Every non-null actor is frozen after either outcome.
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
                actor.SetInputPaused(true, false);
        }
    }

    /// <summary>
    /// Removes the same seven handlers added in OnEnter before the base class exits.
    /// </summary>
    public override void OnExit()
    {
        GamePlayEvent.Instance().OnBuffListInWorldBoss -= this.HandleOnBuffListInWorldBoss;
        GamePlayEvent.Instance().OnWorldBossBuyBuffRst -= this.HandleOnWorldBossBuyBuffRst;
        GamePlayEvent.Instance().OnGeneralRewardNtf -= this.HandleOnGeneralRewardNtf;
        GamePlayEvent.Instance().OnSyncUnionBossFightingEnd -= this.HandleOnSyncUnionBossFightingEnd;
        GamePlayEvent.Instance().OnMonsterSpawned -= this.HandleOnMonsterSpawned;
        GUIGlobalEventHandler.Instance().OnBuffGoldBtnCallBack -= this.HandleOnBuffGoldBtnCallBack;
        GUIGlobalEventHandler.Instance().OnBuffCrystalBtnCallBack -= this.HandleOnBuffCrystalBtnCallBack;

        base.OnExit();
    }
}
