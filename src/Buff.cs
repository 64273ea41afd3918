/*
 * Applies a configured stat change to an owner actor for a limited time and then reverses it.
 * Active applies up to three property slots and starts the effect and sound. FixedUpdate advances
 * the timer and reapplies the change every m_fOpInterval seconds if that is set. On expiry, or
 * when SyncDead is set, it calls Deactive and marks the buff Dead. Non-HP/MP deltas are summed
 * across ticks so Deactive can remove the total from the BUFF layer; HP and MP changes are applied
 * directly and never reversed.
 */
using UnityEngine;

public class Buff {
    private Actor m_OwnerActor = null;
    /// <summary>
    /// Id of the casting actor, looked up only when a kill by this buff must be credited.
    /// </summary>
    private uint m_uiCaster;
    private BuffConfig m_Config = null;

    /// <summary>
    /// 属性改变值1
    /// </summary>
    private float m_fChangeValue = 0;
    /// <summary>
    /// 属性改变值2
    /// </summary>
    private float m_fChangeValueEx1 = 0;
    /// <summary>
    /// 属性改变值3
    /// </summary>
    private float m_fChangeValueEx2 = 0;

    /// <summary>
    /// Guards Active and Deactive so each runs at most once per activation cycle.
    /// </summary>
    bool m_bActived = false;

    /// <summary>
    /// Total scale added across all _DoActive calls, removed in one step by Deactive.
    /// </summary>
    float m_fAddedScale = 0;

    float m_fElapsed = 0;
    /// <summary>
    /// Time since the last periodic tick; only advanced while m_fOpInterval is positive.
    /// </summary>
    float m_fActiveElapsed = 0;
    bool m_bDead = false;
    /// <summary>
    /// 不同buff特效
    /// </summary>
    VFX m_VFX = null;

    /// <summary>
    /// Shared by every Buff and incremented in each constructor, so the first buff gets Index 1,
    /// the next 2, and so on, unless the Index setter overwrites it.
    /// </summary>
    private static int InstanceId = 0;
    private int _Index = 0;

    public Buff(BuffConfig cfg, Actor owner, uint uiCaster)
    {
        m_Config = cfg;
        m_OwnerActor = owner;
        m_uiCaster = uiCaster;

        m_bActived = false;

        ++InstanceId;
        _Index = InstanceId;
    }

    public BuffConfig Config 
    {
        get { 
            return m_Config;
        }
    }

    public int Type 
    {
        get {
            return m_Config.m_iType;
        }
    }

    public bool Dead 
    {
        get { return m_bDead; }
    }

    public bool SyncDead { get; set; }

    public int Index {
        get { return _Index; }
        set { _Index = value; }
    }

    /// <summary>
    /// 用于客户端buff同步，设置热buff已经过了多久
    /// </summary>
    public float Life {
        // Converts remaining life into elapsed time: duration 10 and a value of 3 give m_fElapsed
        // 7, so the buff expires after 3 more seconds of fixed steps.
        set {
            m_fElapsed = m_Config.m_fDuration - value;
        }
    }

    /// <summary>
    /// 激活buff效果
    /// </summary>
    public void Active()
    {
        if (m_bActived) return;

        _DoActive();

        if(!string.IsNullOrEmpty(m_Config.m_VFXPrefab)
           && !m_OwnerActor.ActorData.Sneak)
        {
            // The effect lives twice the buff's duration and is parented to the owner with unit
            // local scale so it follows the actor; it is skipped while the owner is sneaking.
            m_VFX = BattleHelper.PlayVFX(m_Config.m_VFXPrefab, m_Config.m_fDuration * 2, m_OwnerActor.Transform.position, m_OwnerActor.Transform.rotation, true);
            if(m_VFX)
            {
                m_VFX.Transform.parent = m_OwnerActor.Transform;
                m_VFX.Transform.localScale = new Vector3(1, 1, 1);
                m_VFX.gameObject.name = "vfx";
            }
        }

		// buff 音效
        if (!string.IsNullOrEmpty(m_Config.m_SFX))
        {
            BattleHelper.PlaySFX(m_Config.m_SFX, m_OwnerActor.Position, null, m_OwnerActor.PlayerType);
        }
        m_bActived = true;
    }

