/*
 * Shows one line of text above other menus without joining the UI list or going modal, reusing the
 * same label for every message.
 */
using UnityEngine;

/// <summary>
/// A one-line hint over the other screens. A click closes it; a hint made to close by itself goes
/// after HINT_SHOW_TIME seconds.
/// </summary>
public class HintBoxUI : UILogicBase<HintBoxUI>
{
    private const float HINT_SHOW_TIME = 2f;

    public HintBoxAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuHintBox; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<HintBoxAccessor>();
        GUIHelper.SetSepicelDepth(uiCtrlObj.transform, m_accessor.m_Panel, 14);
        GUIHelper.SetRenderQueue(m_accessor.m_Panel, GUIMenuConfig.E_RenderQueueStartAt.HintAndMSGBox);
    }

    public void CreateHintBox(string content, bool autoClose = false)
    {
        // Stops any pending auto-close first. If hint A was shown with autoClose and hint B
        // without it 1.5 seconds later, A's timer would otherwise close B at the 2-second mark.
        CancelInvoke("CloseHint");
        Show();
        // If Show did not make the menu visible, the text is left unchanged and no timer starts.
        if (!IsShow)
        {
            return;
        }
        m_accessor.m_MSGLabel.text = content;
        if (autoClose)
        {
            // Invoke finds CloseHint by its string name, so renaming that method silently stops
            // auto-close.
            Invoke("CloseHint", HINT_SHOW_TIME);
        }
    }

    private void CloseHint()
    {
        Hide(true);
    }

    private void HintBoxOnClick()
    {
        CloseHint();
    }
}
