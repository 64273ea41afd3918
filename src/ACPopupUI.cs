/*
 * Shows achievement popups one at a time. NoticeACPopup queues each AchievementConfig, and
 * CheckQueue takes the next entry only while no animation is running, fills in the icon and name,
 * and starts ShowAnim. The coroutine holds the watiting flag for its whole run and then calls
 * CheckQueue again, so queued entries play back in order and the window hides once the queue is
 * empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ACPopupAccessor:UIAccessorBase
{
	public Transform m_transMain;
	public GameObject m_panelGo;
	public UIPanel m_panel;
    public UILabel m_lblName;
    public UISprite m_icon;
}

public class ACPopupUI : UILogicBase<ACPopupUI> {

    public ACPopupAccessor m_accessor;
    /// <summary>
    /// True from the first step of ShowAnim until its end; while it is set, new notices are only
    /// queued.
    /// </summary>
    bool watiting = false;
    Queue<AchievementConfig> m_queue = new Queue<AchievementConfig>();

    protected override GUIMenuConfig.E_UINameType MyMenuType {
        get { return GUIMenuConfig.E_UINameType.MenuACPopup; }
    }
    protected override bool NeedInUIList
    {
        get { return false; }
    }
    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (m_accessor == null)
        {
            // Falls back to the accessor on uiCtrlObj when none was assigned; the next two lines
            // need it to be non-null.
            m_accessor = uiCtrlObj.GetComponent<ACPopupAccessor>();
        }
        GUIHelper.SetSepicelDepth(GetWinObj().transform, m_accessor.m_panel, 18);
        GUIHelper.SetRenderQueue(m_accessor.m_panel, GUIMenuConfig.E_RenderQueueStartAt.ACPopup);
    }

    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();
    }

    public void NoticeACPopup(AchievementConfig item)
    {
        Logger.Log(" ================= NoticeACPopup ========================");
        m_queue.Enqueue(item);

        // When an animation is running, its closing CheckQueue call will pick this entry up.
        if (!watiting)
        {
            CheckQueue();
        }
    }

    void CheckQueue()
    {
        if (m_queue.Count == 0)
        {
            Hide(true);
            return;
        }
        if (watiting)
        {
            return;
        }

        AchievementConfig item = m_queue.Dequeue();
        Show();
        m_accessor.m_icon.spriteName = item.icon;
        m_accessor.m_icon.MakePixelPerfect();
        m_accessor.m_lblName.text = AChievementUI.FormatName(item.name);
        StartCoroutine(ShowAnim());
    }

    IEnumerator ShowAnim()
    {
        GUISFXHelper.PlaySFX(E_SfxType.chengjiu);
        // StartCoroutine runs this body up to the first yield before it returns, so the flag is
        // already set by the time CheckQueue returns.
        watiting = true;

        GameObject vfxGo = GUIHelper.PlayVFXByName("ui_cj_flash", m_accessor.m_transMain, new Vector3(352.2308f, 309.9273f, 352.2308f), new Vector3(8.4f, 6.4f, 0), 2);
        NcParticleSystem ncPS = vfxGo.GetComponentInChildren<NcParticleSystem>();
        if (ncPS != null)
        {
            ncPS.renderer.material.shader = Shader.Find("Particles/AdditiveNGUI_Top");
        }
        ParticleSystem ps = vfxGo.GetComponentInChildren<ParticleSystem>();
        if (ps != null)
        {
            ps.renderer.material.shader = Shader.Find("Particles/AdditiveNGUI_Top");
        }

        // Timeline for each entry: fade in at 0.4 s over 0.2 s, hold until 1.9 s, fade out over
        // 0.3 s, and free the slot after 2.4 s in total.
        yield return new WaitForSeconds(0.4f);
        TweenAlpha.Begin(m_accessor.m_panelGo, 0.2f, 1);


        yield return new WaitForSeconds(1.5f);
        TweenAlpha.Begin(m_accessor.m_panelGo, 0.3f, 0);
        yield return new WaitForSeconds(0.5f);

        watiting = false;

        CheckQueue();
    }
}
