/*
 * Collects combat statistics for a level through OnDamage, AddReportHurtInfo and OnUseSkill. These
 * cover maximum damage, kills, longest combo, damage taken, outcome counts, sampled hurt reports,
 * shortest skill reuse intervals, and kills per monster type grouped by region. Start publishes
 * ms_Instance and creates the lists these methods write into, so they need Start to have run;
 * OnDestroy clears the instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelStatistics : MonoBehaviour
{
    public static LevelStatistics ms_Instance = null;

    protected uint m_uiMaxDamage = 0;
    protected uint m_uiKillCount = 0;
    protected uint m_uiMaxHit = 0;

    protected float m_fLastHitTime = 0.0f;
    protected uint m_uiHitCount = 0;
    protected uint m_uiHurtAccumulate = 0;

    /// <summary>
    /// Counts every AddReportHurtInfo call, whatever the report option, and serves as the sample
    /// size for random replacement.
    /// </summary>
    private int m_iInfoCount = 0;

    /// <summary>
    /// Last Time.time at which each skill ID was used, read by OnUseSkill to measure intervals.
    /// </summary>
    Dictionary<uint, float> m_dictSkillTime = new Dictionary<uint, float>();

    public static LevelStatistics Instance()
    {
        return ms_Instance;
    }

    // 打出最大伤害
    public uint MaxDamage
    { get { return m_uiMaxDamage; } }
    // 杀怪数
    public uint KillCount
    { get { return m_uiKillCount; } }
    // 最大连击数
    public uint MaxHit
    { get { return m_uiMaxHit; } }
    // 受到伤害累计
    public uint HurtAccumulate
    { get { return m_uiHurtAccumulate; } }
    /// 玩家攻击次数
    public uint PlayerAttackTimes { get; set; }
    /// 玩家被攻击次数
    public uint PlayerBeAttackTimes { get; set; }
    /// 玩家格挡次数
    public uint PlayerBlockTimes { get; set; }
    /// 玩家闪避次数
    public uint PlayerDodgeTimes { get; set; }
    /// 玩家暴击次数
    public uint PlayerCritTimes { get; set; }
    /// 玩家受伤统计信息
    public List<ReportHurtInfo> ReportHurtInfoList { get; set; }
    /// 技能CD统计信息
    public List<SkillCDInfo> SkillCDInfoList { get; set; }
    /// 关卡怪物死亡统计信息
    /// Key:关卡编号
    /// Value:该关卡杀怪统计信息
    public Dictionary<int, List<KillMonsterInfo>> LevelKillMonsterInfo { get; set; }

	// Use this for initialization
	void Start( )
    {
        ms_Instance = this;

        ReportHurtInfoList = new List<ReportHurtInfo>();
        SkillCDInfoList = new List<SkillCDInfo>();
        LevelKillMonsterInfo = new Dictionary<int, List<KillMonsterInfo>>();
	}
	
	// Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        ms_Instance = null;
    }

    public void OnDamage(Actor attacker, Actor defender, uint uiDamage, ECriticalType eCrit, bool bBlock, bool bDodge)
    {
        if (attacker == null)
        {
            return;
        }

        if (attacker.PlayerType == EPlayerType.Local)
        {
            // 受伤死亡时attacker可能为null
            if (uiDamage > m_uiMaxDamage)
            {
                m_uiMaxDamage = uiDamage;
            }

            // A local-player hit that leaves the defender dead counts as a kill.
            if (!defender.IsAlive)
            {
                m_uiKillCount++;
            }

            // A hit extends the combo when it is the first, or when it comes within COMBO_LIMIT
            // seconds of the previous hit; with a limit of 2, hits at 10.0 and 11.5 make a combo
            // of 2. A later hit resets the count and time to zero without counting itself, so the
            // following hit starts a new chain.
            if (m_fLastHitTime == 0.0f
                || Time.time - m_fLastHitTime < GamePlayConfig.COMBO_LIMIT)
            {
                m_uiHitCount++;
                m_fLastHitTime = Time.time;
                if (m_uiHitCount > m_uiMaxHit)
                {
                    m_uiMaxHit = m_uiHitCount;
                }
                GUIGlobalEvent.Instance().AddComobo(GamePlayConfig.COMBO_LIMIT);
            }
            else
            {
                m_uiHitCount = 0;
                m_fLastHitTime = 0.0f;
                GUIGlobalEvent.Instance().ResetComobo();
            }

            if (eCrit != ECriticalType.Common)
            {
                PlayerCritTimes++;
            }
        }

        // Damage taken and blocks are counted only on hits against the local player.
        if (defender.PlayerType == EPlayerType.Local)
        {
            m_uiHurtAccumulate += uiDamage;
            PlayerBeAttackTimes++;
            if (bBlock)
            {
                PlayerBlockTimes++;
            }
        }

        // Monster deaths are recorded by type whoever dealt the final hit, unlike the
        // local-player-only kill count.
        if (defender.ActorType == EActorType.Monster)
        {
            if (!defender.IsAlive)
            {
                Monster m = defender as Monster;
                AddMonsterToKillMonsterInfo(m);
            }
        }
    }

    /// <summary>
    /// Finds or creates the region's list, then finds or appends the entry for the monster's config
    /// ID, stored as ushort, and increments it; two kills of type 7 in region 3 give one entry with
    /// monsterNum 2.
    /// </summary>
    public void AddMonsterToKillMonsterInfo(Monster m)
    {
        int monsterRegion = m.Region;

        List<KillMonsterInfo> kmInfoList = null;

        // 读取当前关卡的怪物死亡信息
        if (!LevelKillMonsterInfo.TryGetValue(monsterRegion, out kmInfoList))
        {
            kmInfoList = new List<KillMonsterInfo>();
            LevelKillMonsterInfo[monsterRegion] = kmInfoList;
        }

        KillMonsterInfo kmInfoTemporary = null;

        // 查看是否已记录该类怪物信息
        for (int i = 0; i < kmInfoList.Count; i++)
        {
            if (kmInfoList[i].monsterTypeID == m.MonsterCfg.ID)
            {
                kmInfoTemporary = kmInfoList[i];
                break;
            }
        }

        // 若尚未记录则创建之
        if (kmInfoTemporary == null)
        {
            kmInfoTemporary = new KillMonsterInfo();
            kmInfoTemporary.monsterTypeID = (ushort)m.MonsterCfg.ID;
            kmInfoList.Add(kmInfoTemporary);
        }

        // 递增杀怪个数
        kmInfoTemporary.monsterNum++;
    }

    public void AddReportHurtInfo(ReportHurtInfo info)
    {
        if (ReportHurtInfoList == null)
        {
            ReportHurtInfoList = new List<ReportHurtInfo>();
        }

        m_iInfoCount++;

        // The all-hurt options keep every report. With random-hurt and ReportNum N, the first N
        // are kept, and each later report replaces a random kept one with probability N over the
        // call count; at N 10 and the 20th call, Range(0,20) falls below 10 half the time. Any
        // other option, or N of zero or less, keeps nothing.
        if (GameInfo.Instance().ReportOption == EMobileSoloReportOption.SOLO_REPORT_STATICTIC_ALLHURT
            || GameInfo.Instance().ReportOption == EMobileSoloReportOption.SOLO_REPORT_STATISTIC_RANDOMHURT_RANDOMDIE)
        {
            ReportHurtInfoList.Add(info);
        }
        else if (GameInfo.Instance().ReportOption == EMobileSoloReportOption.SOLO_REPORT_STATISTIC_RANDOMHURT
            && GameInfo.Instance().ReportNum > 0
            )
        {
            if (ReportHurtInfoList.Count >= GameInfo.Instance().ReportNum)
            {
                if (UnityEngine.Random.Range(0, m_iInfoCount) < GameInfo.Instance().ReportNum)
                {
                    ReportHurtInfoList.RemoveAt(UnityEngine.Random.Range(0, ReportHurtInfoList.Count));
                    ReportHurtInfoList.Add(info);
                }
            }
            else
            {
                ReportHurtInfoList.Add(info);
            }
        }
    }

    public void OnUseSkill(ReactSkillConfig skill)
    {
        if (skill == null)
        {
            return;
        }

        // The first use of a skill only stores its time, and the second creates its entry at
        // uint.MaxValue without measuring. From the third use on, the gap since the previous use,
        // in milliseconds, can lower the minimum; 1.25 s gives 1250.
        if (m_dictSkillTime.ContainsKey(skill.ID))
        {
            SkillCDInfo info = null;

            // 查看是否已记录
            for (int i = 0; i < SkillCDInfoList.Count; i++)
            {
                if (SkillCDInfoList[i].skillTypeID == skill.ID)
                {
                    info = SkillCDInfoList[i];
                    break;
                }
            }

            if (info == null)
            {
                info = new SkillCDInfo();
                info.minSkillInterval = uint.MaxValue;
                info.skillTypeID = skill.ID;
                SkillCDInfoList.Add(info);
            }
            else
            {
                uint interval = (uint)((Time.time - m_dictSkillTime[skill.ID]) * 1000.0f);
                if (interval < info.minSkillInterval)
                {
					info.minSkillInterval = interval;
                }
            }
        }
        // Updated on every use, so each interval is measured from the immediately preceding use.
        m_dictSkillTime[skill.ID] = Time.time;
    }
}
