/*
 * Resolves combat hits on the client: it picks enemies, finds which actors a skill region or
 * projectile touches, applies or requests damage, and sends the results over the network. It also
 * holds shared helpers for effects, sounds, voices, music, animation clips, scene colour and
 * end-of-fight presentation. Each hit entry point branches on GameInfo.IsServerControl.
 * Local-compute paths calculate damage with DamageCalculator, apply it through BeAttacked and send
 * hurt info, while server-compute paths send one logic-effect request per collected target. Every
 * hit pass clears and refills the one static s_arrHurtInfo buffer and stamps each defender with a
 * damage index, and actors already carrying the current index are skipped. In server-control mode
 * _ReportMonsterActivity can run its own pass on that buffer before the main pass, so the two must
 * not interleave.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EC;
using EChannel;


public static class BattleHelper
{

    /// <summary>
    /// Last index handed out by GenDamageIndex. It is pre-incremented, so the first index returned
    /// is 1 and each call gives a value no earlier call returned.
    /// </summary>
    private static int ms_iDamageIndex = 0;

    /// <summary>
    /// Starts at 1 and GenHurtInstID pre-increments it, so the first id returned is 2.
    /// </summary>
    private static int ms_iHurtInstID = 1;

    //挨打列表
    private static MobileHurtInfo[] s_arrHurtInfo = new MobileHurtInfo[128];


    /// <summary>
    /// Counts calls to _ReportMonsterActivity. Its extra work runs on every fifth call: 0, 5, 10 and
    /// so on.
    /// </summary>
    private static int ms_iReportCount = 0;
    /// <summary>
    /// Set by _ReportMonsterActivity to true when at least one monster's input is not paused. The
    /// server-compute pass reads it to choose the hit state of its generated entries.
    /// </summary>
    private static bool ms_bAnyMonsterActive = false;

    /// <summary>
    /// 选择敌人
    /// </summary>
    /// <param name="self"></param>
    /// <param name="fMinDist"></param>
    /// <returns></returns>
    public static Actor SelectEnemy(Actor self, float fMinDist = 1000, Actor except = null)
    {
        // Distances are compared squared, so no square root is taken. The default fMinDist of 1000
        // gives a limit of 1,000,000.
        float fRange = fMinDist*fMinDist;
        Actor targetEnemy = null;
        List<Actor> allActors = ActorManager.Instance().Actors;

        // In escort levels the first hostile monster of type EscortCar is chosen outright.
        // Distance, visibility, the except actor and the filters of the nearest-search below are
        // not applied to it.
        if (GameInfo.Instance().LevelType == ELevelType.Escort)
        {
            for (int i = 0; i < allActors.Count; i++)
            {
                Actor a = allActors[i];
                if (a.ActorType == EActorType.Monster)
                {
                    if (CanBeEnemy(self, a))
                    {
                        if ((a as Monster).MonsterType == EMonsterType.EscortCar)
                        {
                            targetEnemy = a;
                            break;
                        }
                    }
                }
            }
        }

        if( targetEnemy == null )
        {
            for( int i = 0; i < allActors.Count; i++)
            {
                Actor a = allActors[i];
                // Invisible actors, actors with no positive hurt radius, Special actors and the
                // excluded actor are never picked by the nearest-search.
                if (!CanBeEnemy(self, a) || a.Invisible || a.HurtRadius <= 0 || a.Special || a == except)
                {
                    continue;
                }
    
                float fTmpRange = (self.Position - a.Position).sqrMagnitude;
                // A candidate is considered when it lies within the current best squared range, or
                // whenever the current pick is unbeatable, however far away it is. An unbeatable
                // pick is therefore always replaced, and a beatable pick only by a closer beatable
                // candidate. Example: an unbeatable actor at squared distance 4 is picked, then a
                // beatable one at 25 replaces it and the limit becomes 25. After that only
                // beatable actors within 25 can win.
                if (fTmpRange <= fRange || (targetEnemy != null && targetEnemy.Unbeatable))
                {
                    if (targetEnemy == null)
                    {
                        targetEnemy = a;
                        fRange = fTmpRange;
                    }
                    else if (targetEnemy.Unbeatable)
                    {
                        targetEnemy = a;
                        fRange = fTmpRange;
                    }
                    else 
                    {
                        if (!a.Unbeatable)
                        {
                            fRange = fTmpRange;
                            targetEnemy = a;
                        }
                    }
                }
            }
        }
        // When no actor qualifies, the excluded actor is returned rather than null, so except is a
        // last-resort target and not a hard exclusion.
        if (targetEnemy == null)
        {
            targetEnemy = except;
        }
        // An inactive monster that is chosen gets FirstVisibled called on it before it is
        // returned.
        if (targetEnemy != null && !targetEnemy.IsActived() && targetEnemy.ActorType == EActorType.Monster)
        {
            (targetEnemy as Monster).FirstVisibled();
        }

        return targetEnemy;
    }

    /// <summary>
    /// 是否存在某范围内的敌人
    /// </summary>
    /// <param name="self"></param>
    /// <param name="fRange"></param>
    /// <returns></returns>
    public static bool HaveEnemyInRange(Actor self, float fRange)
    {
        // The current enemy is checked first as a shortcut. Distance is measured to the edge of
        // the target's hurt radius: an enemy 5 units away with HurtRadius 1.5 counts as 3.5 away.
        if (self.ActorData.Enemy != null && self.ActorData.Enemy.IsAlive)
        {
            float fDist = (self.Position - self.ActorData.Enemy.Position).magnitude - self.ActorData.Enemy.HurtRadius;
            if (fDist <= fRange)
            {
                return true;
            }
        }

        // Unlike SelectEnemy, this scan has no invisible, Special or hurt-radius filter. Any actor
        // that CanBeEnemy accepts within range makes the result true.
        List<Actor> allActors = ActorManager.Instance().Actors;
        for( int i = 0; i < allActors.Count; i++)
        {
            Actor a = allActors[i];
            if (!CanBeEnemy(self, a))
            {
                continue;
            }

            float fDist = (self.Position - a.Position).magnitude - a.HurtRadius;
            if (fDist <= fRange)
            {
                return true;
            }
        }

        return false;
    }

    //检查是否可以成为敌人
    public static bool CanBeEnemy(Actor src, Actor dest)
    {
        // Null or dead actors on either side never count as enemies, and neither does a defender
        // that has not finished initialising.
        if (src == null || !src.IsAlive || dest == null || !dest.IsAlive)
        {
            return false;
        }

        if (!dest.IsInitialized)
        {
            return false;
        }

		// While QTEHandler.Instance(false, false) returns an instance, nothing counts as an enemy.
		// Every hit path here filters through this check, so none of them finds a target during
		// that time.
		if (QTEHandler.Instance(false, false) != null)
		{
			return false;
		}

        // Otherwise hostility is decided only by differing team IDs.
        return src.ActorData.TeamID != dest.ActorData.TeamID;
    }


    /// <summary>
    /// Show unbeatable role action
    /// </summary>
    public static void ShowUnbeatableVFX(Actor target)
    {
        // The effect is requested unforced, so PlayVFX may refuse it once the VFX count is above
        // 5. When it does play, it is parented to the target so it follows the target.
        VFX vfx = PlayVFX(GamePlayConfig.UNBEATABLE_VFX, 1f, target.Position, target.Rotation, false);
        if (vfx) 
        {
            vfx.Transform.parent = target.Transform;
        }
        // The immune label is shown whether or not the effect played.
        PlaySFX("wudihit", target.Position, null, target.PlayerType);
        GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, target.HeadTransform, EBattleRoleDB.Immune);
    }

    /// <summary>
    /// //////-------------------技能命中处理入口---------------------
    /// </summary>
    /// <param name="attacker">攻击者</param>
    /// <param name="skill">技能</param>
    /// <param name="region">技能伤害范围</param>
    /// <param name="iMaxHurtNum">最大攻击目标数量</param>
    /// <returns></returns>
    public static bool DoCombatSkillEffect( 
        Actor attacker,
        ReactSkillConfig skill,
        SkillDamageRegion region, 
        int iMaxHurtNum = 999)
    {
        // Without a level instance no hit is resolved and the method returns false.
        _Level lvl = _Level.Instance();
        if (lvl == null)
        {
            return false;
        }

        // In local-control mode damage is computed on the client. Otherwise the server computes it
        // and the client only reports which targets were touched.
        if (!GameInfo.Instance().IsServerControl)
        {
            return _DoCombatSkillEffectWithLocalComputeHurt(attacker, skill, region, iMaxHurtNum);
        }

        // The activity report must finish before the main pass. It runs its own server pass that
        // clears and fills s_arrHurtInfo, and the main pass then clears the buffer again before
        // collecting its own targets.
        _ReportMonsterActivity(attacker, skill, region, iMaxHurtNum);

        return _DoCombatSkillEffectWithServerComputeHurt(attacker, skill, region, iMaxHurtNum);
    }

    /// <summary>
    /// Scans every actor in list order, computes damage for each hostile actor inside the region,
    /// and applies it through BeAttacked. It handles dodge, counter attack, block labels and
    /// rebound, buffers the hurt info the AI rules allow to be sent, then sends the buffer once. It
    /// returns true when at least one target was hit and did not dodge, even if nothing was sent.
    /// </summary>
    private static bool _DoCombatSkillEffectWithLocalComputeHurt(
        Actor attacker,
        ReactSkillConfig skill,
        SkillDamageRegion region,
        int iMaxHurtNum = 999)
    {
        if (attacker == null || skill == null)
        {
            return false;
        }

        // Clearing first keeps entries from an earlier pass out of the array send below.
        _ClearHurtInfo();

        // A fresh index per strike means stamps left by earlier strikes do not block this one.
        // Within the strike, a stamped actor is not hit twice.
        int iDamageIndex = GenDamageIndex();
        int iHurtedCount = 0;
        int iHitedCount = 0;


        for (int i = 0; i < ActorManager.Instance().Actors.Count; i++)
        {
            Actor a = ActorManager.Instance().Actors[i];
            // The AI rules decide which attacker and defender pairs this client resolves at all.
            if (!AIHelper.ShouldHandleHurtInfo(attacker, a))
            {
                continue;
            }

            if (!CanBeEnemy(attacker, a) || !region.IsIn(a) || a.DamageIndex == iDamageIndex)
            {
                continue;
            }

            DamageResult result = _DoDamageCompute(attacker, a, skill);

            // An attacker flagged InDodge, set when it dodged an earlier hit, spends the flag on
            // its first target and adds a COUNTER_ATTACK fraction to that damage. Example: 200
            // damage with the property at 0.5 becomes 300. Later targets in the same strike get no
            // bonus.
            if (attacker.ActorData.InDodge)
            {
                attacker.ActorData.InDodge = false;
                result.uiDamage += (uint)(result.uiDamage * attacker.GetFinalProperty(E_PROPERTY.COUNTER_ATTACK));
            }

            // An unbeatable defender still goes through the hit path below with zero damage and no
            // critical. It still counts as hit and still reaches BeAttacked.
            if (a.Unbeatable)
            {
                result.uiDamage = 0;
                result.eCritical = ECriticalType.None;

                ShowUnbeatableVFX(a);
            }


            // A dodging defender is flagged InDodge, so its own next attack gets the counter
            // bonus. The label is Dodge when the local player cannot treat the defender as an
            // enemy, as with a teammate, and Miss otherwise.
            if (!result.bHit)
            {
                a.ActorData.InDodge = true;
                if (!CanBeEnemy(ActorManager.Instance().LocalPlayer, a))
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, a.HeadTransform, EBattleRoleDB.Dodge);
                }
                else
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, a.HeadTransform, EBattleRoleDB.Miss);
                }
                
                if (a.PlayerType == EPlayerType.Local)
                {
                    LevelStatistics.Instance().PlayerDodgeTimes++;
                }
            }
            else
            {
                // Every landed hit increments iHitedCount whatever the branch. Only a block also
                // shows a label.
                if (result.eCritical == ECriticalType.ExCritical)
                {
                    iHitedCount++;
                }
                else if (result.bBlock)
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, a.HeadTransform, EBattleRoleDB.Block);
                    iHitedCount++;
                }
                else
                {
                    iHitedCount++;
                }

                // A defender that can rebound takes only (1 - ReboundFactor) of the damage.
                // Example: 300 damage with factor 0.2 gives the defender 240. The last argument is
                // always false here because this branch runs only when bHit is true.
                MobileHurtInfo info = a.BeAttacked(attacker, skill, a.ActorData.CanRebound ? (uint)(result.uiDamage * (1 - a.ActorData.ReboundFactor)) : result.uiDamage, result.eCritical, result.bBlock, !result.bHit);
                // A null result skips the rest of this target: no buffering, no rebound, no Enemy
                // assignment, no stamp and no max-count check.
                if (info == null)
                {
                    continue;
                }


                // iHurtedCount counts buffered entries, not hits, so iMaxHurtNum limits how many
                // entries are queued for sending.
                if (AIHelper.ShouldSendHurtInfo(attacker, a))
                {
                    s_arrHurtInfo[iHurtedCount++] = info;
                }

                // The rebound share hits the attacker directly, capped by the defender's
                // ATK_FINAL. Example: 300 × 0.2 = 60, then min(ATK_FINAL, 60). Its entry is sent
                // under the attacker's ID with the KnockBack state and the original hit direction.
                // It also counts toward iMaxHurtNum. An unbeatable attacker takes no rebound.
                if (a.ActorData.CanRebound && !attacker.Unbeatable)
                {
                    MobileHurtInfo reboundInfo = new MobileHurtInfo();
                    reboundInfo.damage = (int)(result.uiDamage * a.ActorData.ReboundFactor);
                    reboundInfo.damage = (int)Mathf.Min(a.GetFinalProperty(E_PROPERTY.ATK_FINAL), reboundInfo.damage);
                    reboundInfo.defenderID = attacker.ID;
                    reboundInfo.hitDirection = info.hitDirection;
                    reboundInfo.hitState = (int)ActorStateIndex.KnockBack;
                    attacker.BeAttacked(a, (uint)reboundInfo.damage);
                    reboundInfo.leftHp = (uint)attacker.ActorData.HP;

                    if (AIHelper.ShouldSendHurtInfo(attacker, attacker))
                    {
                        s_arrHurtInfo[iHurtedCount++] = reboundInfo;
                    }
                }

                // The first target hit becomes the attacker's enemy only when it has none. An
                // existing enemy is never replaced here.
                if (attacker.ActorData.Enemy == null)
                {
                    attacker.ActorData.Enemy = a;
                }

                a.DamageIndex = iDamageIndex;

                if (iHurtedCount >= iMaxHurtNum)
                {
                    break;
                }
            }
        }
        


        // The skill's hit sound plays once per strike at the attacker's position, and only if
        // something was hit.
        if (iHitedCount>0)
        {
            PlaySFX(skill.HitSFX, attacker.Transform.position, null, attacker.PlayerType);
        }

        // One entry is sent on its own, several as one array with the count. Nothing is sent when
        // the buffer is empty.
        if (iHurtedCount == 1 )
        {
            NetworkProxy.SendHurtInfo(attacker, s_arrHurtInfo[0]);
        }
        else if(iHurtedCount > 1)
        {
            NetworkProxy.SendHurtInfoArray(attacker, s_arrHurtInfo, iHurtedCount);
        }

        return iHitedCount>0;
    }

    private static void _ReportMonsterActivity(Actor attacker, ReactSkillConfig skill, SkillDamageRegion region, int iMaxHurtNum = 999)
    {
        // The post-increment means the first call, with the count at 0, does the work. Calls 1 to
        // 4 return at once.
        if( 0 == (ms_iReportCount++%5))
        {
            // The flag is recomputed from scratch and becomes true on the first monster found
            // whose input is not paused.
            ms_bAnyMonsterActive = false;
            foreach( Monster mon in ActorManager.Instance().Monsters.Values)
            {
                if( mon.IsInputPaused() == false)
                {
                    ms_bAnyMonsterActive = true;
                    break;
                }
            }

            // Monsters.Count above zero guarantees the single MoveNext below lands on a real
            // entry.
            if( ActorManager.Instance().LocalPlayer && ActorManager.Instance().Monsters.Count>0)
            {
                Dictionary<uint, Monster>.Enumerator it = ActorManager.Instance().Monsters.GetEnumerator();
                it.MoveNext();

                // The incoming attacker is replaced by the first monster the dictionary
                // enumerates. Dictionary enumeration order is not specified, so which monster that
                // is should not be relied on.
                attacker = it.Current.Value;

                SkillDamageRegionFan fan = new SkillDamageRegionFan(ActorManager.Instance().LocalPlayer.Position, Vector3.forward, 1, 360);
                // ushort.MaxValue as the count switches the server pass into its generated-entry
                // branch. In that branch actors hostile to the chosen monster inside the fan get a
                // request carrying a hatred state, and BeAttacked is not called.
                _DoCombatSkillEffectWithServerComputeHurt(attacker, skill, fan, ushort.MaxValue);
            }
        }
    }

    /// <summary>
    /// Sends the server one logic-effect request per buffered target instead of computing damage.
    /// With an ordinary iMaxHurtNum each target goes through BeAttacked with uint.MaxValue and the
    /// returned info supplies the state and direction. With iMaxHurtNum equal to ushort.MaxValue
    /// the entries are built here without touching the defender.
    /// </summary>
    private static bool _DoCombatSkillEffectWithServerComputeHurt(
        Actor attacker,
        ReactSkillConfig skill,
        SkillDamageRegion region,
        int iMaxHurtNum = 999)
    {
        if (attacker == null || skill == null)
        {
            return false;
        }

        _ClearHurtInfo();

        // Same stamping rule as the local pass: a fresh index per call, and a stamped actor is
        // skipped for the rest of this call.
        int iDamageIndex = GenDamageIndex();
        int iHurtedCount = 0;
        bool bHited = false;


        for (int i = 0; i < ActorManager.Instance().Actors.Count; i++)
        {
            Actor a = ActorManager.Instance().Actors[i];
            if (!AIHelper.ShouldHandleHurtInfo(attacker, a))
            {
                continue;
            }

            if (!CanBeEnemy(attacker, a) || !region.IsIn(a) || a.DamageIndex == iDamageIndex)
            {
                continue;
            }
            // An unbeatable defender only shows the immune effect here. It still goes through the
            // rest of the loop but is never buffered for sending.
            if (a.Unbeatable)
            {
                ShowUnbeatableVFX(a);
            }

            MobileHurtInfo info = null;

            // No crit, block or dodge is computed on this path. The server decides the outcome, so
            // the defaults are passed.
            if (iMaxHurtNum != ushort.MaxValue)
            {
                info = a.BeAttacked(attacker, skill, uint.MaxValue, ECriticalType.None, false, false);
            }
            else
            {
                // This branch never calls BeAttacked, so the defender's own state is left alone
                // apart from the damage stamp and possibly becoming the attacker's enemy.
                info = new MobileHurtInfo();
                info.defenderID = a.ID;
                // The hit state carries one of two hatred states taken from the latest
                // _ReportMonsterActivity scan. hitDirection is set to ushort.MaxValue.
                if( ms_bAnyMonsterActive )  info.hitState = (int)eMobileState.HatredOwner;
                else                        info.hitState = (int)eMobileState.HatredOur;
                info.hitDirection = ushort.MaxValue;
            }

            // Only the BeAttacked branch can yield null. A null skips the stamp, so the actor
            // could be tried again within the same call.
            if (info == null)
            {
                continue;
            }

            // The pass reports a hit even for an unbeatable defender that is not buffered.
            bHited = true;


            if (!a.Unbeatable && AIHelper.ShouldSendHurtInfo(attacker, a))
            {
                s_arrHurtInfo[iHurtedCount++] = info;
            }

            if (attacker.ActorData.Enemy == null)
            {
                attacker.ActorData.Enemy = a;
            }

            a.DamageIndex = iDamageIndex;

            if (iHurtedCount >= iMaxHurtNum)
            {
                break;
            }
        }

        // Unlike the local pass, the hit sound needs at least one buffered entry, not just a hit.
        if (iHurtedCount >= 1)
        {
            PlaySFX(skill.HitSFX, attacker.Transform.position, null, attacker.PlayerType);
        }

        // Each request carries the attacker ID, defender ID, skill ID, hit state and hit direction
        // of one buffered entry.
        for (int i = 0; i < iHurtedCount; i++ )
        {
            NetworkProxy.SendNewLogicEffectReq(attacker.ID, s_arrHurtInfo[i].defenderID, skill.ID, s_arrHurtInfo[i].hitState, s_arrHurtInfo[i].hitDirection);
        }

        return bHited;
    }

    /// <summary>
    /// Computes damage from the attacker's stats, or from its clone master's stats scaled by
    /// CloneFactor. A defender that is a clone always takes zero damage but counts as hit.
    /// </summary>
    private static DamageResult _DoDamageCompute(Actor attacker, Actor defender, ReactSkillConfig skill)
    {
        if (defender.CloneMaster != null)
        {
            DamageResult dr = new DamageResult();
            dr.uiDamage = 0;
            dr.bHit = true;
            return dr; //克隆的角色不受伤害
        }

        // Attacks on clones return above before this line, so they do not add to
        // PlayerAttackTimes.
        if (attacker.PlayerType == EPlayerType.Local)
        {
            LevelStatistics.Instance().PlayerAttackTimes++;
        }

        // Normal attacks use the actor-level calculation and skills use the property-level one.
        // The same split applies to clone attackers below.
        if (attacker.CloneMaster == null)
        {
            if (skill.IsNormalAttack)
            {
                return DamageCalculator.CalculateAttackDamage(attacker, defender, skill);
            }
            
            return DamageCalculator.CalculateSkillDamage(attacker.Property, defender.Property, skill);
        }

        DamageResult drOri;
        if(skill.IsNormalAttack)
        {
            drOri = DamageCalculator.CalculateAttackDamage(attacker.CloneMaster, defender, skill);
        }
        else
        {
            drOri = DamageCalculator.CalculateSkillDamage(attacker.CloneMaster.Property, defender.Property, skill);
        }
        // A clone deals a fraction of its master's result, and the cast truncates. Example: 401 ×
        // 0.5 = 200.5 becomes 200.
        drOri.uiDamage = (uint)(drOri.uiDamage * attacker.CloneFactor);
        return drOri; 
    }

    /// <summary>
    /// 生成伤害索引
    /// </summary>
    /// <returns></returns>
    public static int GenDamageIndex()
    {
        return ++ms_iDamageIndex;
    }

    public static int GenHurtInstID()
    {
        return ++ms_iHurtInstID;
    }


    /// <summary>
    /// 计算能力伤害结果
    /// </summary>
    /// <param name="proj"></param>
    /// <returns></returns>
    static float ms_fLastReportTime = 0;
    /// <summary>
    /// Dispatches a projectile hit to the local-compute or server-compute pass. In server mode it
    /// may first run the activity report.
    /// </summary>
    public static bool DoProjectileDamage(Projectile proj)
    {
        if (!GameInfo.Instance().IsServerControl)
        {
            return _DoProjectileDamageWithLocalComputeHurt(proj);
        }

        // Throttles _ReportMonsterActivity from projectiles to at most once every 3 seconds. Abs also
        // re-arms it if Time.time goes backwards, for example after a reset.
        if (Mathf.Abs(Time.time - ms_fLastReportTime) > 3)
        {
            _ReportMonsterActivity(proj.Caster, proj.Skill, null, 999);
            // The timestamp updates only when the report is called. _ReportMonsterActivity also
            // does work only on every fifth call, so both limits apply together.
            ms_fLastReportTime = Time.time;
        }

        return _DoProjectileDamageWithServerComputeHurt(proj);
    }

    /// <summary>
    /// Tests every active actor against the projectile's shape, filtered by target type, by the
    /// projectile's hurt list and by the damage index. It computes and applies damage as the skill
    /// pass does, then sends the buffer. It has no target cap, plays no hit sound, and returns true
    /// when at least one BeAttacked call returned info.
    /// </summary>
    public static bool _DoProjectileDamageWithLocalComputeHurt(Projectile proj)
    {
        if (proj == null || proj.Caster == null || proj.Skill == null)
        {
            return false;
        }

        _ClearHurtInfo();

        int iHurtedCount = 0;
        // Using the projectile's own index lets a stamped actor stay immune to this projectile
        // across frames. Projectiles with m_RepeatDamage take a fresh index on every call, so they
        // can hit the same actor again.
        int iDamageIndex = proj.DamageIndex;
        bool bHited = false;

        if (proj.m_RepeatDamage)
        {
            iDamageIndex = GenDamageIndex();
        }

        Actor attacker = proj.Caster;

        List<Actor> actors = ActorManager.Instance().Actors;

        for (int i = 0; i < actors.Count; i++)
        {
            Actor a = actors[i];
            if (!a.IsActived())
            {
                continue;
            }

            bool bCanBeEnemy = BattleHelper.CanBeEnemy(proj.Caster, a);
            // Enemy projectiles need CanBeEnemy, Teammate projectiles need it to fail, and Self
            // projectiles touch only the caster. CanBeEnemy also fails for dead or uninitialised
            // actors and while a QTE runs, so the Teammate check lets those actors through.
            if ((proj.m_TargetType == Projectile.ETargetType.Enemy && !bCanBeEnemy) ||
                (proj.m_TargetType == Projectile.ETargetType.Teammate && bCanBeEnemy) ||
                (proj.m_TargetType == Projectile.ETargetType.Self && attacker != a))
            {
                continue;
            }

            // A projectile without repeat damage skips actors it has already hurt. When HurtActors
            // is null only the damage index prevents a repeat.
            if (!proj.m_RepeatDamage && proj.HurtActors != null && proj.HurtActors.Contains(a))
            {
                continue;
            }

            if (BattleHelper.CheckActorProjectileIntersection(a, proj) && a.DamageIndex != iDamageIndex)
            {
                Actor defender = actors[i];

                // The actor is recorded before damage is known, so one that dodges is also not
                // tried again by a non-repeating projectile.
                if (proj.HurtActors != null)
                {
                    proj.HurtActors.Add(defender);
                }

                DamageResult result = _DoDamageCompute(attacker, defender, proj.Skill);

                // Same counter-attack rule as the skill pass: the flag is spent on the first
                // target and the COUNTER_ATTACK fraction is added.
                if (attacker.ActorData.InDodge)
                {
                    attacker.ActorData.InDodge = false;
                    result.uiDamage += (uint)(result.uiDamage * attacker.GetFinalProperty(E_PROPERTY.COUNTER_ATTACK));
                }
				
                if (defender.Unbeatable)
                {
                    result.uiDamage = 0;
                    result.eCritical = ECriticalType.None;

                    ShowUnbeatableVFX(a);
                }

                // Same Dodge and Miss rule as the skill pass, and dodges by the local player are
                // counted.
                if (!result.bHit)
                {
                    defender.ActorData.InDodge = true;
                    if (!CanBeEnemy(ActorManager.Instance().LocalPlayer, a))
                    {
                        GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, a.HeadTransform, EBattleRoleDB.Dodge);
                    }
                    else
                    {
                        GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, a.HeadTransform, EBattleRoleDB.Miss);
                    }
                    

                    if (a.PlayerType == EPlayerType.Local)
                    {
                        LevelStatistics.Instance().PlayerDodgeTimes++;
                    }
                }
                else
                {
                    // An extra critical shows no label and a block shows the Block label. Either
                    // way the hit continues below.
                    if (result.eCritical == ECriticalType.ExCritical)
                    {
                    }
                    else if (result.bBlock)
                    {
                        GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, defender.HeadTransform, EBattleRoleDB.Block);
                    }


                    // Here the AI filter is applied after damage is computed, not before the scan
                    // as in the skill pass. An unbeatable defender gets no BeAttacked call at all,
                    // unlike the skill pass, which calls it with zero damage.
                    if (AIHelper.ShouldHandleHurtInfo(attacker, actors[i]))
                    {
                        if (!defender.Unbeatable)
                        {
                            MobileHurtInfo info = defender.BeAttacked(attacker, proj.Skill, a.ActorData.CanRebound ? (uint)(result.uiDamage* ( 1 - a.ActorData.ReboundFactor)) : result.uiDamage, result.eCritical, result.bBlock, !result.bHit);
                            // A null result skips the stamp, so the actor can be tested again on a
                            // later call if HurtActors is null.
                            if (info == null)
                            {
                                continue;
                            }

                            if (AIHelper.ShouldSendHurtInfo(attacker, actors[i]))
                            {
                                s_arrHurtInfo[iHurtedCount++] = info;
                            }

                            bHited = true;

                            // Same rebound rule as the skill pass: the attacker takes the
                            // reflected share, capped by the defender's ATK_FINAL, and a KnockBack
                            // entry is queued.
                            if (a.ActorData.CanRebound && !attacker.Unbeatable )
                            {
                                MobileHurtInfo reboundInfo = new MobileHurtInfo();
                                reboundInfo.damage = (int)(result.uiDamage * a.ActorData.ReboundFactor);
                                reboundInfo.damage = (int)Mathf.Min(a.GetFinalProperty(E_PROPERTY.ATK_FINAL), reboundInfo.damage);
                                reboundInfo.defenderID = attacker.ID;
                                reboundInfo.hitDirection = info.hitDirection;
                                reboundInfo.hitState = (int)ActorStateIndex.KnockBack;

                                attacker.BeAttacked(a, (uint)reboundInfo.damage);
                                reboundInfo.leftHp = (uint)(attacker.ActorData.HP);

                                if (AIHelper.ShouldSendHurtInfo(attacker, attacker))
                                {
                                    s_arrHurtInfo[iHurtedCount++] = reboundInfo;
                                }
                            }
                        }
                    }

                    if (attacker.ActorData.Enemy == null)
                    {
                        attacker.ActorData.Enemy = defender;
                    }

                    // Every landed hit is stamped, including hits on unbeatable or unhandled
                    // defenders, so they are not retested with this index.
                    defender.DamageIndex = iDamageIndex;
                }
            }
        }

        if (iHurtedCount == 1)
        {
            NetworkProxy.SendHurtInfo(attacker, s_arrHurtInfo[0]);
        }
        else if (iHurtedCount > 1)
        {
            NetworkProxy.SendHurtInfoArray(attacker, s_arrHurtInfo, iHurtedCount);
        }
        
        return bHited;
    }

    /// <summary>
    /// Same target selection as the local projectile pass, but each handled, non-unbeatable
    /// defender goes through BeAttacked with uint.MaxValue and no computed outcome. Each buffered
    /// entry becomes one logic-effect request. No hit sound plays.
    /// </summary>
    public static bool _DoProjectileDamageWithServerComputeHurt(Projectile proj)
    {
        _ClearHurtInfo();

        int iHurtedCount = 0;
        bool bHited = false;
        int iDamageIndex = proj.DamageIndex;

        // Same index rule as the local pass: the projectile's own index, or a fresh one for repeat
        // damage.
        if (proj.m_RepeatDamage)
        {
            iDamageIndex = GenDamageIndex();
        }

        Actor attacker = proj.Caster;

        List<Actor> actors = ActorManager.Instance().Actors;

        for (int i = 0; i < actors.Count; i++)
        {
            Actor a = actors[i];
            if (!a.IsActived())
            {
                continue;
            }

            bool bCanBeEnemy = BattleHelper.CanBeEnemy(proj.Caster, a);
            if ((proj.m_TargetType == Projectile.ETargetType.Enemy && !bCanBeEnemy) ||
                (proj.m_TargetType == Projectile.ETargetType.Teammate && bCanBeEnemy) ||
                (proj.m_TargetType == Projectile.ETargetType.Self && attacker != a))
            {
                continue;
            }

            if (!proj.m_RepeatDamage && proj.HurtActors != null && proj.HurtActors.Contains(a))
            {
                continue;
            }

            if (BattleHelper.CheckActorProjectileIntersection(a, proj) && a.DamageIndex != iDamageIndex)
            {
                Actor defender = actors[i];

                if (proj.HurtActors != null)
                {
                    proj.HurtActors.Add(defender);
                }
               
                if (defender.Unbeatable)
                {
                    ShowUnbeatableVFX(a);
                }

                {
                    // Every intersecting defender is stamped and may become the attacker's enemy,
                    // whether or not it was handled or sent.
                    if (AIHelper.ShouldHandleHurtInfo(attacker, actors[i]))
                    {
                        if (!defender.Unbeatable)
                        {
                            MobileHurtInfo info = defender.BeAttacked(attacker, proj.Skill, uint.MaxValue, ECriticalType.None, false, false);
                            if (info == null)
                            {
                                continue;
                            }

                            if (AIHelper.ShouldSendHurtInfo(attacker, actors[i]))
                            {
                                s_arrHurtInfo[iHurtedCount++] = info;
                            }

                            bHited = true;
                        }
                    }

                    if (attacker.ActorData.Enemy == null)
                    {
                        attacker.ActorData.Enemy = defender;
                    }

                    defender.DamageIndex = iDamageIndex;
                }
            }
        }

        // One request per buffered entry, in the order the defenders were found.
        for (int i = 0; i < iHurtedCount; i++)
        {
            NetworkProxy.SendNewLogicEffectReq(attacker.ID, s_arrHurtInfo[i].defenderID, proj.Skill.ID, s_arrHurtInfo[i].hitState, s_arrHurtInfo[i].hitDirection);
        }

        return bHited;
    }

    /// <summary>
    /// Contact damage for one known defender. Unlike DoProjectileDamage it never triggers the
    /// activity report.
    /// </summary>
    public static bool DoProjectileContactDamage(Projectile proj, Actor defender)
    {

        if (!GameInfo.Instance().IsServerControl)
        {
            return _DoProjectileContactDamageWithLocalComputeHurt(proj, defender);
        }

        return _DoProjectileContactDamageWithServerComputeHurt(proj, defender);
    }

    /// <summary>
    /// Resolves one projectile contact against one defender. It returns false for null input, an
    /// inactive defender, a wrong target type or a dodge, and true otherwise, including when the
    /// defender was already stamped and nothing was computed. This path applies no rebound
    /// reduction, no zeroing for unbeatable defenders and no dodge statistics.
    /// </summary>
    public static bool _DoProjectileContactDamageWithLocalComputeHurt(Projectile proj, Actor defender)
    {

        if (proj == null || proj.Caster == null || proj.Skill == null || defender == null)
        {
            return false;
        }

        _ClearHurtInfo();

        int iHurtedCount = 0;
        int iDamageIndex = proj.DamageIndex;

        if (proj.m_RepeatDamage)
        {
            iDamageIndex = GenDamageIndex();
        }

        Actor attacker = proj.Caster;

        if (!defender.IsActived())
        {
            return false;
        }

        bool bCanBeEnemy = BattleHelper.CanBeEnemy(proj.Caster, defender);
        if ((proj.m_TargetType == Projectile.ETargetType.Enemy && !bCanBeEnemy) ||
            (proj.m_TargetType == Projectile.ETargetType.Teammate && bCanBeEnemy) ||
            (proj.m_TargetType == Projectile.ETargetType.Self && attacker != defender))
        {
            return false;
        }

        // A defender already stamped with this index is skipped, but the method still sends and
        // still returns true.
        if (defender.DamageIndex != iDamageIndex)
        {
            DamageResult result = _DoDamageCompute(attacker, defender, proj.Skill);

            if (attacker.ActorData.InDodge)
            {
                attacker.ActorData.InDodge = false;
                result.uiDamage += (uint)(result.uiDamage * attacker.GetFinalProperty(E_PROPERTY.COUNTER_ATTACK));
            }

            // A dodge returns before stamping, so the same defender can be hit by a later contact
            // of this projectile. Nothing is sent in this case.
            if (!result.bHit)
            {
                defender.ActorData.InDodge = true;
                if (!CanBeEnemy(ActorManager.Instance().LocalPlayer, defender))
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, defender.HeadTransform, EBattleRoleDB.Dodge);
                }
                else
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, defender.HeadTransform, EBattleRoleDB.Miss);
                }

                return false;
            }
            else
            {
                if (result.eCritical == ECriticalType.ExCritical)
                {
                }
                else if (result.bBlock)
                {
                    GUIGlobalEvent.Instance().ShowBattleRoleDB(Camera.main, defender.HeadTransform, EBattleRoleDB.Block);
                }

                
                if (AIHelper.ShouldHandleHurtInfo(attacker, defender))
                {
                    if (!defender.Unbeatable)
                    {
                        // The full computed damage is applied. Rebound is not considered here, and
                        // the last argument is always false because the hit landed.
                        MobileHurtInfo info = defender.BeAttacked(attacker, proj.Skill, result.uiDamage, result.eCritical, result.bBlock, !result.bHit);

                        if (info != null)
                        {
                            if (AIHelper.ShouldSendHurtInfo(attacker, defender))
                            {
                                s_arrHurtInfo[iHurtedCount++] = info;
                            }
                        }
                    }
                }

                if (attacker.ActorData.Enemy == null)
                {
                    attacker.ActorData.Enemy = defender;
                }

                defender.DamageIndex = iDamageIndex;
            }
        }

        // The array send is made even when the buffer is empty, with a count of 0.
        NetworkProxy.SendHurtInfoArray(attacker, s_arrHurtInfo, iHurtedCount);

        return true;
    }

    /// <summary>
    /// Server-compute counterpart for a single contact. It applies the same activity and
    /// target-type checks, requests the outcome for a handled, non-unbeatable defender, and returns
    /// true once those checks pass.
    /// </summary>
    public static bool _DoProjectileContactDamageWithServerComputeHurt(Projectile proj, Actor defender)
    {
        _ClearHurtInfo();

        int iHurtedCount = 0;
        int iDamageIndex = proj.DamageIndex;

        if (proj.m_RepeatDamage)
        {
            iDamageIndex = GenDamageIndex();
        }

        Actor attacker = proj.Caster;

        if (!defender.IsActived())
        {
            return false;
        }

        bool bCanBeEnemy = BattleHelper.CanBeEnemy(proj.Caster, defender);
        if ((proj.m_TargetType == Projectile.ETargetType.Enemy && !bCanBeEnemy) ||
            (proj.m_TargetType == Projectile.ETargetType.Teammate && bCanBeEnemy) ||
            (proj.m_TargetType == Projectile.ETargetType.Self && attacker != defender))
        {
            return false;
        }

        if (defender.DamageIndex != iDamageIndex)
        {
            if (AIHelper.ShouldHandleHurtInfo(attacker, defender))
            {
                if (!defender.Unbeatable)
                {
                    // uint.MaxValue with no crit, block or dodge leaves the outcome to the server,
                    // as in the other server paths.
                    MobileHurtInfo info = defender.BeAttacked(attacker, proj.Skill, uint.MaxValue, ECriticalType.None, false, false);

                    if (info != null)
                    {
                        if (AIHelper.ShouldSendHurtInfo(attacker, defender))
                        {
                            s_arrHurtInfo[iHurtedCount++] = info;
                        }
                    }
                }
            }

            if (attacker.ActorData.Enemy == null)
            {
                attacker.ActorData.Enemy = defender;
            }

            defender.DamageIndex = iDamageIndex;
        }

        // With one defender at most one request is sent, and none when the defender was filtered
        // out or already stamped.
        for (int i = 0; i < iHurtedCount; i++)
        {
            NetworkProxy.SendNewLogicEffectReq(attacker.ID, s_arrHurtInfo[i].defenderID, proj.Skill.ID, s_arrHurtInfo[i].hitState, s_arrHurtInfo[i].hitDirection);
        }

        return true;
    }

    /// <summary>
    /// Every hit pass calls this first. It nulls all 128 slots, so stale entries from an earlier
    /// pass are never read by the loops that send up to iHurtedCount.
    /// </summary>
    private static void _ClearHurtInfo()
    {
        for (int i = 0; i < s_arrHurtInfo.Length; i++ )
        {
            s_arrHurtInfo[i] = null;
        }
    }

    /// <summary>
    /// 检测投射物与角色是否重叠
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="proj"></param>
    /// <returns></returns>
    public static bool CheckActorProjectileIntersection( Actor actor, Projectile proj )
    {
        // Actors with a zero hurt radius can never be touched by a projectile.
        if (actor.HurtRadius == 0)
        {
            return false;
        }

        // The test point is raised by half the configured height, so comparisons are made against
        // the actor's vertical middle.
        Vector3 vActorPos = actor.HurtPoint;
        vActorPos.y += actor.ActorCfg.Height * 0.5f;
        Vector3 vDiff = proj.m_Transform.position - vActorPos;

        // Ring test on horizontal distance only, with height ignored. It uses the configured
        // radius, not HurtRadius. Example: m_Radius 5, m_InnerRadius 2 and actor radius 0.5 give a
        // hit for horizontal distances from 1.5 to 5.5.
        if (proj.m_InnerRadius > 0)
        {
            // 扇形
            float vHLen = Mathf.Sqrt(vDiff.x * vDiff.x + vDiff.z * vDiff.z);
            if (vHLen > proj.m_Radius + actor.ActorCfg.Radius)
            {
                return false;
            }
            if (vHLen < proj.m_InnerRadius - actor.ActorCfg.Radius)
            {
                return false;
            }
            return true;
        }
        else if (proj.m_Height <= 0)
        {
            // 圆心
            float fHeight = actor.ActorCfg.Height * 0.5f + proj.m_Radius;
            // Projectile without height: the vertical reach is half the actor's height plus the
            // projectile radius. X and Z are checked separately, so the footprint is a square, not
            // a circle. Example: HurtRadius 1 and radius 0.5 accept an offset of (1.4, 1.4), about
            // 1.98 away.
            float fRadius = actor.HurtRadius + proj.m_Radius;

            return Mathf.Abs(vDiff.y) <= fHeight && Mathf.Abs(vDiff.x) < fRadius && Mathf.Abs(vDiff.z) < fRadius;
        }
        else
        {
            // 包围盒
            float fHeight = actor.ActorCfg.Height * 0.5f + proj.m_Height * 0.5f;
            // Box test: the same square footprint, but the vertical reach uses half the projectile
            // height instead of its radius.
            float fRadius = actor.HurtRadius + proj.m_Radius;

            return Mathf.Abs(vDiff.y) <= fHeight && Mathf.Abs(vDiff.x) < fRadius && Mathf.Abs(vDiff.z) < fRadius;
        }
    }


    /// <summary>
    /// 不计算伤害的受击事件处理，用于针对某区域发出通知
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="skill"></param>
    /// <param name="region"></param>
    public static void DoCombatSkillNoHurtEffect(
        Actor attacker,
        ReactSkillConfig skill,
        SkillDamageRegion region)
    {
        _Level lvl = _Level.Instance();
        if (lvl == null )
        {
            return;
        }

        for (int i = 0; i < ActorManager.Instance().Actors.Count; i++)
        {
            Actor a = ActorManager.Instance().Actors[i];
            if (!AIHelper.ShouldHandleHurtInfo(attacker,a))
            {
                continue;
            }

            // There is no damage-index stamp here, so repeated calls notify the same actors each
            // time. Nothing is buffered or sent to the network.
            if (!CanBeEnemy(attacker, a) || !region.IsIn(a))
            {
                continue;
            }

            a.BeAttacked(attacker, skill, uint.MaxValue, ECriticalType.None, false, false);
        }
    }


    public static Transform FindChild(Transform target, string name)
    {
        // Depth-first, checking the node itself before its children in order. Returns the first
        // match, or null when none is found.
        if (target.name == name)
        {
            return target;
        }

        for (int i = 0; i < target.childCount; i++)
        {
            Transform t = FindChild(target.GetChild(i), name);
            if (t != null)
            {
                return t;
            }
        }

        return null;
    }


    public static VFX PlayVFX(string strVFX, float fDuration, Vector3 pos, Quaternion rot, bool bForce = true)
    {
        if (!GameInfo.Instance().VFXEnable)
        {
            return null;
        }

        if (string.IsNullOrEmpty(strVFX))
        {
            return null;
        }

        // Unforced requests are refused once ms_iVFXCount is above 5. Every request that gets past
        // this point increments the count, forced or not, even if the pool then returns nothing.
        if (!bForce && ms_iVFXCount > 5)
        {
            return null;
        }
        ++ms_iVFXCount;

        VFX vfx = VFXPool.Instance().GetVFX(strVFX);
        if (vfx == null)
        {
            return null;
        }
        // A non-positive duration is replaced with 1 before it becomes the effect's lifetime.
        if (fDuration <= 0)
        {
            fDuration = 1.0f;
        }
        vfx.fLifetime = fDuration;
        vfx.Transform.position = pos;
        vfx.Transform.rotation = rot;

        return vfx;
    }

    /// <summary>
    /// Count of requests that passed PlayVFX's checks, and the budget for unforced effects. It is
    /// public, and within this class it only ever increases.
    /// </summary>
    public static int ms_iVFXCount = 0;


    public static PickableItem CreatePickableItem(string strPrefab, Vector3 pos)
    {
        // Unlike PlayVFX, this skips the VFX-enabled check and the budget. The lifetime is set to
        // float.MaxValue. It returns null when the pool has nothing or the object has no
        // PickableItem component.
        VFX vfx = VFXPool.Instance().GetVFX(strPrefab);

        if (vfx == null)
        {
            return null;
        }

        vfx.Transform.position = pos;
        vfx.fLifetime = float.MaxValue;
        vfx.Transform.rotation = Quaternion.identity;

        return vfx.GetComponent<PickableItem>();
    }

    /// <summary>
    /// Clip names that RemoveUnusedClipInBattle strips from an Animation. Clips not listed are
    /// kept.
    /// </summary>
    static string[] s_arrUnusedAnimInBattle = new string[]
    {
        "baojia",
        "baojia_1",
        "baojia_2",
        "baojia_3",
        "newbieidle",
        "newbiesurprise",
        "newbieup",
        "newbiewalk",
        "walk"
    };

    /// <summary>
    /// Clip names that RemoveUnusedClipInCity keeps. Every other clip is stripped. "walk" is on
    /// both lists, so battle removes it and city keeps it.
    /// </summary>
    static string[] s_arrUsedAnimInCity = new string[]
    {
        "born",
        "flyidle",
        "flying",
        "flytoidle",
        "idle",
        "idle2",
        "idle3",
        "idletoflyidle",
        "run",
        "run2",
        "runbuffer",
        "walk"
	};

    public static void ReleaseAssetBundleAnimations()
    {
        // Any platform other than iPhone or Android, the editor included, uses the
        // StandaloneWindows folder. Example: on Android the first path is
        // Assetbundles/Android/Avatar/w_characterbase.assetbundle.
        string strPlatform = "StandaloneWindows";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            strPlatform = "iPhone";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            strPlatform = "Android";
        }

        string strDir = "Assetbundles/" + strPlatform + "/Avatar/";
        AssetBundleHelper.unloadCachedAssetByUrl(strDir + "w_characterbase.assetbundle");
        AssetBundleHelper.unloadCachedAssetByUrl(strDir + "a_characterbase.assetbundle");
        AssetBundleHelper.unloadCachedAssetByUrl(strDir + "m_characterbase.assetbundle");
    }

    public static void RemoveUnusedClipInCity(UnityEngine.Animation anim)
    {
        // Does nothing when no level instance exists.
        _Level lvl = _Level.Instance();
        if (lvl == null)
        {
            return;
        }

        // Clips are collected first and removed afterwards, so the Animation is not modified while
        // it is being enumerated.
        List<AnimationClip> removeList = new List<AnimationClip>();

        foreach (AnimationState ani in anim)
        {
            bool bRemove = true;

            for (int i = 0; i < s_arrUsedAnimInCity.Length; i++)
            {
                // Names are compared exactly and case-sensitively against the keep list.
                if (string.Compare(ani.clip.name, s_arrUsedAnimInCity[i]) == 0)
                {
                    bRemove = false;
                    break;
                }
            }

            if (bRemove)
            {
                removeList.Add(ani.clip);
            }
        }

        foreach (AnimationClip remove in removeList)
        {
            anim.RemoveClip(remove);
        }
    }

    /// <summary>
    /// 移除战斗界面没有用到的动作
    /// </summary>
    public static void RemoveUnusedClipInBattle(UnityEngine.Animation anim)
    {
        _Level lvl = _Level.Instance();
        if (lvl == null)
        {
            return;
        }

        List<AnimationClip> removeList = new List<AnimationClip>();

        foreach (AnimationState ani in anim)
        {
            // The opposite of the city rule: a clip is kept unless its name appears on the removal
            // list.
            bool bRemove = false;

            for (int i = 0; i < s_arrUnusedAnimInBattle.Length; i++)
            {
                if (string.Compare(ani.clip.name, s_arrUnusedAnimInBattle[i]) == 0)
                {
                    bRemove = true;
                    break;
                }
            }

            if (bRemove)
            {
                removeList.Add(ani.clip);
            }
        }

        foreach (AnimationClip remove in removeList)
        {
            anim.RemoveClip(remove);
        }
    }


    public static AudioObject PlaySFX(string strSFX)
    {
        
        // Plays at the world origin with no parent, under the same SFX switch and empty-name
        // checks as the overload below.
        return PlaySFX(strSFX, Vector3.zero, null);
    }

    public static AudioObject PlaySFX(string strSFX, Vector3 pos, Transform parent = null)
    {
        
        if (!ClientSpaceInfo.Instance().IsSFXEnabled())
        {
            return null;
        }

        if (string.IsNullOrEmpty(strSFX))
        {
            return null;
        }

        // The position is set after playing, and the sound is reparented only when a parent is
        // given.
        AudioObject obj = AudioController.Play(strSFX);
        if (obj == null)
        {
            return null;
        }
        obj.transform.position = pos;
        if (parent != null)
        {
            obj.transform.parent = parent;
        }

        return obj;
    }

    public static AudioObject PlaySFX(string strSFX, Vector3 pos, Transform parent, EPlayerType eType)
    {
        
        if (!ClientSpaceInfo.Instance().IsSFXEnabled())
        {
            return null;
        }

        if (string.IsNullOrEmpty(strSFX))
        {
            return null;
        }

        // Position and parent go straight into AudioController.Play. This overload does not set
        // them afterwards.
        return AudioController.Play(strSFX, pos, parent);
    }

    public static AudioObject PlayVoice(string strVoice)
    {
        // The localization ban is checked before the player's voice setting, and an empty name is
        // rejected after both.
        if (LocalizationHelper.ForbidPlayVoice())
        {
            return null;
        }
        
        if (!ClientSpaceInfo.Instance().IsVoiceEnabled())
        {
            return null;
        }

        if (string.IsNullOrEmpty(strVoice))
        {
            return null;
        }

        // An unknown voice name logs a warning and plays nothing.
        AudioItem item = AudioController.GetAudioItem(strVoice);
        if (item == null)
        {
            Logger.LogWarning("Failed to find voice:" + strVoice);
            return null;
        }

        List<AudioObject> playingList = AudioController.GetPlayingAudioObjects(false);

        // A skill voice never interrupts. It is dropped while any skill, state, dialog or Voice
        // item is playing.
        if (item.category.Name == "SkillVoice")
        {
            for (int i = 0; i < playingList.Count; i++)
            {
                AudioObject obj = playingList[i];
                if (obj.audioItem.category.Name == "SkillVoice" ||
                    obj.audioItem.category.Name == "StateVoice" ||
                    obj.audioItem.category.Name == "dialog" ||
					obj.audioItem.category.Name == "Voice")
                {
                    return null;
                }
            }
        }
        else if (item.category.Name == "StateVoice")
        {
            // A state voice stops any playing skill, state or Voice item and then always plays.
            // Dialog is left running.
            for (int i = 0; i < playingList.Count; i++)
            {
                AudioObject obj = playingList[i];
                if (obj.audioItem.category.Name == "SkillVoice" ||
                    obj.audioItem.category.Name == "StateVoice" ||
					obj.audioItem.category.Name == "Voice")
                {
                    obj.Stop();
                }
            }
        }
        else if (item.category.Name == "dialog")
        {
            // Dialog stops any playing skill voice, dialog or Voice item and always plays. State
            // voices keep running.
            for (int i = 0; i < playingList.Count; i++)
            {
                AudioObject obj = playingList[i];
                if (obj.audioItem.category.Name == "SkillVoice" ||
                    obj.audioItem.category.Name == "dialog" ||
                    obj.audioItem.category.Name == "Voice")
                {
                    obj.Stop();
                }
            }
        }
		else if(item.category.Name == "Voice")
		{
			// A Voice item stops skill voices but is dropped when a state voice or dialog is
			// playing. The list is walked in order, so skill voices met before the blocking item
			// are already stopped.
			for (int i = 0; i < playingList.Count; i++)
			{
				AudioObject obj = playingList[i];
				if (obj.audioItem.category.Name == "SkillVoice") 
				{
					obj.Stop();
				}
				else if(obj.audioItem.category.Name == "StateVoice" ||
                        obj.audioItem.category.Name == "dialog")
				{
					return null;
				}
			}
		}
        else if (item.category.Name == "NPCyuyin")
        {
            // Only one item of this category plays at a time: a new one stops the others and then
            // plays.
            for (int i = 0; i < playingList.Count; i++)
            {
                AudioObject obj = playingList[i];
                if (obj.audioItem.category.Name == "NPCyuyin") 
                {
                    obj.Stop();
                }
            }
        }

        // Voices in any other category play with no checks against what is already playing.
        return AudioController.Play(strVoice);
    }


    //播放背影音乐
    public static void PlayBGMusic(string strMusic)
    {
        // With music disabled the request is dropped, not queued for later.
        if (!ClientSpaceInfo.Instance().IsMusicEnabled())
        {
            return;
        }

        AudioController.PlayMusic(strMusic);
    }

    //停止背影音乐
    public static void StopBGMusic(float fFadeTime)
    {
        // Fades out whatever music is current over fFadeTime. Nothing happens when no music is
        // playing.
        if (AudioController.GetCurrentMusic())
        {
            AudioController.GetCurrentMusic().FadeOut(fFadeTime);
        }
    }

    static IEnumerator _FadeOutBGMusic(AudioSource audio, float fFadeTime)
    {
        float fVolume = audio.volume;
        // The volume falls linearly by 1/fFadeTime per second. Example: fFadeTime 2 drops a volume
        // of 1 to 0 in 2 seconds, and a volume of 0.5 in 1 second. The source stops once the
        // volume reaches 0.
        float fFadePerSec = 1 / fFadeTime;

        while (fVolume > 0)
        {
            fVolume -= fFadePerSec * Time.deltaTime;
            if (fVolume <= 0)
            {
                fVolume = 0;
            }

            audio.volume = fVolume;

            yield return new WaitForSeconds(0);//each frame
        }

        audio.Stop();
    }

    /// <summary>
    /// 设置场景的颜色偏移
    /// </summary>
    /// <param name="color"></param>
    public static void ChangeLevelColorOffset(Color color, float fScale, bool bScene, bool bFog, bool bAmbient)
    {
        // Ambient, fog plus camera background, and scene materials are each switched on by their
        // own flag.
        if (bAmbient)
        {
            RenderSettings.ambientLight = color;
        }

        if (bFog)
        {
            RenderSettings.fogColor = color;
            Camera.main.backgroundColor = color;
        }

        // With no art root the method returns here, after any ambient and fog changes have already
        // been applied.
        GameObject root = LevelObjectManager.ArtWorks;
        if (root == null)
        {
            Logger.LogWarning("No ArtWorks in LevelObjectManager.");
            return;
        }

        if (bScene)
        {
            foreach (Renderer render in root.GetComponentsInChildren<Renderer>())
            {
                // Renderer.materials gives this renderer its own material instances, so only these
                // renderers change, not the shared assets.
                for (int i = 0; i < render.materials.Length; i++ )
                {
                    Material mat = render.materials[i];
                    // _ColorOffset takes precedence over _horizonColor, and alpha is always 0.
                    // _FinalScale is set on its own whenever the material has it.
                    if (mat.HasProperty("_ColorOffset"))
                    {
                        mat.SetVector("_ColorOffset", new Vector4(color.r, color.g, color.b, 0));
                    }
                    else if (mat.HasProperty("_horizonColor"))
                    {
                        mat.SetVector("_horizonColor", new Vector4(color.r, color.g, color.b, 0));
                    }
                    if (mat.HasProperty("_FinalScale"))
                    {
                        mat.SetFloat("_FinalScale", fScale);
                    }
                }
            }
        }
    }

    public static void ShowFightEndAnim(bool bWin = true,bool needHalfScreen = true,Action endAnimCall=null)
    {
        // All end-of-fight presentation is handled by VariantManager.FightEnd with the same
        // arguments.
        VariantManager.Instance().FightEnd(bWin, needHalfScreen, endAnimCall);
    }

    public static void playerFightEndAnim(bool bWin = true,bool needHalfScreen = true,Action endAnimCall=null)
    {
        

        // The local player is used when present. Otherwise the first pet with a local proxy is
        // used, and with neither the method does nothing.
        Actor curActor = null;
        if (ActorManager.Instance().LocalPlayer != null)
        {
            curActor = ActorManager.Instance().LocalPlayer;
        }
        else
        {
            foreach (Pet pet in ActorManager.Instance().Pets.Values)
            {
                if (pet.m_LocalActorProxy != null)
                {
                    curActor = pet;
                    break;
                }
            }
        }
        if (!curActor)
        {
            return;
        }

        // Input is paused for the rest of the sequence. Nothing in this method unpauses it.
        curActor.SetInputPaused(true, false);
        ActorStateSimpleAnim.SimplaAnimParam param = null;
        string vfxPath = null;
        bool bPlayer = (curActor.ActorType == EActorType.Player);

        if (bPlayer)
        {
            param = new ActorStateSimpleAnim.SimplaAnimParam();

            // A win plays a random entry from VictoryAnim once, since the integer Random.Range
            // excludes its upper bound. A loss loops "lose".
            if (bWin)
            {
                string[] victoryAnims = curActor.ActorCfg.VictoryAnim;
                param.m_strAnim = victoryAnims[UnityEngine.Random.Range(0, victoryAnims.Length)];
                param.m_bLoop = false;
            }
            else
            {
                param.m_strAnim = "lose";
                param.m_bLoop = true;
            }

            // If the state change is refused, a coroutine retries it while the level exists and
            // the actor is alive, and that coroutine calls endAnimCall. If no retry starts,
            // endAnimCall is not called. A pet plays no animation and gets no callback here.
            if (!curActor.ChangeState(EActorState.SimpleAnim, param))
            {
                if (_Level.Instance() != null)
                {
                    if (curActor.IsAlive)
                    {
                        _Level.Instance().StartCoroutine(_ContinuePlayAnim(curActor, param, endAnimCall));
                    }
                }
            }
            else
            {
                if (endAnimCall != null)
                {
                    endAnimCall();
                }
            }
        }

        // The actor turns to face a fixed 180° rotation about the up axis, at 1440 degrees per
        // second.
        curActor.FrozenRotation = false;
        curActor.RotateToTarget = true;
        curActor.TargetRotation = Quaternion.AngleAxis(180, Vector3.up);
        curActor.AngularSpeed = 360 * 4;
        // The win effect goes on the local player, with a path chosen by job. Jobs other than the
        // three listed keep the default path. The effect lasts 15 and is parented so it follows
        // the player.
        if (bWin && bPlayer)
        {
            LocalPlayer scope = ActorManager.Instance().LocalPlayer;
            string scopeVfxPath = "Prefabs/VFX/skill/swordsman/show_02";

            if (scope.JobCfg.JobType == E_JOB_TYPE.ARCHER)
            {
                scopeVfxPath = "Prefabs/VFX/skill/archer/show_02";
            }
            else if (scope.JobCfg.JobType == E_JOB_TYPE.MAGICIAN)
            {
                scopeVfxPath = "Prefabs/VFX/skill/mage/show_02";
            }
            else if (scope.JobCfg.JobType == E_JOB_TYPE.CIKE)
            {
                scopeVfxPath = "Prefabs/VFX/skill/cike/show_02";
            }
            VFX vfx = BattleHelper.PlayVFX(scopeVfxPath, 15, scope.Position, scope.Rotation);
            if (vfx)
            {
                vfx.Transform.parent = scope.Transform;
            }
        }
        curActor.CamFocus = null;

        _Level.Instance().StartCoroutine(_Level.Instance().CameraFocusToLocalPlayerWithOffset(.5f, 0f, 2.28f, -3.79f));
        // For a player: the victory voice after a 1 second delay on a win, and the camera narrowed
        // to the left 70% of the screen when needHalfScreen is set. For a pet the screen narrows
        // only on a win with needHalfScreen.
        if (bPlayer)
        {

            if (bWin)
            {
                _Level.Instance().StartCoroutine(GameStatePlay.Instance().DelayPlayVictoryVoice(1f));
            }
            if (needHalfScreen)
            { 			
                Camera.main.rect = new Rect(0.0f, 0.0f, 0.7f, 1.0f); 
            }
            return;
        }
        if (bWin && needHalfScreen)
        { 			
            Camera.main.rect = new Rect(0.0f, 0.0f, 0.7f, 1.0f); 
        }
    }

    public static void addArtifacttoActor(Actor player,uint artifactId,int rank)
    {
        if (player == null)
        {
            return;
        }
        ArtifactConfig cfg = ArtifactSystemConfigManager.Instance().getArtifactcfg(artifactId);	
        if (cfg == null)
        {
            return;
        }		

        // An earlier effect root is renamed and deactivated before Destroy. Destroy only takes
        // effect at the end of the frame, so a second call in the same frame would otherwise find
        // the old root again.
        Transform oldEffect = player.Transform.FindChild("shenqimoxing");
        if (oldEffect!=null)
        {			
            oldEffect.gameObject.name = "destroy";
            oldEffect.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(oldEffect.gameObject);
        }		

        // Without a rank config, one copy is shown.
        int num = 1;		
        ArtifactRankUpConfig rankCfg = ArtifactSystemConfigManager.Instance().getRankUpcfg(rank);
        if (rankCfg!=null)
        {
            num = rankCfg.ArtifactNum ;
        }

        GameObject rootObj = new GameObject("shenqimoxing");
        rootObj.transform.parent = player.Transform;
        for (int i = 0;i < num; i++)
        {
            // Copies are spread around the vertical axis using integer degrees. Example: 3 copies
            // sit at 0, 120 and 240, and 7 copies use steps of 51, so the last sits at 306. A
            // count of 0 creates only the empty root.
            VFX vfx = BattleHelper.PlayVFX(cfg.artifactPrefabs, float.MaxValue, player.Position, Quaternion.AngleAxis(360/num * i,new Vector3(0,1,0)));
            if (vfx)
            {
                vfx.Transform.parent = rootObj.transform;
                vfx.gameObject.SetActive(true);
            }
        }


    }

    static IEnumerator _ContinuePlayAnim(Actor actor, ActorStateSimpleAnim.SimplaAnimParam param, Action endAnimCall)
    {
        // Retries every 0.1 seconds after a first 0.1 second wait, and gives up after roughly 2
        // seconds. endAnimCall runs whether or not the state change succeeded.
        yield return new WaitForSeconds(0.1f);
        float fTime = 0;
        while (!actor.ChangeState(EActorState.SimpleAnim, param))
        {
            yield return new WaitForSeconds(0.1f);
            fTime += 0.1f;
            if (fTime > 2.0f)
            {
                break;
            }
        }

        if (endAnimCall != null)
        {
            endAnimCall();
        }
    }

    //////////////////////////////////////////////////////////////////////////

    public static void TryAddNormalAttackBuff(Actor attacker, 
        E_PROPERTY eBuffProp, 
        Actor defender,
        E_PROPERTY eBuffPreProp,
        E_WORLD_PAR eWorldPar
        )
    {
        float fBuffProp = attacker.GetFinalProperty(eBuffProp);
        float fPeerlessProp = defender.GetFinalProperty(eBuffPreProp);

        // The chance is the attacker's property minus the defender's resisting property. Example:
        // 0.3 − 0.1 gives about a 20% chance. A value of 1 or more always applies, and 0 or less
        // never does.
        float fValue = fBuffProp - fPeerlessProp;

        if (fValue > 0 && UnityEngine.Random.Range(.0f, 1) < fValue)
        {
            // The buff ID comes from the world parameter's parValue. A missing config logs an
            // error and adds nothing.
            WorldParConfig cfg = WorldParConfigManager.Instance().getParConfig((uint)eWorldPar);
            if (cfg != null)
            {
                defender.BuffHandler.AddBuff((int)cfg.parValue, attacker, -1, -1f);
            }
            else
            {
                Logger.LogError(string.Format("Failed to find World Par:{0}", eWorldPar.ToString()));
            }
        }
    }

    public static void SetBulletTime(bool bEnable)
    {
        // Returns early when the state is unchanged, so repeated calls do not reset time scales.
        if (GameInfo.Instance().InBulletTime == bEnable)
        {
            return;
        }

        GameInfo.Instance().InBulletTime = bEnable;
        foreach (Actor a in ActorManager.Instance().Actors)
        {
            // Only actors without a local proxy are slowed or restored to 1.0. Proxied actors keep
            // their time scale.
            if (a.m_LocalActorProxy == null)
            {
                a.TimeScale = bEnable ? GameInfo.Instance().BulletTimeScale : 1.0f;
            }
        }
    }

    public static void ResetLevelBGMusic()
    {
        if (_Level.Instance() != null)
        {
            if (_Level.Instance().LevelCfg != null)
            {
                if (_Level.Instance().LevelCfg.BGMusic != null)
                {
                    // The night track is used when it is not day and one is configured. BGMusic
                    // must still be set, even for night.
                    if (!Helper.IsDay() && !string.IsNullOrEmpty(_Level.Instance().LevelCfg.BGMusicNight))
                    {
                        AudioController.PlayMusic(_Level.Instance().LevelCfg.BGMusicNight);
                    }
                    else
                    {
                        AudioController.PlayMusic(_Level.Instance().LevelCfg.BGMusic);
                    }
                }
            }
        }
    }

    public static void HpWarning(int curHp, int maxHp)
    {
        // Above 30% of max HP the warning is off, above 10% it blinks slowly, and at 10% or below
        // it blinks fast. Example with max 1000: 300 is off, 250 is slow and 100 is quick.
        if (curHp >= maxHp * 0.3f)
        {
            GUIGlobalEvent.Instance().HpWarnning(false, BattleHUDUI.E_HPWarningSpeed.Slow);
        }
        else if (curHp > maxHp * 0.1f)
        {
            GUIGlobalEvent.Instance().HpWarnning(true, BattleHUDUI.E_HPWarningSpeed.Slow);
        }
        else
        { 
            GUIGlobalEvent.Instance().HpWarnning(true, BattleHUDUI.E_HPWarningSpeed.Quick);
        }
	}
}
