using System;
using UnityEngine;

/// <summary>
/// The blood castle's end screen: the goals reached, the exp and credits, the grade, and the
/// rewards of the flipped cards. Its button leaves the level through delegateQuitLevel.
/// </summary>
public class BloodCastleRewardUI : UILogicBase<BloodCastleRewardUI>
{
    private BloodCastleRewardAccessor m_accessor;

    public Action delegateQuitLevel;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuBloodCastleReward; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<BloodCastleRewardAccessor>();
        GUIGlobalEvent.Instance().OnBloodyCastleRewardD += ShowReward;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnBloodyCastleRewardD -= ShowReward;
        delegateQuitLevel = null;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// The j-th flip reward (exps[j], golds[j], items[j] x itemNums[j]) lies on card
    /// flipCardIndices[j]; only flipNum cards were flipped.
    /// </summary>
    private void ShowReward(int[] monstescount, int currExp, int creditsExp, int credits, int flipNum, int grade,
        uint[] exps, uint[] golds, uint[] items, uint[] itemNums, byte[] flipCardIndices)
    {
        for (int i = 0; i < monstescount.Length && i < m_accessor.m_GoalCountLabels.Length; i++)
        {
            m_accessor.m_GoalCountLabels[i].text = monstescount[i].ToString();
        }
        m_accessor.m_ExpLabel.text = (currExp + creditsExp).ToString();
        m_accessor.m_CreditsLabel.text = credits.ToString();
        m_accessor.m_GradeLabel.text = grade.ToString();
        for (int j = 0; j < flipNum && j < flipCardIndices.Length; j++)
        {
            m_accessor.m_CardLabels[flipCardIndices[j]].text = CardRewardText(exps[j], golds[j], items[j], itemNums[j]);
        }
    }

    /// <summary>
    /// A card holds an item, else gold, else exp.
    /// </summary>
    private static string CardRewardText(uint exp, uint gold, uint itemID, uint itemNum)
    {
        if (itemID != 0)
        {
            return GUIHelper.ItemCountText(itemID, itemNum);
        }
        return gold != 0 ? gold.ToString() : exp.ToString();
    }

    private void QuitBtnOnClick()
    {
        Hide(true);
        if (delegateQuitLevel != null)
        {
            delegateQuitLevel();
        }
    }
}
