/// <summary>
/// The skill menu of the common menus, and the skill points the player has left to spend, as the
/// server's skill list and point resets tell them.
/// </summary>
public class SkillManager : ICommonManager
{
    static SkillManager ms_instance;

    int m_remainPoint;

    SkillManager()
    {
        GlobalEvent.Instance().OnGetPlayerAllSkillInfo += HandleOnGetPlayerAllSkillInfo;
        GlobalEvent.Instance().OnClearSkillPoint += HandleOnClearSkillPoint;
    }

    public static SkillManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new SkillManager();
        }
        return ms_instance;
    }

    public int RemainPoint
    {
        get { return m_remainPoint; }
    }

    public void OnEnter()
    {
        ComponentSingleton<SkillUI>.Ins.Show();
    }

    public void OnExit()
    {
        ComponentSingleton<SkillUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        m_remainPoint = 0;
    }

    void HandleOnGetPlayerAllSkillInfo(uint skillPage, uint[] curEquipSkills, SkillForMobile[] initiativeSkills, SkillForMobile[] passiveSkills, uint remainPoint, uint result)
    {
        m_remainPoint = (int)remainPoint;
    }

    void HandleOnClearSkillPoint(uint result, uint remainPoint, uint skillPage)
    {
        m_remainPoint = (int)remainPoint;
    }
}
