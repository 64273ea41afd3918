/// <summary>
/// A town NPC made by an NpcSpawner: it stands idle, may offer a dialog, and marks the task it gives
/// or takes back.
/// </summary>
public class Npc : Actor
{
    public Npc()
    {
        m_eActorType = EActorType.Npc;
    }

    public NpcConfig NpcCfg { get; set; }

    public NpcSpawner Spawner { get; set; }

    public bool ShowDialogButton { get; set; }

    public int Mark { get; set; }

    /// <summary>
    /// The task the NPC gives (0: none) and the one it takes back.
    /// </summary>
    public uint AcceptableTask { get; private set; }

    public uint SubmitableTask { get; private set; }

    /// <summary>
    /// The NPC's own talk when it has no task to give or take.
    /// </summary>
    public uint DialogID
    {
        get { return NpcCfg != null ? NpcCfg.DialogID : 0; }
    }

    public void SetTaskAcceptable(uint uiTaskID)
    {
        AcceptableTask = uiTaskID;
    }

    public void SetTaskSubmitable(uint uiTaskID)
    {
        SubmitableTask = uiTaskID;
    }

    public void ClearTaskMark()
    {
        AcceptableTask = 0;
        SubmitableTask = 0;
    }

    protected override void _InitProperty()
    {
        m_Property = new MonsterProperty(m_ActorConfig);
    }

    private void Start()
    {
        _Init();
        ChangeState(EActorState.Move);
        GlobalEvent.Instance().NpcInited(this);
    }

    private void Update()
    {
        _Update();
    }
}
