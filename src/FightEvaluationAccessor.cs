using UnityEngine;

/// <summary>
/// The fight evaluation's view: the list of system rows, the total-power bar, the rank band and the
/// defeat-rate number, the pop animation and the collider that blocks input while it plays.
/// </summary>
public class FightEvaluationAccessor : UIAccessorBase
{
    public UITableEX m_systemEx;
    public UIScrollView m_systemScrollView;
    public UIProgressBar m_fightProgress;
    public Transform m_TransFightProgress;
    public Transform m_TransTopInfo;
    public Transform m_TransLblTopTitle;
    public UILabel m_lblFightCurMax;
    public UILabel m_lblRankInfoBegin;
    public UILabel m_lblRankdInfoEnd;
    public UIPictureNumber m_picNum;
    public PopupUIAnim m_popupUIAnim;
    public Collider m_BigCollider;
}
