/*
 * Rolls hit, critical and block for a basic attack or a skill, and turns the attacker's final
 * attack into a damage number. Both entry points return a default DamageResult for null inputs,
 * and hand off to the Cpp variants when both sides carry a plugin property pointer. Otherwise they
 * run the roll helpers in order: hit, then critical, then damage with defence, block and a ±5%
 * random spread. A miss returns early, leaving the other result fields at their defaults.
 */
using UnityEngine;

public static class DamageCalculator {
    /// <summary>
    /// Divisors that turn defender toughness into crit-chance reduction (TOUGH_RATE_FACTOR) and
    /// crit-multiplier reduction (TOUGH_MULTIPLE_FACTOR); both are public and writable.
    /// </summary>
    public static float TOUGH_RATE_FACTOR = 20000f;
    public static float TOUGH_MULTIPLE_FACTOR = 5000f;

    public static DamageResult CalculateAttackDamage(Actor attacker, Actor defender, ReactSkillConfig skill = null)
    {
        DamageResult dr = new DamageResult();

        if (attacker == null || defender == null)
        {
            return dr;
        }

        ActorProperty attackerProp = attacker.Property;
        ActorProperty defenderProp = defender.Property;

        if (attackerProp == null || defenderProp == null)
        {
            return dr;
        }

        if (attackerProp.m_PluginProperty != System.IntPtr.Zero && defenderProp.m_PluginProperty != System.IntPtr.Zero)
        {
            dr = CalculateAttackDamageCpp(attackerProp, defenderProp, skill);
            return dr;
        }

        dr = new DamageResult();
        dr.bHit = _AccuracyCalculate(attackerProp, defenderProp);
        if (dr.bHit == false)
        {
            return dr;
        }

        dr.eCritical = _CriticalCalculate(attackerProp, defenderProp, skill);
        if (dr.eCritical == ECriticalType.ExCritical)
        {
            dr.fCritMultiple = 3;
        }
        else if (dr.eCritical == ECriticalType.Critical)
        {
            dr.fCritMultiple = _CritMultipleCalculate(attackerProp, defenderProp, skill);
        }
        else
        {
            dr.fCritMultiple = 1;
        }

        float fAtk = _AttackCalculate(attackerProp, defenderProp);
        if (skill != null)
        {
            fAtk = fAtk * skill.DamageFactor + skill.BaseDamage;
        }
        float fDefRate = _DefenceRateCalculate(attackerProp, defenderProp);
        float fBlockRate = _BlockCalculate(attackerProp, defenderProp);
        dr.bBlock = (fBlockRate == 0) ? false : true;
        // 1 + (crit - 1) is just the crit multiplier. Example: atk 1000, no crit, DMG_REDUCE 0.2
        // and no block give 1000 × 0.8 = 800 before the spread, landing between 760 and 840; a
        // block halves it to 400. The uint cast truncates.
        dr.uiDamage = (uint)((1 + (dr.fCritMultiple - 1)) * fAtk * (1 - fDefRate) * (1 - 0.5f * fBlockRate) * (1 + Random.value * 0.1f - 0.05f));
        return dr;
    }

    public static DamageResult CalculateSkillDamage(ActorProperty attacker, ActorProperty defender, ReactSkillConfig skill)
    {
        DamageResult dr = new DamageResult();
        if (attacker == null || defender == null)
        {
            return dr;
        }

        if (attacker.m_PluginProperty != System.IntPtr.Zero && defender.m_PluginProperty != System.IntPtr.Zero)
        {
            dr = CalculateSkillDamageCpp(attacker, defender, skill);
            return dr;
        }
        dr = new DamageResult();
        dr.bHit = _AccuracyCalculate(attacker, skill, defender);
        if (dr.bHit == false)
        {
            return dr;
        }

        // Skill crits ignore defender toughness and crit reduction. An extra-hit roll gives a
        // fixed ×3; otherwise the skill's own CritRate and CritMultiply decide.
        float fExHit = attacker.getFinalProperty(E_PROPERTY.EX_HIT_RATE);
        if (fExHit > 0 && Random.value < fExHit)
        {
            dr.eCritical = ECriticalType.ExCritical;
            dr.fCritMultiple = 3;
        }

        if (dr.eCritical == ECriticalType.None)
        {
            if (Random.value < skill.CritRate)
            {
                dr.eCritical = ECriticalType.Critical;
                dr.fCritMultiple = skill.CritMultiply;
            }
            else
            {
                dr.fCritMultiple = 1;
            }
        }

        float fAtk = _AttackCalculate(attacker, defender) * skill.DamageFactor + skill.BaseDamage;
        float fDefRate = _DefenceRateCalculate(attacker, defender);
        float fBlockRate = _BlockCalculate(attacker, defender);
        if ( fBlockRate >= 2.0f)
        {
            // 现在fBlockRate 用来表示格挡减伤倍数为了兼容没有有做客户端isImmune判断的技能，当值大于等于2时认为就是免疫
            fBlockRate = 0.0f;
        }
        
        dr.bBlock = (fBlockRate == 0) ? false : true;
        dr.uiDamage = (uint)((1 + (dr.fCritMultiple - 1)) * fAtk * (1 - fDefRate) * (1 - 0.5f * fBlockRate) * (1 + Random.value * 0.1f - 0.05f));

        // skill damage factor从0开始默认是1
        float fSkillDmgFactor = attacker.getFinalProperty(E_PROPERTY.SKILL_DAMAGE_FACTOR);
        // Applied after the first uint cast, so the damage is truncated twice.
        dr.uiDamage = (uint)(fSkillDmgFactor * dr.uiDamage);

        return dr;
    }

