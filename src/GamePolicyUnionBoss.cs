/// <summary>
/// A union boss fight: the union boss of GameInfo.UnionBossID against the clock; when the server ends
/// it, the win or failure screen shows the player's rank.
/// </summary>
public class GamePolicyUnionBoss : GamePolicyGlobalBoss
{
    public GamePolicyUnionBoss(LevelConfig cfg)
        : base(cfg)
    {
    }

    /// <summary>
    /// Order matters here. The base setup runs first. Then the boss fight type is set to union
    /// boss, so later CurrentBossFightInfo lookups return union boss data. Only then is the
    /// end-of-fight handler attached.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        TSingleton<GlobalBossFightInfo>.Instance().m_eCurrentBossFightType = EBossFightType.E_BFT_UNIONBOSS;
        GamePlayEvent.Instance().OnSyncUnionBossFightingEnd += HandleOnSyncUnionBossFightingEnd;

        // Monsters that existed before entry raised no spawn callback for this policy, so they are
        // passed through the same handler to find the boss.
        foreach (Monster monster in ActorManager.Instance().Monsters.Values)
        {
            HandleOnMonsterSpawned(monster);
        }
        // A remaining time of zero or less shows as 0 instead of turning into a huge uint.
        GUIGlobalEvent.Instance().ShowLevelTimer(GameInfo.Instance().LevelLeftTime > 0 ? (uint)GameInfo.Instance().LevelLeftTime : 0, ELevelType.UnionBoss);
    }

    public override void OnExit()
    {
        // Detaching first stops a late server end message from reaching a policy that has already
        // exited.
        GamePlayEvent.Instance().OnSyncUnionBossFightingEnd -= HandleOnSyncUnionBossFightingEnd;
        base.OnExit();
    }

    public override void HandleOnMonsterSpawned(Actor actor)
    {
        Monster monster = actor as Monster;
        // Both Boss and WorldBoss count. If several match, the last one seen becomes m_GlobalBoss.
        if (monster != null && (monster.MonsterType == EMonsterType.Boss || monster.MonsterType == EMonsterType.WorldBoss))
        {
            m_GlobalBoss = monster;
        }
    }

    void HandleOnSyncUnionBossFightingEnd(bool bSucceed)
    {
        BossFightInfo info = TSingleton<GlobalBossFightInfo>.Instance().CurrentBossFightInfo();
        // playerRank is zero-based, so server rank 0 shows as 1. With no fight info or no self
        // rank, the rank shown is 0.
        int iRank = info != null && info.m_SelfRankInfo != null ? (int)info.m_SelfRankInfo.playerRank + 1 : 0;

        ComponentSingleton<RebornUI>.Ins.Hide();
        MenuPlatform.Ins.CloseAndCacheMenus(false);
        if (bSucceed)
        {
            UnionBossConfig bossCfg = UnionBossConfigManager.Instance().GetUnionBossCfg(GameInfo.Instance().UnionBossID);
            ComponentSingleton<LevelClearingUI>.Ins.Show();
            GUIGlobalEvent.Instance().SetBossWinDatas(iRank, 0, 0, 0, bossCfg != null ? bossCfg.ContributionPrizeBase : 0, null, 0);
            BattleHelper.ShowFightEndAnim(true);
        }
        else
        {
            LevelFailureUI.BossFailureData failureData = new LevelFailureUI.BossFailureData();
            failureData.rank = iRank;
            ComponentSingleton<LevelFailureUI>.Ins.Show();
            GUIGlobalEvent.Instance().SetBossFairlureInfo(LevelFailureUI.EType.DUNGEON, failureData);
        }

        // Pauses input on every actor once the result screen is up, so the fight cannot continue
        // behind it.
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true, false);
            }
        }
    }
}
