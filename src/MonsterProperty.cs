/// <summary>
/// A monster's or NPC's properties: what its spawner and buffs write, summed as PlayerProperty
/// sums (the tables carry no monster stats of their own).
/// </summary>
public class MonsterProperty : ActorProperty
{
    public MonsterProperty(ActorConfig actorCfg)
    {
        if (actorCfg != null)
        {
            m_base.setProperty(E_PROPERTY.SPEED, actorCfg.Speed);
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
