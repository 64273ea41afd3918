using UnityEngine;

/// <summary>
/// The screen of a lost boss fight: the player's damage rank and what the damage earned (gold,
/// exp, and for the world boss the question reward). Its button leaves the level.
/// </summary>
public class LevelFailureUI : UILogicBase<LevelFailureUI>
{
    public enum EType
    {
        DUNGEON,
        BOSS,
    }

    /// <summary>
    /// The rank counts from 1. answerReward is the world boss question reward, or null.
    /// </summary>
    public class BossFailureData
    {
        public int rank;
        public int hurtReward;
        public int hurtExpReward;
        public UIItem answerReward;
    }

    private LevelFailureAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLevelFailure; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LevelFailureAccessor>();
        GUIGlobalEvent.Instance().OnSetBossFairlureInfo += SetBossFairlureInfo;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetBossFairlureInfo -= SetBossFairlureInfo;
        base.DestroyMenuProc();
    }

    private void SetBossFairlureInfo(LevelFailureUI.EType type, LevelFailureUI.BossFailureData failureData)
    {
        m_accessor.m_RankLabel.text = failureData.rank.ToString();
        m_accessor.m_HurtRewardLabel.text = failureData.hurtReward.ToString();
        m_accessor.m_HurtExpRewardLabel.text = failureData.hurtExpReward.ToString();
        bool showAnswer = type == EType.BOSS && failureData.answerReward != null;
        GUIHelper.ShowActive(m_accessor.m_AnswerRewardRoot, showAnswer);
        if (showAnswer)
        {
            GUIHelper.FormatEquipView(m_accessor.m_AnswerRewardIcon, failureData.answerReward, m_accessor.m_AnswerRewardBg);
            m_accessor.m_AnswerRewardCount.text = failureData.answerReward.Count.ToString();
        }
    }

    private void ExitBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().ExitLevel();
    }
}
