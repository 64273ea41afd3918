/*
 * Damages the local player while they stay inside this trigger: once on entry, then once every
 * m_HurtInterval seconds. Each hit is m_HurtFactor of the player's max HP, scaled by GameInfo's
 * AdaptPowerFactor.
 */
using UnityEngine;

public class HurtArea : MonoBehaviour
{
    public float m_HurtInterval = 1.0f;
    public float m_HurtFactor = 0.01f;

    bool m_bIn = false;
    float m_fHurtElapsed = 0.0f;

    void OnEnable()
    {
        m_bIn = false;
        m_fHurtElapsed = 0.0f;
    }

    void Update()
    {
        if (m_bIn)
        {
            m_fHurtElapsed += Time.deltaTime;
            if (m_fHurtElapsed >= m_HurtInterval)
            {
                _DoHurt(ActorManager.Instance().LocalPlayer);
                // Subtracting the interval instead of zeroing it keeps the leftover time; interval
                // 1.0 and elapsed 1.03 leave 0.03 toward the next hit.
                m_fHurtElapsed -= m_HurtInterval;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player != null && player.gameObject == other.gameObject)
        {
            m_bIn = true;
            m_fHurtElapsed = 0.0f;
            _DoHurt(player);
        }
    }

    void OnTriggerExit(Collider other)
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player != null && player.gameObject == other.gameObject)
        {
            m_bIn = false;
        }
    }

    void _DoHurt(LocalPlayer player)
    {

        if (player == null || !player.IsAlive || player.Unbeatable)
        {
            return;
        }

        // MaxHP 5000 with factor 0.01 and power factor 1 gives 50; the cast drops any fraction.
        uint hurt = (uint)(player.ActorData.MaxHP * m_HurtFactor * GameInfo.Instance().AdaptPowerFactor);
        if (!GameInfo.Instance().IsServerControl)
        {
            MobileHurtInfo info = player.BeAttacked(null, hurt);
        }
        else
        {
            // Under server control the hit is applied locally with uint.MaxValue, and the computed
            // amount is sent through SendRgnHurt.
            MobileHurtInfo info = player.BeAttacked(null, uint.MaxValue);
            NetworkProxy.SendRgnHurt((int)hurt);
        }
    }
}
