using UnityEngine;

/// <summary>
/// The territory war page of the union screen: the map of manors and the timeline of the war's
/// stages; a manor's details (its owner, schedule, awards and state button); the bid ranking and the
/// bid box; the scores of the fight going on; and the golden castle's button.
/// </summary>
public class UnionManorCom : MonoBehaviour
{
    [Header("Map")]
    public UIVisitor[] MapLevelVisitors;
    public Transform m_GoldenCastleBtnTF;
    public Transform m_manorTimeScaleTrans;
    public UISlider m_manorTSSlider;
    public ManorTimeScaleElement[] m_manorTimeScales;
    public Transform m_transCurrentFighingInfo;
    public UILabel m_lblMyName;
    public UILabel m_lblMyScore;
    public UILabel m_lblEnemyName;
    public UILabel m_lblEnemyScore;

    [Header("Manor details")]
    public Transform m_secondRoot;
    public UILabel m_unionName;
    public UILabel m_manorName;
    public UILabel m_leftTimeExplain;
    public UILabel m_rightTimeExplain;
    public UITableEX m_awardsEx;
    public Transform m_showRoot;
    public UILabel m_stateExplainLabel;
    public Transform m_btn;
    public UILabel m_btnName;

    [Header("Bids")]
    public Transform m_thirdRoot;
    public Transform m_bidRankRoot;
    public UITableEX m_bidRankEX;
    public Transform m_bidBoxRoot;
    public UISlider m_bidBox_Slider;
    public UILabel m_bidBox_Count;
    public UILabel m_bidBox_UnionMoney;
    public UIButton m_bidBoxAddBtn;
    public UIButton m_bidBoxMinusBtn;
    public UIButton m_bidBoxBidBtn;

    private UIEventListener.VoidDelegate m_onLevelClick;

    /// <summary>
    /// What a click on a manor of the map does (the manor's visitor is the clicked object).
    /// </summary>
    public UIEventListener.VoidDelegate OnLevelClickEvent
    {
        get { return m_onLevelClick; }
        set
        {
            m_onLevelClick = value;
            foreach (UIVisitor visitor in MapLevelVisitors)
            {
                UIEventListener.Get(visitor.gameObject).onClick = value;
            }
        }
    }
}
