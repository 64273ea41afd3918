using UnityEngine;

/// <summary>
/// Stands for the player when the player controls a monster or pet instead of a hero: the camera
/// follows that actor, and its HP and MP take the hero's place on the HUD (refreshed on the fixed
/// frame after they change, with the low-HP warning).
/// </summary>
public class LocalActorProxy
{
    private Actor m_Actor;
    private bool m_bDirty;

    public LocalActorProxy(Actor actor)
    {
        m_Actor = actor;
    }

    /// <summary>
    /// Points the main camera at the actor: bFollow turns the follow on, bBehind chases from
    /// behind instead of the fixed battle offset.
    /// </summary>
    public void CreateCamera(bool bFollow, bool bBehind)
    {
        Camera cam = Camera.main;
        if (!bFollow || cam == null)
        {
            return;
        }
        TargetFollowCamera follow = cam.GetComponent<TargetFollowCamera>();
        if (follow == null)
        {
            follow = cam.gameObject.AddComponent<TargetFollowCamera>();
        }
        if (bBehind)
        {
            follow.SetBehindCamera(m_Actor.Transform, GamePlayConfig.PlayerCameraOffset.y, -GamePlayConfig.PlayerCameraOffset.z);
        }
        else
        {
            follow.SetTarget(m_Actor.Transform, GamePlayConfig.PlayerCameraOffset);
        }
    }

    public void SubtractHP(int iDamage, int iHP, ECriticalType eCrit)
    {
        m_bDirty = true;
    }

    public void SubtractHPSync(int iDamage, int iHP, ECriticalType eCrit)
    {
        m_bDirty = true;
    }

    public void AddHP(int iHP)
    {
        m_bDirty = true;
    }

    public void AddMP(int iMP)
    {
        m_bDirty = true;
    }

    public void SubtractMP(int iMP, int iCurrValue)
    {
        m_bDirty = true;
    }

    /// <summary>
    /// The slot's skill is affordable: its MP times the MP_CONSUME factor.
    /// </summary>
    public bool HaveEnoughMp(int iSlotID)
    {
        return ActorHelper.HaveEnoughMp(m_Actor, iSlotID);
    }

    public void FixedUpdate()
    {
        if (!m_bDirty)
        {
            return;
        }
        m_bDirty = false;
        ActorData data = m_Actor.ActorData;
        Helper.SetLocalPlayerMpHp(m_Actor.ID, (uint)data.HP, (uint)data.MP);
        BattleHelper.HpWarning(data.HP, data.MaxHP);
    }
}
