/*
 * Holds the labels and the multi-sweep button that the quick-sweep dialog fills in.
 */
using UnityEngine;

public class SpeedySweepAccessor : UIAccessorBase
{
    public UILabel m_levelName;
    public UILabel m_apoint;
    public UILabel m_costAp;
    public UILabel m_coin;
    public UILabel m_exp;
    public UIButton m_multiSweepBtn;
    public UILabel m_countLabel;
}
