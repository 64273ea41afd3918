using UnityEngine;

/// <summary>
/// The widgets of the battle screen. m_ModeRoots and m_SkillBtns follow the order of
/// MainBattleUI.E_MainUIType and E_SkillSlotID; m_MinMapPointTemplates that of E_MinMapPointType.
/// </summary>
public class MainBattleAccessor : UIAccessorBase
{
    public Transform[] m_ModeRoots;
    public Transform[] m_SkillBtns;
    public Transform m_EXBtn;
    public UISprite m_EXFill;
    public Transform m_AutoBtn;
    /// <summary>
    /// One mark per E_AutoBattle_Type; the current mode's shows.
    /// </summary>
    public Transform[] m_AutoTypeMarks;
    public UILabel m_LevelTimeLabel;
    public UILabel m_BattleHitLabel;
    public UILabel m_BloodTimeLabel;
    public UILabel m_ScoreLabel;
    public UILabel m_SacredRuinsTimeLabel;
    /// <summary>
    /// The map under the points, and how many map units a world unit is.
    /// </summary>
    public Transform m_MinMap;
    public float m_MinMapScale = 1f;
    public GameObject[] m_MinMapPointTemplates;
}
