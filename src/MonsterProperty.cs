/// <summary>
/// A monster's or NPC's properties: its row of the monster table (none for an NPC) and its model's
/// speed in the base layer, with what its spawner and buffs write, summed as PlayerProperty sums.
/// </summary>
public class MonsterProperty : ActorProperty
{
    public MonsterProperty(ActorConfig actorCfg, MonsterConfig monsterCfg = null)
    {
        if (actorCfg != null)
        {
            m_base.setProperty(E_PROPERTY.SPEED, actorCfg.Speed);
        }
        if (monsterCfg != null)
        {
            m_base.setProperty(E_PROPERTY.MAX_HP, monsterCfg.MaxHP);
            m_base.setProperty(E_PROPERTY.MAX_MP, monsterCfg.MaxMP);
            m_base.setProperty(E_PROPERTY.ATK_FINAL, monsterCfg.AtkFinal);
            m_base.setProperty(E_PROPERTY.HIT, monsterCfg.Hit);
        }
        PlayerProperty.RecalculateAll(this, 1.0f);
    }

    public override void upgradeLevel(int level, float fEnergy = 1.0f)
    {
        PlayerProperty.RecalculateAll(this, 1.0f);
    }

    public override void setProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop, float value, bool isNeedRecalcu = true)
    {
        base.setProperty(type, prop, value, isNeedRecalcu);
        if (isNeedRecalcu && PlayerProperty.IsInputLayer(type))
        {
            PlayerProperty.Recalculate(this, prop, 1.0f);
        }
    }
}
