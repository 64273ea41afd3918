/*
 * Runs gathering. Entry plays the collect animation and turns the actor toward the target
 * position. The state ends in Move either when the gather time plus one second has passed or when
 * a move or skill request breaks it. Every change away is refused until one of those paths has set
 * m_bFinished or m_bBreak.
 */
using UnityEngine;

/// <summary>
/// 角色采集状态
/// </summary>
public class ActorStateGather : ActorStateBase
{
    public class GatherParam
    {
        public uint m_uiGatherTarget;
        public float m_fTime;
        public Vector3 m_TargetPos;

        public GatherParam(uint uiTarget,float fTime,Vector3 targetPos)
        {
            m_uiGatherTarget = uiTarget;
            m_fTime = fTime;
            m_TargetPos = targetPos;
        }
    }

    private float m_fStateElapsed;
    private uint m_uiGatherTarget;
    private float m_fTotalTime;
    private bool m_bFinished;
    private bool m_bBreak;

    public ActorStateGather(Actor owner)
        : base(owner)
    {
        // Subscribed once per instance; both handlers check IsActived, so they act only while this
        // state is running.
        m_ActorEvent.OnRequestMove += new ActorEvent.RequestMoveHandler(HandleOnRequestMove);
        m_ActorEvent.OnRequestUseSkill += new ActorEvent.RequestUseSkillHandler(HandleOnRequestUseSkill);
    }

    public override EActorState GetActorState()
    {
        return EActorState.Gather;
    }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        return m_bBreak || m_bFinished;
    }

    public override void OnEnter(object param)
    {
        GatherParam pm = param as GatherParam;
        if(pm == null)
        {
           Logger.LogError("Wrong parameter ActorStateGather.OnEnter.");
           return;
        }
        m_uiGatherTarget = pm.m_uiGatherTarget;
        m_fTotalTime = pm.m_fTime;

        m_fStateElapsed = 0;
        m_bFinished = false;
        m_bBreak = false;

        m_AnimProxy.PlayAnimation("collect", true, 0.1f);

        Vector3 dir = pm.m_TargetPos  - m_OwnerActor.Position;
        // Flattened to the ground plane, so the actor only turns about its vertical axis.
        dir.y = 0;
        dir.Normalize();

        Quaternion rot = Quaternion.LookRotation(dir);
        m_OwnerActor.TargetRotation = rot;

    }

    protected void HandleOnRequestMove(Vector3 direction,float fSpeed)
    {
        if (!IsActived)
        {
            return;
        }

        if (direction != Vector3.zero)
        {
            m_bBreak = true;
            ChangeState(EActorState.Move);
        }
    }

    protected virtual void HandleOnRequestUseSkill(UseSkillParam param)
    {
        if (!IsActived) 
        {
            return;
        }

        // Break is set before delegating, so CanChangeToState already allows the Skill change.
        m_bBreak = true;
        _HandleOnRequestUseSkill(param);
    }

    public override void Update()
    {
        m_fStateElapsed += Time.deltaTime;
        // Adds one second to the requested time; for example, a 3 second gather ends at 4 seconds.
        if (m_fStateElapsed >= m_fTotalTime + 1f)
        {
            // Set before ChangeState, so CanChangeToState already returns true for this change.
            m_bFinished = true;
            ChangeState(EActorState.Move);
        }
    }

    public override void OnExit()
    {
    }
}
