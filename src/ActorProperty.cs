/*
 * Keeps an actor's attributes as a fixed array of ActorPropertyItem buckets, one per
 * E_PROPERTY_ITEM_TYPE slot, with protected fields aliasing chosen slots so subclasses reach them
 * without indexing. The constructor builds every bucket, takes the aliases and only then calls
 * _InitValue, so overrides of _InitValue can write through any alias. Subclasses implement
 * upgradeLevel to fill the buckets. Generic get and set calls go straight to a bucket by index.
 * getFinalProperty decides on each call whether a value comes from m_final or m_staticFinal.
 */
using UnityEngine;

public abstract class ActorProperty
{
    protected const int BASE_NUM = 4;

    /// <summary>
    /// Raw slot indices into m_propertyList, used in place of enum members; both must stay below
    /// E_PROPERTY_ITEM_TYPE.MAX or the constructor throws when taking the aliases.
    /// </summary>
    protected const int STATIC_POS = 15;			// 静态天生属性

    /// <summary>
    /// The slot it names is the one aliased as m_buff.
    /// </summary>
    protected const int EXCLUDE_MARK = 17;			//排除计算总属性

    // 注意 此数组只用来 进行属性管理， 并不是 角色的 “五类” 属性（初始属性 装备属性 精炼属性 天赋属性  最终属性）
    protected ActorPropertyItem[] m_propertyList;

    protected ActorPropertyItem m_base;

    protected ActorPropertyItem m_equip;

    protected ActorPropertyItem m_refined;  // 精炼石属性		== 两个精炼属性同时存在（refineAbility + weaponSoulLink）

    protected ActorPropertyItem m_guardian; // 天赋属性

    // 属性加成
    protected ActorPropertyItem m_final;

    protected ActorPropertyItem m_static;   // 静态属性	不会被 level 影响的 属性 可以直接被 获取

    protected ActorPropertyItem m_buff;     // Buff属性	---临时用作技能属性  加成（永久性）

    protected ActorPropertyItem m_staticFinal;// 静态最终属性  保存弃用血量 和 MP 缩减系数 之前的属性

    protected ActorPropertyItem m_petAdd;   // 玩家装备给宠物额外的装备加成

    /// <summary>
    /// Properties that getFinalProperty reads from m_staticFinal instead of m_final while
    /// EnableStaticFinal is on; the constructor fixes them to CRI, HIT and BLOCK.
    /// </summary>
    private E_PROPERTY[] m_staticFinalProperties;


    /// <summary>
    /// 升级相关的属性计算方法
    /// </summary>
    /// <param name="level">当前等级</param>
    /// <param name="fEnergy">参考energy 情况</param>
    public abstract void upgradeLevel(int level, float fEnergy = 1.0f);

    public System.IntPtr m_PluginProperty = System.IntPtr.Zero;
    public ActorProperty()
    {
        // Every slot gets its own bucket before any alias is taken, so none of the alias fields is
        // null.
        m_propertyList = new ActorPropertyItem[(int)E_PROPERTY_ITEM_TYPE.MAX];

        for (int i = 0; i < (int)E_PROPERTY_ITEM_TYPE.MAX; ++i)
        {
            m_propertyList[i] = new ActorPropertyItem();
        }

        m_base = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.BASE];

        m_equip = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.EQUIP];

        m_refined = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.REFINED];

        m_static = m_propertyList[STATIC_POS];

        m_buff = m_propertyList[EXCLUDE_MARK];

        m_final = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.FINAL];

        m_staticFinal = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.STATICFINAL];

        m_guardian = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.GUARDIAN];

        m_petAdd = m_propertyList[(int)E_PROPERTY_ITEM_TYPE.ACTORPROPERTYADD];

        m_staticFinalProperties = new E_PROPERTY[] { E_PROPERTY.CRI, E_PROPERTY.HIT, E_PROPERTY.BLOCK};
        
        // Runs last, after all aliases exist; as a virtual call from a base constructor, a
        // subclass override runs before that subclass's own constructor body.
        _InitValue();
    }

    /// <summary>
    /// An auto-property, so it starts false; while it is false every final value comes from
    /// m_final.
    /// </summary>
    public bool EnableStaticFinal
    {
        get;
        set;
    }

    public virtual void ReleasePluginProp()
    {

    }

    /// <summary>
    /// 设置一些属性的初始值
    /// </summary>
    protected virtual void _InitValue()
    {
        // Every entry starts at 0 from the array allocation, so these writes only need to set the
        // two entries that start at 1.0 and state the shield factor's 0.
        m_base.setProperty(E_PROPERTY.MP_SHIELD_FACTOR, 0.0f);

        m_base.setProperty(E_PROPERTY.MP_CONSUME, 1.0f);

        m_base.setProperty(E_PROPERTY.SKILL_DAMAGE_FACTOR, 1.0f);
    }

    /// <summary>
    /// 获取属性列表
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public ActorPropertyItem getPropertyItem(E_PROPERTY_ITEM_TYPE eType)
    {
        // Returns the live bucket rather than a copy, so a caller's writes change the actor; a
        // type at or past MAX throws IndexOutOfRangeException.
        return m_propertyList[(int)eType];
    }


    /// <summary>
    /// 获取角色某一个类型当前属性值
    /// </summary>
    /// <param name="type">属性类型</param>
    /// <param name="prop">角色当前某种的属性</param>
    /// <returns></returns>
    public float getProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop)
    {

        ActorPropertyItem ins = m_propertyList[(int)type];

        return ins.getProperty(prop);
    }


    /// <summary>
    /// Writes into the chosen bucket only; no other bucket, m_final included, is updated here.
    /// </summary>
    public virtual void setProperty(E_PROPERTY_ITEM_TYPE type, E_PROPERTY prop, float value, bool isNeedRecalcu = true)
    {

        ActorPropertyItem ins = m_propertyList[(int)type];

        ins.setProperty(prop, value);

    }


    public virtual float getFinalProperty(E_PROPERTY prop)
    {
        // A linear search over the short list. For example, with EnableStaticFinal on, HIT is read
        // from m_staticFinal, while MP_CONSUME is still read from m_final.
        if (EnableStaticFinal)
        {
            int nCount = m_staticFinalProperties.Length;
            bool bFound = false;
            for (int i = 0; i < nCount; ++i)
            {
                if (m_staticFinalProperties[i] == prop)
                {
                    bFound = true;
                    break;
                }
            }

            if (bFound)
            {
                return m_staticFinal.getProperty(prop);
            }
            else
            {
                return m_final.getProperty(prop);
            }
        }
        else
        {
            return m_final.getProperty(prop);
        }
    }

    /// <summary>
    /// 获取静态属性
    /// </summary>
    /// <param name="prop"></param>
    /// <returns></returns>
    public virtual float getStaticProperty(E_PROPERTY prop)
    {
        return m_static.getProperty(prop);
    }

    /// <summary>
    /// 更新基础属性
    /// </summary>
    /// <param name="prop"></param>
    /// <param name="val"></param>
    protected virtual void updateBaseProperty(E_PROPERTY prop, float val)
    {
        m_base.setProperty(prop, val);
    }
}
