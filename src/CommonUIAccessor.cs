using UnityEngine;

/// <summary>
/// The common menu's view: where its help button goes and its settings list.
/// </summary>
public class CommonUIAccessor : UIAccessorBase
{
    public Transform m_helpButtonRoot;
    public UIScrollView m_settingScrollView;
}
