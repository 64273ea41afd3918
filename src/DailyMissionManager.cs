/// <summary>
/// The daily mission (welfare) screen, opened from the popups; its close button closes it.
/// </summary>
public class DailyMissionManager
{
    static DailyMissionManager ms_instance;

    public static DailyMissionManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new DailyMissionManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI += OnExit;
        ComponentSingleton<DailyMissionUI>.Ins.Show();
    }

    void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI -= OnExit;
        ComponentSingleton<DailyMissionUI>.Ins.Hide(true);
    }
}
