/// <summary>
/// Plain field holder for one routine task row: type, name, level range, open level, challenge
/// count, introduction, exp and coin rewards with m_levelExpPar and m_levelCoinPar, and two item
/// rewards.
/// </summary>
public class RoutineTasksConfig
{
    public uint m_ID;
    public int m_TaskType;
    public string m_TaskName;
    public int m_MinLevel;
    public int m_MaxLevel;
    public int m_OpenLevel;
    public int m_ChallengeNum;
    public string m_TaskIntroduction;
    public int m_RewardExp;
    public int m_RewardCoin;
    public int m_levelExpPar;
    public int m_levelCoinPar;
    public uint m_RewardItem1ID;
    public int m_RewardItem1Num;
    public uint m_RewardItem2ID;
    public int m_RewardItem2Num;
}
