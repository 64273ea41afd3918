using System;
using UnityEngine;

/// <summary>
/// A hint with an OK button and, when a cancel text is given, a cancel button, each with its own
/// text and action. Either button closes the box before its action runs.
/// </summary>
public class HintBoxExUI : UILogicBase<HintBoxExUI>
{
    private HintBoxExAccessor m_accessor;
    private Action m_onOk;
    private Action m_onCancel;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuHintBoxEx; }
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
        m_accessor = uiCtrlObj.GetComponent<HintBoxExAccessor>();
        GUIHelper.SetSepicelDepth(uiCtrlObj.transform, m_accessor.m_Panel, 14);
        GUIHelper.SetRenderQueue(m_accessor.m_Panel, GUIMenuConfig.E_RenderQueueStartAt.HintAndMSGBox);
    }

    /// <summary>
    /// An empty cancelText leaves only the OK button.
    /// </summary>
    public void ShowHintBoxEx(string content, string okText, Action onOk, string cancelText, Action onCancel = null)
    {
        Show();
        if (!IsShow)
        {
            return;
        }
        m_onOk = onOk;
        m_onCancel = onCancel;
        m_accessor.m_MSGLabel.text = content;
        m_accessor.m_OkLabel.text = okText;
        m_accessor.m_CancelLabel.text = cancelText;
        GUIHelper.ShowActive(m_accessor.m_CancelBtn, !string.IsNullOrEmpty(cancelText));
    }

    private void OkBtnOnClick()
    {
        Action action = m_onOk;
        Hide(true);
        if (action != null)
        {
            action();
        }
    }

    private void CancelBtnOnClick()
    {
        Action action = m_onCancel;
        Hide(true);
        if (action != null)
        {
            action();
        }
    }
}
