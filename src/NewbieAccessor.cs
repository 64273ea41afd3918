using UnityEngine;

/// <summary>
/// The guide overlay's view: the modal that catches taps, the arrow box (frame, arrow, hint text,
/// finger), the flying-icon root and example, and the "new function" panel.
/// </summary>
public class NewbieAccessor : UIAccessorBase
{
    public UIPanel m_UIPanel;
    public GameObject m_modal;
    public Transform m_hitHint;
    public Transform m_ArrowBox;
    public Transform m_arrowRoot;
    public UISprite m_arrowSprite;
    public UISprite m_arrowBG;
    public UILabel m_arrowlabel;
    public UISprite m_ButtonFrame;
    public UISprite m_FingerSprite;
    public UISprite m_line;
    public Transform m_moveRoot;
    public Transform m_Example;
    public Transform m_ActiveGN;
    public UILabel m_activeGNLabel;
    public UIPanel m_openNewFuctionPanel;
    public Transform m_openVFX;
    public AnimationCurve m_newFunctionBtnCure;
}
