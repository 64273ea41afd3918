/// <summary>
/// One daily task (DailyTasksConfigManager): its kind (TaskTypeForDailyTask), how often it must be
/// done, the level it is fought in and its awards. Experience and coin grow with the player's level
/// above level_min by levelExpPar and levelCoinPar.
/// </summary>
public class TaskConfigForDailyTaskConfig
{
    public int ID;
    public int taskType;
    public int challengeNum;
    public int levelID;
    public int LevelChapter;
    public int level_min;
    public int levelExpPar;
    public int levelCoinPar;
    public int getExp;
    public int getCoin;
    public int getRedCrystal;
    public int getSeeing;
    public int getHonor;
    public int getItemID;
    public int rewardItemNum;
}
