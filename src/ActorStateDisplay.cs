/*
 * Plays a display animation on the actor. Entry plays the show clip named in a DisplayParam, and
 * Update waits out the clip's length. After that it either loops the idle clip or returns to Move
 * when no idle clip is given. While the show clip plays, only a forced DisplayParam can interrupt.
 */
using UnityEngine;

/// <summary>
/// 角色展示状态 播放需要播放的动作和播放idle动作等
/// </summary>
public class ActorStateDisplay : ActorStateBase
{
    private const float IDLEDUR = 7f;

    private float m_fStateElapsed;
    private float m_fidleElapsed;


    private DisplayParam m_param;

    private EState m_state;

    public bool IsShowing { get { return m_state == EState.Show; } }

    public ActorStateDisplay(Actor owner) : base(owner)
    {

    }

    public override EActorState GetActorState()
    {
        return EActorState.Display;
    }

    //可能会被玩家点击捕获   需要强制切换状态。在外层进行是否强制的检测
    public override bool CanChangeToState(EActorState eState, object param)
    {
        if (!base.CanChangeToState(eState, param))
            return false;

        // A DisplayParam may force the change; the state's own return to Move passes none.
        DisplayParam pm = param as DisplayParam;
        if (pm != null && pm.force) return true;



        if (m_state == EState.Show)
            return false;

        // Stores the target of an accepted change. OnEnter later reads it to choose a hard cut
        // with no fade, on a first entry or after Display itself, or a 0.3 second blend otherwise.
        m_eFromState = eState;
        return true;
    }
    public override void OnEnter(object param)
    {
        // A direct cast, so the param must be a DisplayParam.
        DisplayParam pm = (DisplayParam)param;
        m_param = pm;
        //从行走等状态直接播放 
        if (m_eFromState == EActorState.Unknow || m_eFromState == EActorState.Display)
        { 
            PlayAnim(true, 0);
        }
        else
        {
            PlayAnim(); 
        }
    }

    public override void Update()
    {
        if (m_state == EState.Show)
        {
            m_fStateElapsed += Time.deltaTime;
            // Uses Time.deltaTime, not the actor's DeltaTime that Born and Die use.
            if (m_fStateElapsed >= m_AnimProxy.GetAnimLength())
            {
                // With no idle animation, the state returns to Move after the show finishes. It
                // leaves Show first, since Show refuses a change that is not forced.
                if (string.IsNullOrEmpty(m_param.idleanim))
                {
                    m_state = EState.Idle;
                    ChangeState(EActorState.Move);
                }
                else
                {
                    m_state = EState.Idle;
                    m_fidleElapsed = 0;
                    m_AnimProxy.SetAnimMode(m_param.idleanim, WrapMode.Loop);
                    m_AnimProxy.PlayAnimation(m_param.idleanim, true, 0.3f);
                }
            }
        }
        if (m_state == EState.Idle)
        {
            m_fidleElapsed += Time.deltaTime;
        }
    }

    private void PlayAnim(bool bBreak = false, float fFade = 0.3f)
    {
        // Entering Show is what makes CanChangeToState refuse non-forced changes until the clip
        // ends.
        m_state = EState.Show;
        m_AnimProxy.PlayAnimation(m_param.anim, bBreak, fFade);
        m_fStateElapsed = 0;
    }

    public override void OnExit()
    {
        m_param = null;
    }

    public class DisplayParam
    {
        public string anim;
        public string idleanim;
        /// <summary>
        /// When true, CanChangeToState accepts the change even during Show.
        /// </summary>
        public bool force;
    }


    private enum EState
    {
        Show,
        Idle,
    }
}
