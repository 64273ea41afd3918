using System.Collections.Generic;

/// <summary>
/// The buffs on one actor: adds them (a buff the actor already has starts again), ticks
/// them each fixed frame and drops the ones that ended; under server control the server's buff
/// list says which ones still live.
/// </summary>
public class BuffHandler
{
    private Actor m_OwnerActor;
    private List<Buff> m_Buffs = new List<Buff>();

    public BuffHandler(Actor owner)
    {
        m_OwnerActor = owner;
    }

    /// <summary>
    /// Puts buff iBuffID from caster on the actor; iIndex is the server's instance id of the buff
    /// and fLife the seconds it has left (-1: its full duration).
    /// </summary>
    public void AddBuff(int iBuffID, Actor caster, int iIndex = -1, float fLife = -1f)
    {
        BuffConfig cfg = BuffConfigManager.Instance().GetBuffConfig(iBuffID);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find buff:" + iBuffID);
            return;
        }
        for (int i = m_Buffs.Count - 1; i >= 0; --i)
        {
            if (m_Buffs[i].Config == cfg)
            {
                m_Buffs[i].Deactive();
                m_Buffs.RemoveAt(i);
            }
        }
        Buff buff = new Buff(cfg, m_OwnerActor, caster != null ? caster.ID : 0);
        if (iIndex >= 0)
        {
            buff.Index = iIndex;
        }
        if (fLife >= 0)
        {
            buff.Life = fLife;
        }
        buff.Active();
        m_Buffs.Add(buff);
    }

    /// <summary>
    /// Ends every buff that is not a debuff (a failed burst skill loses its gains).
    /// </summary>
    public void RemoveAllGoodBuff()
    {
        for (int i = m_Buffs.Count - 1; i >= 0; --i)
        {
            if (!m_Buffs[i].Config.m_bIsDebuff)
            {
                m_Buffs[i].Deactive();
                m_Buffs.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The server's list of the actor's buffs (type 0: an empty slot; leftTick in milliseconds):
    /// buffs it lists are added or given their time left, the others end.
    /// </summary>
    public void SyncBuffInfo(BuffInfo[] arrBuffs)
    {
        foreach (Buff buff in m_Buffs)
        {
            buff.SyncDead = true;
        }
        foreach (BuffInfo info in arrBuffs)
        {
            if (info.buffType == 0)
            {
                continue;
            }
            float fLife = info.leftTick * 0.001f;
            Buff buff = m_Buffs.Find(b => b.Index == (int)info.buffInsID);
            if (buff != null)
            {
                buff.SyncDead = false;
                buff.Life = fLife;
            }
            else
            {
                AddBuff((int)info.buffType, ActorManager.Instance().FindActor(info.buffIssuerID), (int)info.buffInsID, fLife);
            }
        }
    }

    public void FixedUpdate()
    {
        for (int i = m_Buffs.Count - 1; i >= 0; --i)
        {
            m_Buffs[i].FixedUpdate();
            if (m_Buffs[i].Dead)
            {
                m_Buffs.RemoveAt(i);
            }
        }
    }
}