    // 计算攻击方命中
    public static bool _AccuracyCalculate(ActorProperty attacker, ActorProperty defender)
    {
        float fHitRate = attacker.getFinalProperty(E_PROPERTY.HIT);
        // A non-positive HIT always misses. Otherwise the chance never drops below 0.5; HIT 0.05
        // and DODGE 0.1 give 0.925.
        if (fHitRate <= 0) return false;
        float fFinalRate = Mathf.Max(0.5f,  fHitRate + 0.975f - defender.getFinalProperty(E_PROPERTY.DODGE));
        return (Random.value < fFinalRate);
    }

    public static bool _AccuracyCalculate(ActorProperty attacker, ReactSkillConfig skill, ActorProperty defender)
    {
        float fHitRate = attacker.getFinalProperty(E_PROPERTY.HIT);
        if (fHitRate <= 0) return false;
        // Skill hits use the skill's Accuracy, with HIT only as a gate, and never fall below 0.7.
        float fFinalRate = Mathf.Max(0.7f, skill.Accuracy - defender.getFinalProperty(E_PROPERTY.DODGE));
        return (Random.value < fFinalRate);
    }

    public static ECriticalType _CriticalCalculate(ActorProperty attacker, ActorProperty defender, ReactSkillConfig skill)
    {
        float fExHit = attacker.getFinalProperty(E_PROPERTY.EX_HIT_RATE);
        if (fExHit > 0 && Random.value < fExHit)
        {
            return ECriticalType.ExCritical;
        }

        float fCritRate = attacker.getFinalProperty(E_PROPERTY.CRI);
        float fTough = defender.getFinalProperty(E_PROPERTY.TOUGH);
        float fCritReduce = defender.getFinalProperty(E_PROPERTY.CRI_PER_REDUCE);        
        if (skill != null)
        {
            fCritRate += skill.CritRate;
        }
        // Example: CRI 0.2, toughness 2000 and CRI_PER_REDUCE 0.05 give 0.2 - (0.1 + 0.05) = 0.05;
        // the floor keeps it at least 0.03.
        float fFinalRate = Mathf.Max(0.03f, fCritRate - (fTough / TOUGH_RATE_FACTOR + fCritReduce));

        float fRage = attacker.getFinalProperty(E_PROPERTY.RAGE);
        // Rage is added after the floor, only while HP is at most a quarter of MAX_HP.
        if (fRage > 0 && (attacker.getFinalProperty(E_PROPERTY.HP) / attacker.getFinalProperty(E_PROPERTY.MAX_HP) <= 0.25f))
        {
            fFinalRate += fRage;
        }

        if (Random.value < fFinalRate)
        {
            return ECriticalType.Critical;
        }

        return ECriticalType.None;
    }

    public static float _CritMultipleCalculate(ActorProperty attacker, ActorProperty defender, ReactSkillConfig skill)
    {
        float fCritDmgFactor = 1.5f + attacker.getFinalProperty(E_PROPERTY.CRI_ADD);

        float fTough = defender.getFinalProperty(E_PROPERTY.TOUGH);
        float fCritDmgReduce = defender.getFinalProperty(E_PROPERTY.CRI_DMG_REDUCE);
        // Example: CRI_ADD 0, toughness 2000 and no reduction give 1.5 - 0.4 = 1.1, which the
        // floor lifts to 1.2.
        float fCritFinal = fCritDmgFactor - (fTough / TOUGH_MULTIPLE_FACTOR + fCritDmgReduce);
        if (skill != null)
        {
            fCritFinal += skill.CritMultiply;
        }
        return Mathf.Max(1.2f, fCritFinal);
    }

    public static float _AttackCalculate(ActorProperty attacker, ActorProperty defender)
    {
        // Only the attacker's ATK_FINAL is used; the defender argument is ignored.
        return attacker.getFinalProperty(E_PROPERTY.ATK_FINAL);
    }

    public static float _DefenceRateCalculate(ActorProperty attacker, ActorProperty defender)
    {
        float fRate = defender.getFinalProperty(E_PROPERTY.DMG_REDUCE);
        // Capped at 1, so this term cannot make damage negative. There is no lower bound, so a
        // negative DMG_REDUCE raises damage.
        if (fRate > 1.0f)
            fRate = 1f;
        return fRate;
    }

    public static float _BlockCalculate(ActorProperty attacker, ActorProperty defender)
    {
        float fBlockRate = defender.getFinalProperty(E_PROPERTY.BLOCK);
        // Returns only 0 or 1: BLOCK is the chance to block, and a block halves the damage in both
        // callers.
        if (Random.value > fBlockRate) return 0;
        return 1;
    }

    public static DamageResult CalculateAttackDamageCpp(ActorProperty a, ActorProperty d, ReactSkillConfig skill = null)
    {
        return new DamageResult();
    }

    public static DamageResult CalculateSkillDamageCpp(ActorProperty a, ActorProperty d, ReactSkillConfig skill)
    {
        return new DamageResult();
    }
}
