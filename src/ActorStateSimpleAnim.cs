/// <summary>
/// Plays one clip and nothing else (a victory or defeat pose, a show animation): a clip played once
/// returns to Move at its end, a looping one holds until another state takes over. The parameter is
/// a SimplaAnimParam or just the clip name (played once).
/// </summary>
public class ActorStateSimpleAnim : ActorStateBase
{
    public class SimplaAnimParam
    {
        public string m_strAnim;
        public bool m_bLoop;
    }

    private SimplaAnimParam m_Param;
    private float m_fStateElapsed;

    public ActorStateSimpleAnim(Actor owner)
        : base(owner)
    {
    }

    public override EActorState GetActorState()
    {
        return EActorState.SimpleAnim;
    }

    public override void OnEnter(object param)
    {
        m_Param = param as SimplaAnimParam;
        if (m_Param == null)
        {
            m_Param = new SimplaAnimParam();
            m_Param.m_strAnim = param as string;
        }
        m_fStateElapsed = 0;
        m_Locomotion.ClearNavTarget();
        if (m_Param.m_bLoop)
        {
            m_AnimProxy.SetAnimMode(m_Param.m_strAnim, UnityEngine.WrapMode.Loop);
        }
        m_AnimProxy.PlayAnimation(m_Param.m_strAnim, true, 0.3f);
    }

    public override void Update()
    {
        if (m_Param.m_bLoop)
        {
            return;
        }
        m_fStateElapsed += m_OwnerActor.DeltaTime;
        if (m_fStateElapsed >= m_AnimProxy.GetAnimLength())
        {
            ChangeState(EActorState.Move);
        }
    }
}
