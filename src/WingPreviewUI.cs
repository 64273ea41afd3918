using System;
using UnityEngine;

/// <summary>
/// The preview of the wing the player will earn: its stats line by line ("name +value") and the
/// time left until wings open, counting down each frame; its close button closes the preview.
/// </summary>
public class WingPreviewUI : UILogicBase<WingPreviewUI>
{
    private WingPreviewAccessor m_accessor;
    private double m_dCoolDown;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuWingPreview; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<WingPreviewAccessor>();
        GUIGlobalEvent.Instance().OnSetWingPreviewCoolDown += SetCoolDown;
        GUIGlobalEvent.Instance().OnSetWingPreviewPropertyDes += SetPropertyDes;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetWingPreviewCoolDown -= SetCoolDown;
        GUIGlobalEvent.Instance().OnSetWingPreviewPropertyDes -= SetPropertyDes;
        base.DestroyMenuProc();
    }

    private void SetPropertyDes(string title, string[] des, float[] val)
    {
        m_accessor.m_TitleLabel.text = title;
        for (int i = 0; i < m_accessor.m_PropertyLabels.Length; ++i)
        {
            bool bShow = i < des.Length;
            m_accessor.m_PropertyLabels[i].gameObject.SetActive(bShow);
            if (bShow)
            {
                m_accessor.m_PropertyLabels[i].text = des[i] + " +" + val[i];
            }
        }
    }

    /// <summary>
    /// Seconds until wings open (0 or less: open now).
    /// </summary>
    private void SetCoolDown(double dCoolDown)
    {
        m_dCoolDown = dCoolDown;
        _ShowCoolDown();
    }

    private void _ShowCoolDown()
    {
        TimeSpan ts = TimeSpan.FromSeconds(Math.Max(0, m_dCoolDown));
        m_accessor.m_CoolDownLabel.text = string.Format("{0}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
    }

    private void Update()
    {
        if (m_accessor == null || !IsShowAndActive() || m_dCoolDown <= 0)
        {
            return;
        }
        m_dCoolDown -= Time.unscaledDeltaTime;
        _ShowCoolDown();
    }

    private void CloseBtnOnClick(GameObject go)
    {
        GUIGlobalEventHandler.Instance().WingPreviewClose();
    }
}
