using UnityEngine;

/// <summary>
/// The widgets of the QTE screen. m_Icons follows the order of QTEUI.EQTEIcon; an icon that marks a
/// bone follows it through its UIFollowTarget.
/// </summary>
public class QTEAccessor : UIAccessorBase
{
    public GameObject[] m_Icons;
    public GameObject m_LeftBtn;
    public GameObject m_RightBtn;
    public UISlider m_ScoreSlider;
    public UILabel m_LeftTimeLabel;
    public Transform m_Trail;
    public Transform m_CutMark;
    public GameObject m_RightMark;
    public GameObject m_WrongMark;
}
