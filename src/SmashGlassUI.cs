/*
 * Shows a non-modal overlay and parents a loaded glass effect under the accessor. One frame later
 * it turns on the blood warning, and it hides the menu after the given time.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SmashGlassUI : UILogicBase<SmashGlassUI>
{
    #region property
    /// <summary>
    /// UI对象，打开对话框的时候赋值
    /// </summary>
    public SmashGlassAccessor m_accessor;
    #endregion

    #region override method
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuSmashGlass;
        }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if(uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<SmashGlassAccessor>();
        }
    }
    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();
    }
    #endregion

    #region function


    public void SmashGlass(float destroyTime)
    {
        Show();
        GameObject glassGo = GUIHelper.LoadGUIVFX("ui_glass_01");
        if (glassGo != null)
        {
            glassGo.transform.parent = m_accessor.transform;
            glassGo.transform.localPosition = Vector3.zero;
            glassGo.transform.localRotation = Quaternion.identity;
            // Position, rotation and scale are set in the accessor's local space. When the time
            // runs out, only the menu is hidden here.
            glassGo.transform.localScale = new Vector3(350, 350, 350);
            StartCoroutine(StartFlicker(destroyTime,glassGo));
        }
    }
    private IEnumerator StartFlicker(float waitTime,GameObject fx)
    {
        // Waits until the end of the frame before enabling the warning, then waits destroyTime
        // seconds and hides the menu.
        yield return new WaitForEndOfFrame();
        ActiveHPWarnning(true);
        yield return new WaitForSeconds(waitTime);
        Hide(true);
    }
    void ActiveHPWarnning(bool _active)
    {
        GUIHelper.ShowActive(m_accessor.m_bloodVFX, _active);
        // Only the enabling path sets a 1.5 s animation duration and a 0.7 relative stretch.
        // Passing false just hides the blood effect.
        if(_active)
        {
            m_accessor.m_NCA.m_fDurationTime = 1.5f;
            m_accessor.m_NcStretch.relativeSize = new Vector2(0.7f, 0.7f);
            m_accessor.m_NcStretch.enabled = true;

        }
    }
    #endregion
}
