using UnityEngine;

/// <summary>
/// The widgets of the lottery box screen, one entry per box (its paper index): the one-draw and
/// ten-draw buttons, the currency the box takes (1 any crystal, 2 blue, 3 red) and the time left to
/// its free draw; then the last draw's rewards and the draw broadcasts.
/// </summary>
public class LotteryBoxAccessor : UIAccessorBase
{
    public GameObject[] m_OnceBtns;
    public GameObject[] m_TenBtns;
    public int[] m_NeedTypes = { 1, 1 };
    public UILabel[] m_FreeTimeLabels;
    public UILabel m_RewardLabel;
    public UILabel m_BroadcastLabel;
}
