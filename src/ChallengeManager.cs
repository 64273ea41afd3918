/// <summary>
/// The ranked challenge (qualifying), opened from the main screen; its close request closes it.
/// </summary>
public class ChallengeManager
{
    static ChallengeManager ms_instance;

    public static ChallengeManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new ChallengeManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnCloseQualifyMenu += OnExit;
        ComponentSingleton<QualifyingUI>.Ins.Show();
    }

    void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnCloseQualifyMenu -= OnExit;
        ComponentSingleton<QualifyingUI>.Ins.Hide(true);
        GUIHelper.OpenAndRefreshMainUI(false);
    }
}
