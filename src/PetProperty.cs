/// <summary>
/// A pet's properties: its base stats from its config, grown by its evolution level (stat x factor
/// + base), plus what the owner's gear gives pets (the owner's PET_ATK, PET_HP, PET_CRI and
/// PET_DMG_REDUCE, in the pet's PET_ADD layer). Summed as PlayerProperty sums.
/// </summary>
public class PetProperty : ActorProperty
{
    /// <summary>
    /// Each base stat is the config stat times the evolution factor plus the evolution base. For
    /// example, hp 100 with hp_factor 1.5 and hp_base 20 gives MAX_HP 170. Without an evolution
    /// config the factor is 1 and the base 0, so the config value is used unchanged. A null cfg
    /// leaves the base layer empty.
    /// </summary>
    public PetProperty(PetConfig cfg, PetEvolutionConfig evoCfg, ActorProperty ownerProperty)
    {
        if (cfg != null)
        {
            bool bEvo = evoCfg != null;
            m_base.setProperty(E_PROPERTY.MAX_HP, cfg.hp * (bEvo ? evoCfg.hp_factor : 1) + (bEvo ? evoCfg.hp_base : 0));
            m_base.setProperty(E_PROPERTY.ATK, cfg.damage * (bEvo ? evoCfg.damage_factor : 1) + (bEvo ? evoCfg.damage_base : 0));
            m_base.setProperty(E_PROPERTY.DMG_REDUCE, cfg.damage_reduction * (bEvo ? evoCfg.damage_reduction_rate_factor : 1) + (bEvo ? evoCfg.damage_reduction_rate_base : 0));
            m_base.setProperty(E_PROPERTY.HIT, cfg.hit * (bEvo ? evoCfg.hit_factor : 1) + (bEvo ? evoCfg.hit_base : 0));
            m_base.setProperty(E_PROPERTY.DODGE, cfg.dodge * (bEvo ? evoCfg.dodge_factor : 1) + (bEvo ? evoCfg.dodge_base : 0));
            m_base.setProperty(E_PROPERTY.CRI, cfg.crit_rate * (bEvo ? evoCfg.crit_rate_factor : 1) + (bEvo ? evoCfg.crit_rate_base : 0));
            m_base.setProperty(E_PROPERTY.CRI_ADD, cfg.crit_power * (bEvo ? evoCfg.crit_power_factor : 1) + (bEvo ? evoCfg.crit_power_base : 0));
            // SPEED comes from the actor config, not from the evolution, so evolving never changes
            // it. If no actor config is found, SPEED stays unset.
            ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(cfg.actorCfgId);
            if (actorCfg != null)
            {
                m_base.setProperty(E_PROPERTY.SPEED, actorCfg.Speed);
            }
        }
        // The owner's final pet stats are copied in once, here. Later changes to the owner show up
        // only when a new PetProperty is built. A null owner leaves this layer empty.
        if (ownerProperty != null)
        {
            m_petAdd.setProperty(E_PROPERTY.ATK, ownerProperty.getFinalProperty(E_PROPERTY.PET_ATK));
            m_petAdd.setProperty(E_PROPERTY.MAX_HP, ownerProperty.getFinalProperty(E_PROPERTY.PET_HP));
            m_petAdd.setProperty(E_PROPERTY.CRI, ownerProperty.getFinalProperty(E_PROPERTY.PET_CRI));
            m_petAdd.setProperty(E_PROPERTY.DMG_REDUCE, ownerProperty.getFinalProperty(E_PROPERTY.PET_DMG_REDUCE));
        }
        // Runs after both layers are filled, with an energy of 1, so the final values already
        // include the owner's additions.
        PlayerProperty.RecalculateAll(this, 1.0f);
    }

    /// <summary>
    /// Ignores both the level and fEnergy arguments; it only rebuilds the totals with an energy of
    /// 1.
    /// </summary>
    public override void upgradeLevel(int level, float fEnergy = 1.0f)
    {
        PlayerProperty.RecalculateAll(this, 1.0f);
    }

    /// <summary>
    /// Only changes to input layers, as PlayerProperty.IsInputLayer decides, recalculate the one
    /// changed property. Passing isNeedRecalcu false lets a caller set several values without any
    /// recalculation.
    /// </summary>
    public override void setProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop, float value, bool isNeedRecalcu = true)
    {
        base.setProperty(type, prop, value, isNeedRecalcu);
        if (isNeedRecalcu && PlayerProperty.IsInputLayer(type))
        {
            PlayerProperty.Recalculate(this, prop, 1.0f);
        }
    }
}
