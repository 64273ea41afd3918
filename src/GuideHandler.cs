/// <summary>
/// The newbie guide: the last guide the player finished (saved in the client space), and whether the
/// next one is due at the player's level. A guide in progress keeps other prompts and the quest
/// guide away. While one is due, each town frame points the newbie overlay at its current step's
/// target once that step's screen shows; the player's action on the target moves on to the next
/// step, and the last one finishes the guide.
/// </summary>
public class GuideHandler : TSingleton<GuideHandler>
{
    private int m_iGuideAchievedID;

    private int m_iStep;

    private bool m_bStepShown;

    public int GuideAchievedID
    {
        get { return m_iGuideAchievedID; }
    }

    public bool InGuide
    {
        get;
        private set;
    }

    public void HandleOnLoadGuideAchieved(short sAchievedID)
    {
        m_iGuideAchievedID = sAchievedID;
        m_iStep = 0;
        JudgeUIButtonOpenClose();
    }

    public void Updata()
    {
        JudgeUIButtonOpenClose();
        // A step whose overlay went away with its screen shows again when the screen is back.
        if (!InGuide || (m_bStepShown && ComponentSingleton<NewbieUI>.Ins.IsShowAndActive()))
        {
            return;
        }
        m_bStepShown = false;
        GuideConfig.GuideStep step = TSingleton<GuideConfigManager>.Instance().GetGuideConfig(m_iGuideAchievedID + 1).Steps[m_iStep];
        IMenu menu = MenuPlatform.Ins.GetMenuLogic(step.Menu);
        if (menu == null || !menu.IsShowAndActive())
        {
            return;
        }
        if (m_iStep == 0)
        {
            m_bStepShown = true;
            ComponentSingleton<NewbieUI>.Ins.PlayOpenFunctionAnim(ShowStep);
            return;
        }
        ShowStep();
    }

    void ShowStep()
    {
        GuideConfig.GuideStep step = TSingleton<GuideConfigManager>.Instance().GetGuideConfig(m_iGuideAchievedID + 1).Steps[m_iStep];
        NewbieParms parms = new NewbieParms();
        parms.curMenuType = step.Menu;
        parms.targetName = step.Target;
        parms.equipRegion = step.Region;
        parms.clickType = step.Click;
        parms.operaionMode = step.Mode;
        parms.dir = step.Dir;
        parms.msg = step.Hint;
        parms.callback = NextStep;
        // Not found yet: the next frame tries again.
        m_bStepShown = ComponentSingleton<NewbieUI>.Ins.CreateArrowBox(parms);
    }

    void NextStep()
    {
        ComponentSingleton<NewbieUI>.Ins.Hide(true);
        m_bStepShown = false;
        if (++m_iStep == TSingleton<GuideConfigManager>.Instance().GetGuideConfig(m_iGuideAchievedID + 1).Steps.Count)
        {
            FinishGuide();
        }
    }

    void FinishGuide()
    {
        m_iStep = 0;
        m_iGuideAchievedID++;
        NetworkProxy.SendGuideFinish((uint)m_iGuideAchievedID);
        TSingleton<ClientSpaceInfo>.Instance().Set((short)m_iGuideAchievedID, EClientSpacePos.GuideAchieved);
        TSingleton<ClientSpaceInfo>.Instance().Save();
        JudgeUIButtonOpenClose();
    }

    /// <summary>
    /// The next guide is due once the player's level reaches its first step.
    /// </summary>
    public void JudgeUIButtonOpenClose()
    {
        GuideConfig next = TSingleton<GuideConfigManager>.Instance().GetGuideConfig(m_iGuideAchievedID + 1);
        InGuide = next != null && next.Steps.Count > 0 && next.GetFirstStep().Level <= MyPlayerInfo.Instance().Level;
    }

    /// <summary>
    /// A skill upgraded (result 0) during a guide finishes it; the progress is saved.
    /// </summary>
    public void GuideHandler_OnSkillUpgrade(uint uiResult)
    {
        if (!InGuide || uiResult != 0)
        {
            return;
        }
        ComponentSingleton<NewbieUI>.Ins.Hide(true);
        m_bStepShown = false;
        FinishGuide();
    }
}
