/// <summary>
/// The newbie guide: the last guide the player finished (saved in the client space), and whether the
/// next one is due at the player's level. A guide in progress keeps other prompts and the quest
/// guide away.
/// </summary>
public class GuideHandler : TSingleton<GuideHandler>
{
    private int m_iGuideAchievedID;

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
        JudgeUIButtonOpenClose();
    }

    public void Updata()
    {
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
        m_iGuideAchievedID++;
        TSingleton<ClientSpaceInfo>.Instance().Set((short)m_iGuideAchievedID, EClientSpacePos.GuideAchieved);
        JudgeUIButtonOpenClose();
    }
}
