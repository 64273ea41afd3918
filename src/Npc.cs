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

    /// <summary>
    /// Ground distance within which the hero may talk to an NPC (the main screen's NPC button).
    /// </summary>
    private const float DIALOG_DISTANCE = 3f;

    private static Npc ms_Near;

    /// <summary>
    /// The NPC the hero stands by, whose talk the main screen's NPC button opens; null when none.
    /// </summary>
    public static Npc Near
    {
        get { return ms_Near; }
    }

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

    /// <summary>
    /// The hero coming within talking distance shows the NPC button (for the first NPC he reaches),
    /// going away hides it.
    /// </summary>
    private void Update()
    {
        _Update();
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        bool bNear = ShowDialogButton && player != null && ActorHelper.SimpleDistance(this, player) <= DIALOG_DISTANCE;
        if (bNear ? ms_Near == null : ms_Near == this)
        {
            _SetNear(bNear);
        }
    }

    private void OnDestroy()
    {
        if (ms_Near == this)
        {
            _SetNear(false);
        }
    }

    private void _SetNear(bool bNear)
    {
        ms_Near = bNear ? this : null;
        GUIGlobalEvent.Instance().ShowNPCButtonBtn(bNear);
    }
}
