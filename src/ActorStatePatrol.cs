/*
 * Makes an actor patrol: it walks to a target, waits a random pause, then picks the next target.
 * Targets cycle in order through the points given to AddPatrolPoint, or, when there are none, are
 * random reachable points within the radius passed to OnEnter. A leg ends on arrival or when
 * m_fOverTime runs out, which is 10 seconds by default and 30 once patrol points exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActorStatePatrol : ActorStateBase
{
    private Vector3 m_Center;
    private float m_fRadius;         //巡逻半径

    private Vector3 m_Target;           //移动点
    private bool m_bMoveToTarget;       //是否正在移动

    private float m_fElapsed;           //本阶段历时
    /// <summary>
    /// The pause after each leg is a random fraction of this, so between 0 and 5 seconds.
    /// </summary>
    private float m_fBoringThreshold = 5.0f; //停留时间5秒
    private float m_fOverTime = 10.0F;     //巡逻超时时间
    private float m_fRandBoring;        //停留时间,随机值

    private int m_iTargetIndex;         //第几个点在巡逻
    private List<Vector3> m_PatrolPoints = new List<Vector3>();    //巡逻点列表


    public ActorStatePatrol(Actor owner)
        :base(owner)
    {
        m_Locomotion = owner.Locomotion;
        m_AnimProxy = owner.AnimationProxy;
    }

    public override EActorState GetActorState()
    {
        return EActorState.Patrol;
    }

    /// <summary>
    /// Refuses only a change into Patrol itself. Every other state is allowed.
    /// </summary>
    public override bool CanChangeToState(EActorState eState, object param)
    {
        if(eState == EActorState.Patrol)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 添加巡逻点
    /// 多个点的情况下沿着点巡逻
    /// </summary>
    public void AddPatrolPoint(Vector3 point)
    {
        m_PatrolPoints.Add(point);
    }

    public override void OnEnter(object param)
    {
        //Find a target position,move to it and stop and at the position a few second,then restart.
        //If target postion is overtime,select a new position.

        m_fRadius = (float)param;
        if (m_OwnerActor.ActorType == EActorType.Monster)
        {
            // Monsters patrol around their initial position, other actors around wherever they
            // stand on entry.
            m_Center = (m_OwnerActor as Monster).InitPosition;
        }
        else
        {
            m_Center = m_OwnerActor.Position;
        }
        m_AnimProxy.PlayAnimation(m_ActorCfg.MoveAnim, false, 0.3f);
        m_bMoveToTarget = false;
        m_fElapsed = 0.0F;
        if(m_PatrolPoints.Count > 0)
        {
            // Once raised to 30 here, the timeout is not lowered again in this class.
            m_fOverTime = 30.0f;
        }
        _SelectTargetAndMove();
    }

    public override void Update()
    {
        m_fElapsed += Time.deltaTime;

        // A leg ends on reaching the target or when elapsed time reaches the timeout. Either way
        // the actor idles and draws a new pause.
        if ((m_bMoveToTarget && m_Locomotion.IsAchieveTarget()) ||
            (m_bMoveToTarget && m_fElapsed >= m_fOverTime))
        {
            m_bMoveToTarget = false;
            m_AnimProxy.PlayAnimation(m_OwnerActor.ActorCfg.IdleAnims[0], false, 0.3f);
            m_fRandBoring = UnityEngine.Random.value * m_fBoringThreshold;
            m_fElapsed = 0;

            m_iTargetIndex ++;

            // With three points the index runs 1, 2, 0 and so on. With none it stays 0, and the
            // index is not read in that case.
            if(m_iTargetIndex >= m_PatrolPoints.Count)
            {
                m_iTargetIndex = 0;
            }
        }

        // When the pause is over the next leg begins. Elapsed time is reset so the timeout counts
        // from the start of the leg.
        if (!m_bMoveToTarget && (m_fElapsed >= m_fRandBoring))
        {
            _SelectTargetAndMove();
            m_fElapsed = 0;
        }
    }

    protected void _SelectTargetAndMove()
    {
        if(m_PatrolPoints.Count == 0)
        {
            m_Target = _SelectTargetInRadius(m_fRadius);
        }
        else
        {
            // The index is not reset in OnEnter, so patrolling again resumes from the last point
            // reached.
            m_Target = m_PatrolPoints[m_iTargetIndex];
        }
         
        m_Locomotion.NavigationTargetMove(m_Target, m_OwnerActor.ActorData.Speed);
        m_AnimProxy.PlayAnimation(m_OwnerActor.ActorCfg.MoveAnim, false, 0.3f);

        m_bMoveToTarget = true;
        m_OwnerActor.RotateToTarget = false;
    }

    /// <summary>
    /// 以_Center为中心，fRadius为半径选择一个可到达的点。
    /// </summary>
    /// <returns></returns>
    protected Vector3 _SelectTargetInRadius(float fRadius)
    {
        // The distance is uniform between zero and the radius. For a radius of 8 and a random
        // value of 0.5, the point lies 4 units from the center in a random horizontal direction.
        float fDistance = UnityEngine.Random.value * fRadius; ;
        Vector3 point = UnityEngine.Random.insideUnitSphere;
        point.y = 0.0F;
        point.Normalize();
        point = point * fDistance + m_Center;
        

        NavMeshHit hit;
        // Snaps the point to the NavMesh, searching up to fRadius away, with area mask 1.
        NavMesh.SamplePosition(point, out hit, fRadius, 1);
        return hit.position;
    }

    public override void OnExit()
    {
        // Stops any navigation still in progress so it does not carry into the next state.
        m_Locomotion.ClearNavTarget();
    }
}
