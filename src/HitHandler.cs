using UnityEngine;

/// <summary>
/// How an actor takes hits: it counts the hits and damage taken (a tower floor cleared without any
/// is reported), shows the damage over its head, sends it into its hit reaction, and applies the
/// hurts the server sends (ActorEvent.SyncHurtInfo).
/// </summary>
public class HitHandler
{
    /// <summary>
    /// Knock-back of a synchronised HitBack: seconds and speed.
    /// </summary>
    private const float HIT_BACK_TIME = 0.2f;
    private const float HIT_BACK_SPEED = 20.0f;

    /// <summary>
    /// Seconds in the air of a synchronised HitFly, and its drift speed.
    /// </summary>
    private const float HIT_FLY_TIME = 0.5f;
    private const float HIT_FLY_SPEED = 5.0f;

    private Actor m_OwnerActor;

    public HitHandler(Actor owner)
    {
        m_OwnerActor = owner;
        owner.ActorEvent.OnSyncHurtInfo += HandleOnSyncHurtInfo;
    }

    public int BeHurtCountAccumulation { get; set; }

    public int BeHurtValueAccumulation { get; set; }

    /// <summary>
    /// Heading in degrees about +Y of a flat direction (forward: 0, right: 90).
    /// </summary>
    public static float DirectionToYaw(Vector3 dir)
    {
        float fYaw = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
        return fYaw < 0 ? fYaw + 360 : fYaw;
    }

    /// <summary>
    /// Damage taken from attacker: counted and shown over the head.
    /// </summary>
    public void OnHurt(Actor attacker, int iDamage)
    {
        if (iDamage <= 0)
        {
            return;
        }
        BeHurtCountAccumulation++;
        BeHurtValueAccumulation += iDamage;
        ComponentSingleton<BattleHUDUI>.Ins.ShowHit(m_OwnerActor.ID, iDamage.ToString(), attacker != null ? attacker.ActorType : EActorType.Monster);
    }

    /// <summary>
    /// The hit reaction: a flinch, a knock-back or a throw into the air along dir.
    /// </summary>
    public void React(Actor attacker, EHitState eHitState, Vector3 dir, bool bFromSkill, bool bSync = false)
    {
        HitParam param = new HitParam();
        param.attacker = attacker;
        param.eHitState = eHitState;
        param.eSkillDirection = ESkillDirection.None;
        param.direction = dir;
        param.bSycn = bSync;
        param.bFromSkill = bFromSkill;
        if (eHitState == EHitState.HitBack)
        {
            param.fHitDuration = HIT_BACK_TIME;
            param.fHitSpeed = HIT_BACK_SPEED;
        }
        if (eHitState == EHitState.HitFly)
        {
            param.fHitDuration = HIT_FLY_TIME;
            param.fHitSpeed = HIT_FLY_SPEED;
            m_OwnerActor.ChangeState(EActorState.HitFly, param);
            return;
        }
        if (eHitState != EHitState.NotEffected)
        {
            m_OwnerActor.ChangeState(EActorState.Hit, param);
        }
    }

    /// <summary>
    /// A hurt the server reports: the HP left is the server's, iFlag carries the critical type.
    /// </summary>
    private void HandleOnSyncHurtInfo(Actor attacker, int iDamage, uint uiHP, EHitState eHitState, Quaternion hitRot, int iFlag)
    {
        if (!m_OwnerActor.IsAlive)
        {
            return;
        }
        m_OwnerActor.SubtractHPSync(attacker, iDamage, (int)uiHP, (ECriticalType)iFlag);
        React(attacker, eHitState, hitRot * Vector3.forward, true, true);
    }
}
