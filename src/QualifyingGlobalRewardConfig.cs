/// <summary>
/// One ranked-match reward row: the robot's name and two rewards with their counts.
/// </summary>
public class QualifyingGlobalRewardConfig
{
    public int ID;
    public string SuperRobotName;
    public int RewardType1;
    public int Reward1Num;
    public int RewardType2;
    public int Reward2Num;
}
