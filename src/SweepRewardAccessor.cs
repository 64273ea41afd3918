/*
 * Holds the sweep reward view, its item tip root and its info label.
 */
using UnityEngine;

public class SweepRewardAccessor : UIAccessorBase
{
	public LevelRewardUI raidReward;
	public Transform raidItemTipRoot;	
	public UILabel raidInfoLabel;
}
