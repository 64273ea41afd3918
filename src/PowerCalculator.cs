/// <summary>
/// 战力计算器
/// 
/// 故此名为计算器，就是无状态的算法
/// </summary>

public static class PowerCalculator
{
    //角色（包括玩家与宠物）的战力均会受到属性和技能的影响而进行最终计算
    //(属性数量 * 属性系数) + (技能数量 * 技能系数)

    /// <summary>
    /// 计算角色战力
    /// </summary>
    /// <returns></returns>
    public static float CalculatePower(EActorType eType, ActorProperty prop, uint[] arrSkills)
    {
        // pwCfg is the table for eType and drives the player branch. The pet and player tables are
        // loaded only when eType is Pet, and the non-player branch below reads both of them.
        PowerCalculationConfig pwCfg = PowerCalculationConfig.GetPowerCalculationCfg(eType);
        PowerCalculationConfig petCfg = null;
        PowerCalculationConfig playerCfg = null;
        if (eType == EActorType.Pet)
        {
            petCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Pet);
            playerCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Player);
        }

        // A missing table or property set yields 0 before any skill is counted.
        if (pwCfg == null)
        {
            return 0;
        }
        if (prop == null)
        {
            return 0;
        }

        float power = 0;
        E_PROPERTY type = E_PROPERTY.NONE;

        float addValue;
        float itemValue;
        float fixedValue;

        Logger.Log("[CalculatePower] type:" + eType.ToString());

        // Property indices 0 to 67 are cast straight to E_PROPERTY and also index Factors, so each
        // factor table needs at least 68 entries.
        for (int i = 0; i < 68; i++)
        {
            type = (E_PROPERTY)i;
            if (prop is PlayerProperty)
            {
                power += prop.getStaticProperty(type) * pwCfg.Factors[i];
            }
            else
            {
                addValue = prop.getStaticProperty(type);
                itemValue = prop.getProperty(E_PROPERTY_ITEM_TYPE.PET_ADD, type);
                fixedValue = prop.getProperty(E_PROPERTY_ITEM_TYPE.EQUIP, type);

                // The equipment part is taken out of the static value and weighted by the pet
                // table, while the pet-add part uses the player table. For example, static 100,
                // equip 30 and pet-add 20, with factors 2 and 1, give (100 - 30) * 2 + 20 * 1 =
                // 160.
                power += (addValue - fixedValue) * petCfg.Factors[i];
                power += itemValue * playerCfg.Factors[i];
            }
        }

        //【非属性类】技能加算
        if (arrSkills != null)
        {
            // Each non-zero skill ID adds its SkillPower once per occurrence; zero IDs and IDs
            // without a config add nothing.
            for (int i = 0; i < arrSkills.Length; i++)
            {
                if (arrSkills[i] == 0)
                {
                    continue;
                }
                ReactSkillConfig sk = SkillConfigManager.Instance().GetSkillConfig(arrSkills[i]);
                if (sk != null)
                {
                    power += (sk.SkillPower);
                }
            }
        }

        return power;
    }

    /// <summary>
    /// 计算 战力
    /// </summary>
    /// <param name="pc"></param>
    /// <returns></returns>
    public static float calcuPetRawPower(PetConfig pc)
    {
        // Weights seven PetConfig stats by fixed indices into the pet table (damage uses
        // Factors[5], hp uses Factors[14]), then adds skill power the same way CalculatePower
        // does.
        PowerCalculationConfig pwCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Pet);

        if (pwCfg == null)
        {
            return 0;
        }
        if (pc == null)
        {
            return 0;
        }

        float power = 0;

        // 宠属性需求计算
        power += (pc.damage * pwCfg.Factors[5]);
        power += (pc.damage_reduction * pwCfg.Factors[16]);
        power += (pc.dodge * pwCfg.Factors[13]);
        power += (pc.hit * pwCfg.Factors[12]);
        power += (pc.crit_rate * pwCfg.Factors[10]);
        power += (pc.crit_power * pwCfg.Factors[11]);
        power += (pc.hp * pwCfg.Factors[14]);

        //【非属性类】技能加算
        if (pc.skillIdList != null)
        {
            for (int i = 0; i < pc.skillIdList.Length; i++)
            {
                if (pc.skillIdList[i] == 0)
                {
                    continue;
                }

                ReactSkillConfig sk = SkillConfigManager.Instance().GetSkillConfig(pc.skillIdList[i]);
                if (sk != null)
                {
                    power += (sk.SkillPower);
                }
            }
        }

        return power;
    }

    /// <summary>
    /// 获取recovery时评定界面所需的角色战力（玩家本身），特定用途，特定返回数据
    /// </summary>
    /// <param name="prop"></param>
    /// <returns></returns>
    public static float CalculateEvaluationPower(ActorPropertyItem prop)
    {
        // Same 68-index weighted sum as the player branch of CalculatePower, but using the player
        // table and prop.getProperty, with no skill part; prop must be non-null.
        PowerCalculationConfig pwCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Player);
        if (pwCfg == null)
        {
            return 0;
        }

        float power = 0;
        E_PROPERTY type = E_PROPERTY.NONE;
        for (int i = 0; i < 68; i++)
        {
            type = (E_PROPERTY)i;
            power += prop.getProperty(type) * pwCfg.Factors[i];
        }

        return power;
    }

    public static float CalculateEvaluationPower(ActorPropertyItemForEvaluation prop)
    {
        // Identical sum to the ActorPropertyItem overload, taken over
        // ActorPropertyItemForEvaluation instead.
        PowerCalculationConfig pwCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Player);
        if (pwCfg == null)
        {
            return 0;
        }

        float power = 0;
        E_PROPERTY type = E_PROPERTY.NONE;
        for (int i = 0; i < 68; i++)
        {
            type = (E_PROPERTY)i;
            power += prop.getProperty(type) * pwCfg.Factors[i];
        }

        return power;
    }

    /// <summary>
    /// 获取战斗结束后评估界面所需的战力信息（需要包含宠物信息）
    /// </summary>
    /// <param name="prop"></param>
    /// <returns></returns>
    public static float CalculateFightEvaluationPower(ActorPropertyItem prop, bool bIncludePet = false)
    {
        PowerCalculationConfig pwCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Player);
        if (pwCfg == null)
        {
            return 0;
        }

        float power = 0;
        E_PROPERTY type = E_PROPERTY.NONE;
        // Only indices 0 to 47 count for the player, and indices 5 and 7 borrow factors 17 and 18.
        // For example, a value of 200 at index 5 with Factors[17] = 0.5 adds 100.
        for (int i = 0; i < 48; i++)
        {
            type = (E_PROPERTY)i;
            float factor = pwCfg.Factors[i];
            if (i == 5)
            {
                factor = pwCfg.Factors[17];
            }
            else if (i == 7)
            {
                factor = pwCfg.Factors[18];
            }

            power += prop.getProperty(type) * factor;
        }

        // 计算携带宠物属性影响
        float petPower = 0f;
        // The pet part needs bIncludePet, a current pet with a config, and a pet table; otherwise
        // it stays 0.
        if (bIncludePet)
        {
            if (MyPlayerInfo.Instance().PetData != null && MyPlayerInfo.Instance().PetData.cfg != null)
            {
                PowerCalculationConfig petPwCfg = PowerCalculationConfig.GetPowerCalculationCfg(EActorType.Pet);
                if (petPwCfg != null)
                {
                    for (int i = 48; i < 68; i++)
                    {
                        type = (E_PROPERTY)i;
                        float factor = 0f;  //戦力計算用の係数を取得する
                        // Only indices 48 to 51 get a factor (pet Factors 17, 14, 10 and 16 for
                        // 48, 49, 50 and 51); indices 52 to 67 keep factor 0 and add nothing.
                        if (i == 48)
                        {
                            factor = petPwCfg.Factors[17];
                        }
                        if (i == 50)
                        {
                            factor = petPwCfg.Factors[10];
                        }
                        else if (i == 51)
                        {
                            factor = petPwCfg.Factors[16];
                        }
                        else if (i == 49)
                        {
                            factor = petPwCfg.Factors[14];
                        }

                        petPower += prop.getProperty(type) * factor;
                    }
                }
            }
        }

        return power + petPower;
    }

    /// <summary>
    /// (客户端行为)技能战力
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public static float CalculateSkillPower(uint skillId)
    {
        ReactSkillConfig sk = SkillConfigManager.Instance().GetSkillConfig(skillId);
        // Unknown skill IDs count as 0.
        return sk != null ? sk.SkillPower : 0;
    }
}
