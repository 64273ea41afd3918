using UnityEngine;

/// <summary>
/// The "?" button of a screen (GUIHelper.RegisterHelpButton): a click opens the help of its type.
/// </summary>
public class HelpButton : MonoBehaviour
{
    public HelpUI.HelpMenuType m_helpMenuType;

    void OnClick()
    {
        ComponentSingleton<HelpUI>.Ins.ShowHelp(m_helpMenuType);
    }
}
