/*
 * Reports the local actor's movement to the server through NetworkProxy.SendMove, rate-limited by
 * timers. The constructor hooks the actor's move-request events. These record the requested
 * direction and speed, and raise a flag when the actor starts or stops. Update, called each frame,
 * sends position, yaw and speed once SYNC_SEND_MIN has passed and a send is due. A send is due
 * when SYNC_SEND_MAX has elapsed, the flag is set, or a gather was interrupted. It is also due
 * when the heading has drifted from the last sent yaw long enough to reach SYNC_ERROR_TOLERANCE.
 */
using UnityEngine;

public class SynchronizerSender
{
    //---------------------------------------------------------------------
    public SynchronizerSender( Actor owner, NavMeshAgent navAgent, Transform transform )
    {
        m_OwnerActor = owner;
        m_NavMeshAgent = navAgent;
        m_Transform = transform;

        // HandleOnRequestMove does not check Enabled, so the requested direction and speed are
        // tracked even while sending is off.
        owner.ActorEvent.OnRequestMove += new ActorEvent.RequestMoveHandler( HandleOnRequestMove );
        owner.ActorEvent.OnSkillInUse += new ActorEvent.SkillInUseHandler( HandleOnSkillInUse );
        owner.ActorEvent.OnRequestSyncMove += new ActorEvent.RequestSyncMoveHandler( ActorEvent_OnRequestSyncMove );

        Enabled = true;
    }

    //---------------------------------------------------------------------
    public bool Enabled { get; set; }

    //---------------------------------------------------------------------
    private void ActorEvent_OnRequestSyncMove()
    {
        // A sync request forces a send at the next allowed Update by raising the same flag as a
        // start or stop.
        m_bStopMove = true;
    }

    //---------------------------------------------------------------------
    private void HandleOnRequestMove( Vector3 direction, float fSpeed )
    {
        // Only changes between standing and moving raise the flag; a turn from one non-zero
        // direction to another is caught by the angle error instead.
        if( (m_Direction == Vector3.zero && direction != Vector3.zero) ||
            (m_Direction != Vector3.zero && direction == Vector3.zero) )
        {
            m_bStopMove = true;
        }
        m_Direction = direction;
        m_fSpeed = fSpeed;
    }

    //---------------------------------------------------------------------
    private void HandleOnSkillInUse( uint uiSkill, uint uiSection )
    {
        if( !Enabled )
            return;

        float fAngle;
        Vector3 vAxis;
        m_Transform.rotation.ToAngleAxis( out fAngle, out vAxis );
        // ToAngleAxis may return an axis pointing down; flipping the angle turns it into a yaw
        // about +Y, e.g. 90 about -Y becomes 270.
        if( vAxis.y < 0 )
        {
            fAngle = 360 - fAngle;
        }
        _SendUseSkill( uiSkill, uiSection, m_Transform.position, fAngle );
    }

    public void Update()
    {
        if( !Enabled )
            return;

        m_fSendElapsed += Time.deltaTime;
        // This early return also skips clearing the flag below, so a start or stop raised before
        // SYNC_SEND_MIN is sent at the first allowed frame.
        if( m_fSendElapsed < GamePlayConfig.SYNC_SEND_MIN )
            return;

        float fAngle;
        Vector3 vAxis;
        float fSpeed;
        // Standing still sends the current facing with speed 0; moving sends the heading of the
        // requested direction with its speed.
        if( m_Direction == Vector3.zero )
        {
            m_Transform.rotation.ToAngleAxis( out fAngle, out vAxis );
            fSpeed = 0;
        }
        else
        {
            Quaternion q = Quaternion.LookRotation( m_Direction );
            q.ToAngleAxis( out fAngle, out vAxis );

            fSpeed = m_fSpeed;
        }
        if( vAxis.y < 0 )
            fAngle = 360 - fAngle;

        if( _ShouldSendMoveOp( fAngle ) )
        {
            _SendMoveOp( m_Transform.position, fAngle, fSpeed );
        }

        m_bStopMove = false;
        // The state is remembered so that the next Update can tell that a gather was interrupted.
        m_eState = m_OwnerActor.State;
    }
    //---------------------------------------------------------------------
    private bool _ShouldSendMoveOp( float fAngle )
    {
        //超過發送時間上限 或 停止移動
        if( m_fSendElapsed >= GamePlayConfig.SYNC_SEND_MAX || m_bStopMove )
            return true;
        //採集狀態被中斷
        if( m_eState == EActorState.Gather && m_OwnerActor.State != EActorState.Gather )
            return true;
        //沒超過發送時間下限
        if( m_fSendElapsed <= GamePlayConfig.SYNC_SEND_MIN )
            return false;
        //採集狀態免疫
        if( m_OwnerActor.State == EActorState.Gather )
            return false;

        // The error grows by the angle gap times frame time, e.g. 30 degrees off for 0.5 s adds
        // 15, and resets on each send.
        float fAngleDiff = _AngleDifference( fAngle, m_fSendAngle );
        m_fError += fAngleDiff * Time.deltaTime;

        return m_fError >= GamePlayConfig.SYNC_ERROR_TOLERANCE;
    }
    //---------------------------------------------------------------------
    private float _AngleDifference( float fSrc, float fDest )
    {
        // Smallest gap between two angles in degrees, 0 to 180 for inputs in 0 to 360; e.g. 350
        // and 10 give 20.
        float fDif = fDest - fSrc;
        if( fDif < 0 )
            fDif = -fDif;

        if( fDif > 180 )
            fDif = 360 - fDif;

        return fDif;
    }

    //---------------------------------------------------------------------
    private void _SendMoveOp( Vector3 pos, float fYaw, float fSpeed )
    {
        NetworkProxy.SendMove( pos, fYaw, fSpeed );

        // Clearing the error and timer and storing the sent yaw makes later checks measure from
        // this send.
        m_fError = 0;
        m_fSendElapsed = 0;
        m_fSendAngle = fYaw;
    }

    //---------------------------------------------------------------------
    private void _SendUseSkill( uint uiSkill, uint uiSection, Vector3 pos, float fYaw )
    {
    }
    
    //---------------------------------------------------------------------


    // Members ==========================
    private Actor m_OwnerActor = null;
    private NavMeshAgent m_NavMeshAgent = null;
    private Transform m_Transform = null;

    /// <summary>
    /// Start, stop or sync-request flag; it forces a send and is cleared on every Update that
    /// passes the minimum interval.
    /// </summary>
    private bool m_bStopMove = false;
    private Vector3 m_Direction = Vector3.zero;
    // The speed the actor was asked to move at, which goes with its heading.
    private float m_fSpeed = 0;
    /// <summary>
    /// Accumulated heading error since the last send, compared with SYNC_ERROR_TOLERANCE.
    /// </summary>
    private float m_fError = 0;
    /// <summary>
    /// Yaw of the last sent move, the reference for the heading error.
    /// </summary>
    private float m_fSendAngle = 0;
    /// <summary>
    /// Seconds since the last send, compared with SYNC_SEND_MIN and SYNC_SEND_MAX.
    /// </summary>
    private float m_fSendElapsed = 0;

    /// <summary>
    /// Actor state at the previous Update, used to detect a gather being interrupted.
    /// </summary>
    private EActorState m_eState = EActorState.Unknow;
}
