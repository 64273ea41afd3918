/*
 * Drives a remote actor from network sync events subscribed in the constructor. Each move or skill
 * event records the gap between the reported and current position as a pull direction and length.
 * Update closes that gap over the following frames, but only while the actor is moving, using a
 * skill or being hit. A move event also sets the walking direction from the reported yaw and
 * speed, and a gap over 20 units teleports the actor instead of pulling it.
 */
using UnityEngine;

public class SynchronizerReceiver : InputHandler
{
    //---------------------------------------------------------------------
    public SynchronizerReceiver( Actor owner, Transform transform ) 
        :base( owner.ActorEvent )
    {
        m_OwnerActor = owner;
        m_Transform = transform;

        m_ActorEvent.OnSyncMove += new ActorEvent.SyncMoveHandler( HandleOnSyncMove );
        m_ActorEvent.OnSyncUseSkill += new ActorEvent.SyncUseSkillHandler( HandleOnSyncUseSkill );
    }

    //---------------------------------------------------------------------
    public override Vector3 GetInputDirection()
    {
        return m_Direction;
    }

    //---------------------------------------------------------------------
    public override void Update()
    {
        if( _CanRawPull( m_OwnerActor.State ) )
        {
            _UpdateRawPull();
        }
    }

    //---------------------------------------------------------------------
    private bool _CanRawPull( EActorState eState )
    {
        // Only in these states is the pull applied; in other states the remaining pull waits until
        // the actor enters one of them.
        if( eState == EActorState.Move || eState == EActorState.Skill || eState == EActorState.Hit || eState == EActorState.HitFly )
        {
            return true;
        }
        return false;
    }

    //---------------------------------------------------------------------
    private void _UpdateRawPull()
    {
        // Pull speed is the remaining gap per second, but at least RAW_PULL_SPEED. For example, a
        // 4-unit gap with a frame time of 0.1 s moves 0.4 units and leaves 3.6, assuming that
        // constant is lower. A step larger than the rest is clamped and ends the pull.
        if( m_RawPullDirection != Vector3.zero )
        {
            float fPull = m_fRawPullLength;
            if( fPull < GamePlayConfig.RAW_PULL_SPEED )
            {
                fPull = GamePlayConfig.RAW_PULL_SPEED;//最低速
            }
            float fPass = fPull * Time.deltaTime;
            bool bOver = false;
            if( fPass > m_fRawPullLength )
            {
                fPass = m_fRawPullLength;//over
                bOver = true;
            }
            m_fRawPullLength -= fPass;
            // A standing actor in Move state is pulled with a move request at RAW_PULL_SPEED;
            // otherwise the transform is shifted directly by this frame's step.
            if( m_Direction == Vector3.zero && m_OwnerActor.State == EActorState.Move )
            {
                m_ActorEvent.RequestMove( m_RawPullDirection, GamePlayConfig.RAW_PULL_SPEED );
            }
            else
            {
                Vector3 vPos = m_Transform.position;
                vPos += m_RawPullDirection * fPass;
                m_Transform.position = vPos;
            }

            // When the pull ends, the actor stops unless the last move event reported it walking.
            if( bOver )
            {
                m_RawPullDirection = Vector3.zero;
                if( m_Direction == Vector3.zero )
                {
                    _StopMove();
                }
            }
        }
    }

    //---------------------------------------------------------------------
    private void HandleOnSyncMove( Vector3 pos, float fYaw, float fSpeed )
    {
        Vector3 dif = pos - m_Transform.position;
        _SetRawPull( dif );

        // A gap over 20 units is teleported rather than pulled, and the pull length is zeroed.
        if( m_fRawPullLength > 20 )
        {
            m_fRawPullLength = 0;
            m_OwnerActor.OnTeleport( pos );
        }

        m_Direction = Vector3.zero;
        // Yaw is in degrees about the up axis, e.g. 90 turns forward (0,0,1) into (1,0,0); a speed
        // of 0 or less leaves the direction zero, meaning stand still.
        if( fSpeed > 0 )
        {
            Quaternion q = Quaternion.AngleAxis( fYaw, Vector3.up );
            m_Direction = q * Vector3.forward;
        }

        // The remote actor walks on at the speed it reported until its next move.
        m_ActorEvent.RequestMove( m_Direction, fSpeed );
    }

    //---------------------------------------------------------------------
    private void _SetRawPull( Vector3 diff )
    {
        // A gap at or below RAW_PULL_TOLERANCE zeroes both direction and length, so small drift is
        // never corrected.
        m_fRawPullLength = diff.magnitude;

        if( m_fRawPullLength > GamePlayConfig.RAW_PULL_TOLERANCE )
        {
            m_RawPullDirection = diff;
            m_RawPullDirection.Normalize();
        }
        else
        {
            m_RawPullDirection = Vector3.zero;
            m_fRawPullLength = 0;
        }
    }

    //---------------------------------------------------------------------
    private void HandleOnSyncUseSkill( uint uiSkillID, uint uiSection, Vector3 pos, float fYaw )
    {

        // The reported facing replaces the current rotation and is copied to TargetRotation, then
        // the skill state is entered with the event's skill id and section.
        _SetRawPull( pos - m_Transform.position );

        m_Transform.rotation = Quaternion.AngleAxis( fYaw, Vector3.up );
        m_OwnerActor.TargetRotation = m_Transform.rotation;
        UseSkillParam param = new UseSkillParam(-1, null, (int)uiSection, true);
        param.iSkillID = (int)uiSkillID;
        m_OwnerActor.ChangeState( EActorState.Skill, param );
    }

    //---------------------------------------------------------------------
    private void _StopMove()
    {
        m_ActorEvent.RequestMove( Vector3.zero, 0 );
    }

    //---------------------------------------------------------------------
    public override void SetPause( bool bPause )
    {
    }

    //---------------------------------------------------------------------
    public override bool IsPaused()
    {
        // Remote actors never report paused, and SetPause has no effect on them.
        return false;
    }

    //---------------------------------------------------------------------
    public override void Reset()
    {

    }

    //---------------------------------------------------------------------
    // Members ======================================
    private Actor m_OwnerActor = null;
    /// <summary>
    /// The transform that the pull shifts directly and that gaps are measured from.
    /// </summary>
    private Transform m_Transform = null;

    /// <summary>
    /// Walking direction from the last move event; zero means the remote side reported standing
    /// still.
    /// </summary>
    private Vector3 m_Direction = Vector3.zero;


    /// <summary>
    /// Distance still to pull, counted down by _UpdateRawPull and zeroed on teleport or within
    /// tolerance.
    /// </summary>
    private float m_fRawPullLength = 0;

    //------------------------------------------
    private Vector3 m_RawPullDirection = Vector3.zero;
}