    /// <summary>
    /// 实际激活buff效果 
    /// </summary>
    public void _DoActive()
    {
        // Returning here for a dead owner means the death check below only runs when the owner was
        // alive as this tick began.
        if (!m_OwnerActor.IsAlive) return;

        float fChangedValue = 0;

        if (m_Config.m_eProperty != E_PROPERTY.NONE)
        {
            _DoActive(m_Config.m_eProperty, m_Config.m_fFactor, m_Config.m_fValue, m_Config.m_bAdaptByPower, out fChangedValue);
            // Accumulated, not replaced, because periodic ticks call this again; Deactive
            // subtracts the running total.
            m_fChangeValue += fChangedValue;
        }

        if (m_Config.m_ePropEx1 != E_PROPERTY.NONE)
        {
            _DoActive(m_Config.m_ePropEx1, m_Config.m_fFactorEx1, m_Config.m_fValueEx1, m_Config.m_bAdaptByPower, out fChangedValue);
            m_fChangeValueEx1 += fChangedValue;
        }

        if (m_Config.m_ePropEx2 != E_PROPERTY.NONE)
        {
            _DoActive(m_Config.m_ePropEx2, m_Config.m_fFactorEx2, m_Config.m_fValueEx2, m_Config.m_bAdaptByPower, out fChangedValue);
            m_fChangeValueEx2 += fChangedValue;
        }
		/// server的确认时间比较长
		if (!GameInfo.Instance().IsServerControl && !m_OwnerActor.IsAlive && m_OwnerActor.ActorType == EActorType.Monster) {
			// When this tick's HP change has just killed a monster under client control, the kill
			// goes to the caster, or to the monster itself if the caster cannot be found. The
			// monster death event is raised with -1.
			Actor caster = ActorManager.Instance ().FindActor (m_uiCaster);
			if (caster == null)
				caster = m_OwnerActor;
			m_OwnerActor.SendActorDie(caster);
			GamePlayEvent.Instance ().MonsterDead ((m_OwnerActor as Monster), -1);
		}
    }

    /// <summary>
    /// Computes one slot's delta from the owner's STATIC value and applies it, reporting the delta
    /// through fChangedValue for later reversal. Scale is added once per call, so a buff with two
    /// active slots adds m_fAddScale twice per tick.
    /// </summary>
    public void _DoActive(E_PROPERTY eProp, float fFactor, float fValue, bool bAdaptByPower, out float fChangedValue)
    {
        if (!m_OwnerActor.IsAlive)
        {
            fChangedValue = 0;
            return;
        }
        // Power adaptation scales both factor and flat value, except for Set.
        if (bAdaptByPower && m_Config.m_eOp != EBuffOp.Set)
        {
            
            fFactor *= GameInfo.Instance().AdaptPowerFactor;
            fValue *= GameInfo.Instance().AdaptPowerFactor;
        }

        ActorProperty prop = m_OwnerActor.Property;
        E_PROPERTY eP = eProp;
        // HP and MP deltas are computed from MAX_HP and MAX_MP, so a factor is a share of the
        // maximum rather than of current health.
        if (eP == E_PROPERTY.HP)
        {
            eP = E_PROPERTY.MAX_HP;
        }
        if (eP == E_PROPERTY.MP)
        {
            eP = E_PROPERTY.MAX_MP;
        }
        
        float val = _GetProperty(prop, E_PROPERTY_ITEM_TYPE.STATIC, eP);
        float resultVal = val;
        // Example for Add with static MAX_HP 1000, factor 0.1 and value 50: resultVal = 1000 +
        // (100 + 50) = 1150, a delta of +150 that heals 150; Minus gives -150, dealing 150 damage.
        // Any other op leaves the delta at 0.
        if (m_Config.m_eOp == EBuffOp.Set)
        {
            resultVal = val * fFactor + fValue;
        }
        else if (m_Config.m_eOp == EBuffOp.Add)
        {
            resultVal = val + (val * fFactor + fValue);
        }
        else if (m_Config.m_eOp == EBuffOp.Minus)
        {
            resultVal = val - (val * fFactor + fValue);
        }
        fChangedValue = resultVal - val;

        if (eProp == E_PROPERTY.HP)
        {
            if (fChangedValue > 0)
            {
                // The int cast truncates toward zero, so a delta of 0.9 heals nothing.
                m_OwnerActor.AddHP((int)fChangedValue);
            }
            else
            {
                // Under server control the loss goes through the synced path; otherwise HP is
                // subtracted locally.
                if(GameInfo.Instance().IsServerControl)
                {
                    m_OwnerActor.SubtractHPSync(null, (int)-fChangedValue, -1, ECriticalType.None);
                }else
                {
                    m_OwnerActor.SubtractHP(null, (int)-fChangedValue, -1, ECriticalType.None);
                }
				
            }
        }
        else if (eProp == E_PROPERTY.MP)
        {
            // MP only changes here when the client is in control.
            if (!GameInfo.Instance().IsServerControl)
            {
                m_OwnerActor.AddMP((int)fChangedValue);
            }
        }
        else
        {
            // Other properties shift the BUFF layer by the delta. For SPEED, the FINAL speed is
            // then copied into ActorData so movement picks it up.
            float cur = _GetProperty(prop, E_PROPERTY_ITEM_TYPE.BUFF, eProp);
            _SetProperty(prop, E_PROPERTY_ITEM_TYPE.BUFF, eProp, cur + fChangedValue);
            if (eProp == E_PROPERTY.SPEED)
            {
                float fSpeed = _GetProperty(prop, E_PROPERTY_ITEM_TYPE.FINAL, E_PROPERTY.SPEED);
                m_OwnerActor.ActorData.Speed = fSpeed;
            }
        }

        if (m_Config.m_fAddScale != 0)
        {
            m_OwnerActor.ActorData.AddScale += m_Config.m_fAddScale;
            m_fAddedScale += m_Config.m_fAddScale;
        }
    }
    private float _GetProperty(ActorProperty prop, E_PROPERTY_ITEM_TYPE eType, E_PROPERTY eProp)
    {
        return prop.getProperty(eType, eProp);
    }

