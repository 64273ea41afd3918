using UnityEngine;

/// <summary>
/// The screen of the boss QTE finisher: the icon of the gesture asked for (a tap on a bone, a cut,
/// the left or right button), the time left, the score bar, the finger's trail and the marks of
/// each cut, and whether each step was made.
/// </summary>
public class QTEUI : UILogicBase<QTEUI>
{
    public enum EQTEIcon
    {
        Tap,
        Cut,
        Left,
        Right,
    }

    private QTEAccessor m_accessor;
    private GameObject m_CurrIcon;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuQTE; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<QTEAccessor>();
        GUIGlobalEvent.Instance().OnSetQTELeftTime += SetQTELeftTime;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetQTELeftTime -= SetQTELeftTime;
        base.DestroyMenuProc();
    }

    public void RegisterLeftRightCallback(UIEventListener.VoidDelegate onLeft, UIEventListener.VoidDelegate onRight)
    {
        if (m_accessor == null)
        {
            return;
        }
        UIEventListener.Get(m_accessor.m_LeftBtn).onClick = onLeft;
        UIEventListener.Get(m_accessor.m_RightBtn).onClick = onRight;
    }

    /// <summary>
    /// Shows the icon of the gesture; with a bone it stays over the bone, with onTap a tap on it
    /// answers the step; fTime (0 or less: none) is shown as the time left.
    /// </summary>
    public void ShowQTEIcon(EQTEIcon eIcon, Transform bone, Camera gameCamera, UIEventListener.VoidDelegate onTap, float fTime)
    {
        if (m_accessor == null)
        {
            return;
        }
        m_CurrIcon = m_accessor.m_Icons[(int)eIcon];
        m_CurrIcon.SetActive(true);
        UIFollowTarget follow = m_CurrIcon.GetComponent<UIFollowTarget>();
        if (follow != null)
        {
            follow.gameCamera = gameCamera;
            follow.uiCamera = MenuPlatform.Ins.m_MenuCamera;
            follow.target = bone;
        }
        UIEventListener.Get(m_CurrIcon).onClick = onTap;
        SetQTELeftTime(fTime);
    }

    /// <summary>
    /// The step is over: its icon goes and the right or wrong mark shows.
    /// </summary>
    public void RemoveQTEIcon(bool bRight)
    {
        if (m_accessor == null)
        {
            return;
        }
        if (m_CurrIcon != null)
        {
            m_CurrIcon.SetActive(false);
            m_CurrIcon = null;
        }
        m_accessor.m_RightMark.SetActive(bRight);
        m_accessor.m_WrongMark.SetActive(!bRight);
    }

    /// <summary>
    /// The step's gesture was made (or missed) before its time ran out.
    /// </summary>
    public void QTEResult(EQTEIcon eIcon, bool bRight)
    {
        if (m_accessor == null)
        {
            return;
        }
        m_accessor.m_Icons[(int)eIcon].SetActive(false);
        m_accessor.m_RightMark.SetActive(bRight);
        m_accessor.m_WrongMark.SetActive(!bRight);
    }

    /// <summary>
    /// The score as a share of the full score.
    /// </summary>
    public void SetScore(float fRate)
    {
        if (m_accessor != null)
        {
            m_accessor.m_ScoreSlider.value = Mathf.Clamp01(fRate);
        }
    }

    /// <summary>
    /// A cut mark where the finger crossed (screen position).
    /// </summary>
    public void PlayCutAnimation(Vector3 pos)
    {
        if (m_accessor != null)
        {
            m_accessor.m_CutMark.gameObject.SetActive(true);
            m_accessor.m_CutMark.localPosition = _ScreenToView(pos);
        }
    }

    /// <summary>
    /// The finger's trail follows the finger (screen position).
    /// </summary>
    public void SetTrialPos(Vector2 pos)
    {
        if (m_accessor != null)
        {
            m_accessor.m_Trail.localPosition = _ScreenToView(pos);
        }
    }

    private void SetQTELeftTime(float qteTime)
    {
        if (m_accessor == null)
        {
            return;
        }
        float fTime = (float)qteTime;
        m_accessor.m_LeftTimeLabel.gameObject.SetActive(fTime > 0);
        m_accessor.m_LeftTimeLabel.text = fTime.ToString("0.0");
    }

    private static Vector3 _ScreenToView(Vector3 pos)
    {
        return new Vector3(pos.x - Screen.width * 0.5f, pos.y - Screen.height * 0.5f, 0);
    }
}
