/*
 * Holds the scene references MSGBoxUI reads and writes: panel, labels, the buttons it moves, the
 * ignore toggle and popup animation.
 */
using UnityEngine;

public class MSGBoxUIAccessor : UIAccessorBase {
    public UIPanel m_Panel;
    public UILabel m_MSGLabel;
    public Transform m_MessageCancelBtn;
    public Transform m_MessageConfirmBtn;
    public UIToggle m_toggle;
    public GameObject[] m_FadeGO;
    public UILabel m_lblTopTitle;
    public UILabel m_lblOk;
    public UILabel m_lblCancel;
    public UISprite m_spCancel;
    public UILabel m_lblChargeTip;
    public PopupUIAnim m_popupUIAnim;
}