    private void _SetProperty(ActorProperty prop, E_PROPERTY_ITEM_TYPE eType, E_PROPERTY eProp, float fValue)
    {
        // Writes only when there is no plugin pointer; otherwise the BUFF layer is left as is, for
        // both application and reversal.
        if (prop.m_PluginProperty == System.IntPtr.Zero)
        {
            prop.setProperty(eType, eProp, fValue, true);
        }
    }

    /// <summary>
    /// 失效
    /// </summary>
    public void Deactive()
    {
        if (!m_bActived) return;

        ActorProperty prop = m_OwnerActor.Property;
        
        // HP and MP were applied as one-off heals or damage, so there is nothing stored to undo.
        if (m_Config.m_eProperty != E_PROPERTY.NONE 
            && m_Config.m_eProperty != E_PROPERTY.HP 
            && m_Config.m_eProperty != E_PROPERTY.MP)
        {
            _DoDeactive(m_OwnerActor.Property, m_Config.m_eProperty, m_fChangeValue);
            
        }
        if (m_Config.m_ePropEx1 != E_PROPERTY.NONE
            && m_Config.m_ePropEx1 != E_PROPERTY.HP
            && m_Config.m_ePropEx1 != E_PROPERTY.MP)
        {
            _DoDeactive(m_OwnerActor.Property, m_Config.m_ePropEx1, m_fChangeValueEx1);
        }
        if (m_Config.m_ePropEx2 != E_PROPERTY.NONE
            && m_Config.m_ePropEx2 != E_PROPERTY.HP
            && m_Config.m_ePropEx2 != E_PROPERTY.MP)
        {
            _DoDeactive(m_OwnerActor.Property, m_Config.m_ePropEx2, m_fChangeValueEx2);
        }

        if (m_VFX != null)
        {
            // The effect goes back to the pool here rather than waiting out its own lifetime.
            TSingleton<VFXPool>.Instance(true, false).ReleaseVFX(m_VFX, false);
        }

        // Reverses the scale added on activation; with repeated ticks the total added over all
        // ticks is removed here.
        if (m_Config.m_fAddScale != 0)
        {
            m_OwnerActor.ActorData.AddScale -= m_fAddedScale;
            m_fAddedScale = 0;
        }

        m_bActived = false;
    }

    protected void _DoDeactive(ActorProperty prop, E_PROPERTY eProp, float fChangeValue)
    {
        // Subtracts the full accumulated delta for the slot, undoing every tick at once.
        float cur = _GetProperty(prop, E_PROPERTY_ITEM_TYPE.BUFF, eProp);
        _SetProperty(prop, E_PROPERTY_ITEM_TYPE.BUFF, eProp, cur - fChangeValue);
        if (eProp == E_PROPERTY.SPEED)
        {
            float fSpeed = _GetProperty(prop, E_PROPERTY_ITEM_TYPE.FINAL, E_PROPERTY.SPEED);
            m_OwnerActor.ActorData.Speed = fSpeed;
        }
    }

    public void FixedUpdate()
    {
        m_fElapsed += Time.fixedDeltaTime;
        // && binds tighter than ||, so running past the duration only ends the buff under client
        // control, while SyncDead ends it in either mode. Later calls after death change nothing,
        // because Deactive returns when not active.
        if (m_fElapsed >= m_Config.m_fDuration && !GameInfo.Instance().IsServerControl || SyncDead)
        {
            Deactive();
            m_bDead = true;
        }

        // Periodic ticks stop once the buff has expired.
        if (m_Config.m_fOpInterval > 0 && !m_bDead)
        {
            m_fActiveElapsed += Time.fixedDeltaTime;
            if (m_fActiveElapsed >= m_Config.m_fOpInterval)
            {
                _DoActive();
                // Subtracting the interval keeps the leftover time; for example, interval 1.0 with
                // 0.02 steps ticks every 50 steps. At most one tick happens per FixedUpdate.
                m_fActiveElapsed -= m_Config.m_fOpInterval;
            }
        }
    }
}
