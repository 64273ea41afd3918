using UnityEngine;

/// <summary>
/// The rules shared by the boss fights (world boss, kingdom and union boss): the boss whose HP the
/// middle bar shows, kept in step with the server's damage ranking.
/// </summary>
public class GamePolicyGlobalBoss : GamePolicyBase
{
    protected Monster m_GlobalBoss;

    public GamePolicyGlobalBoss(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GlobalEvent.Instance().OnUnionBossFightingNewRank += HandleOnUnionBossFightingNewRank;
    }

    public override void OnExit()
    {
        GlobalEvent.Instance().OnUnionBossFightingNewRank -= HandleOnUnionBossFightingNewRank;
        m_GlobalBoss = null;
        base.OnExit();
    }

    /// <summary>
    /// The server's ranking carries the boss's max and left HP: the boss and its middle bar follow
    /// them, the bar going from the HP the boss had to the HP left.
    /// </summary>
    protected void HandleOnUnionBossFightingNewRank(EBossFightType eType, uint uiMaxHP, uint uiLeftHP,
        MobileFightingRankInfo selfRankInfo, MobileFightingRankInfo[] rankInfoArr, uint curPlayerNum)
    {
        if (m_GlobalBoss == null || !m_GlobalBoss.IsAlive)
        {
            return;
        }
        int iLastHP = m_GlobalBoss.ActorData.HP;
        m_GlobalBoss.ActorData.MaxHP = (int)uiMaxHP;
        m_GlobalBoss.ActorData.HP = (int)uiLeftHP;
        GUIGlobalEvent.Instance().RefreshMiddleHp(m_GlobalBoss.ID, iLastHP, (int)uiLeftHP, (int)uiMaxHP,
            m_GlobalBoss.MonsterCfg.Name, m_GlobalBoss.MonsterCfg.Level, m_GlobalBoss.MonsterType);
    }
}
