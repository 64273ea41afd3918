/// <summary>
/// A player's properties: the base layer is the job's row of the job level table for the player's
/// level, with the walking speed of the job's model. The added layers (base, equipment, refining, guardian, title,
/// supplication, the pet's share) are summed, raised by the scale layers (percent) and by the
/// player's energy into STATIC (and STATICFINAL); FINAL is STATIC plus the buffs. Writing a layer
/// works its property out again.
/// </summary>
public class PlayerProperty : ActorProperty
{
    private static readonly E_PROPERTY_ITEM_TYPE[] ms_AddLayers = new E_PROPERTY_ITEM_TYPE[]
    {
        E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY_ITEM_TYPE.EQUIP, E_PROPERTY_ITEM_TYPE.REFINED,
        E_PROPERTY_ITEM_TYPE.GUARDIAN, E_PROPERTY_ITEM_TYPE.ROLET_TITLE, E_PROPERTY_ITEM_TYPE.SUPPLICATION,
        E_PROPERTY_ITEM_TYPE.ACTORPROPERTYADD,
    };

    private static readonly E_PROPERTY_ITEM_TYPE[] ms_ScaleLayers = new E_PROPERTY_ITEM_TYPE[]
    {
        E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, E_PROPERTY_ITEM_TYPE.SCALE_SUPPLICATION,
    };

    private float m_fEnergy = 1.0f;

    private JobConfig m_JobCfg;

    /// <summary>
    /// Starts at level 1 of the job.
    /// </summary>
    public PlayerProperty(JobConfig jobCfg)
    {
        m_JobCfg = jobCfg;
        ActorConfig actorCfg = jobCfg != null ? ActorConfigManager.Instance().GetActorConfig(jobCfg.ActorCfgID) : null;
        if (actorCfg != null)
        {
            m_base.setProperty(E_PROPERTY.SPEED, actorCfg.Speed);
        }
        upgradeLevel(1);
    }

    /// <summary>
    /// Takes the base properties of the job at this level and works every property out again with
    /// the energy the player fights with (1: full strength).
    /// </summary>
    public override void upgradeLevel(int level, float fEnergy = 1.0f)
    {
        m_fEnergy = fEnergy;
        JobLevelConfig cfg = m_JobCfg != null ? JobConfigManager.Instance().GetJobLevelConfig(m_JobCfg.JobID, level) : null;
        if (cfg != null)
        {
            m_base.setProperty(E_PROPERTY.MAX_HP, cfg.MaxHP);
            m_base.setProperty(E_PROPERTY.MAX_MP, cfg.MaxMP);
            m_base.setProperty(E_PROPERTY.ATK_FINAL, cfg.AtkFinal);
            m_base.setProperty(E_PROPERTY.HIT, cfg.Hit);
        }
        relcaculateAll();
    }

    public override void setProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop, float value, bool isNeedRecalcu = true)
    {
        base.setProperty(type, prop, value, isNeedRecalcu);
        if (isNeedRecalcu && IsInputLayer(type))
        {
            Recalculate(this, prop, m_fEnergy);
        }
    }

    public float getScaleProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop)
    {
        return getProperty(type, prop);
    }

    /// <summary>
    /// Sets a scale layer value (percent) and works the property out again.
    /// </summary>
    public void setScalePropery(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop, float value)
    {
        setProperty(type, prop, value, true);
    }

    public void relcaculateAll()
    {
        RecalculateAll(this, m_fEnergy);
    }

    /// <summary>
    /// True for the tables that are summed into the result, false for STATIC, STATICFINAL and
    /// FINAL, which are the result.
    /// </summary>
    public static bool IsInputLayer(E_PROPERTY_ITEM_TYPE type)
    {
        return type != E_PROPERTY_ITEM_TYPE.STATIC && type != E_PROPERTY_ITEM_TYPE.STATICFINAL && type != E_PROPERTY_ITEM_TYPE.FINAL;
    }

    public static void RecalculateAll(ActorProperty p, float fEnergy)
    {
        for (int i = 0; i < (int)E_PROPERTY.MAX; ++i)
        {
            Recalculate(p, (E_PROPERTY)i, fEnergy);
        }
    }

    /// <summary>
    /// STATIC = (sum of the added layers) x (1 + scale layers / 100) x energy; FINAL = STATIC +
    /// BUFF.
    /// </summary>
    public static void Recalculate(ActorProperty p, E_PROPERTY prop, float fEnergy)
    {
        float fSum = 0;
        foreach (E_PROPERTY_ITEM_TYPE type in ms_AddLayers)
        {
            fSum += p.getProperty(type, prop);
        }
        float fScale = 0;
        foreach (E_PROPERTY_ITEM_TYPE type in ms_ScaleLayers)
        {
            fScale += p.getProperty(type, prop);
        }
        float fStatic = fSum * (1 + fScale * 0.01f) * fEnergy;
        p.getPropertyItem(E_PROPERTY_ITEM_TYPE.STATIC).setProperty(prop, fStatic);
        p.getPropertyItem(E_PROPERTY_ITEM_TYPE.STATICFINAL).setProperty(prop, fStatic);
        p.getPropertyItem(E_PROPERTY_ITEM_TYPE.FINAL).setProperty(prop, fStatic + p.getProperty(E_PROPERTY_ITEM_TYPE.BUFF, prop));
    }
}
