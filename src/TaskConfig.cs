/// <summary>
/// One quest of the quest table (TaskConfigManager), chained by PreTaskID and PostTaskID.
/// </summary>
public class TaskConfig
{
    public uint ID;
    public string Name;
    public string NewTaskDesc;
    public string NewTaskUnderLevelDesc;
    public string Desc;
    public string FinishTaskDesc;
    public uint PreTaskID;
    public uint PostTaskID;
    public uint NeedRoleLevel;
    public uint AcceptNpcID;
    public uint AcceptChatID;
    public uint SubmitNpcID;
    public uint SubmitChatID;
    public uint RelevaneLevelID;
    public ETaskCondType TaskType;
    public uint TaskCondID;
    public uint TaskCondValue;
    public uint PrizeExp;
    public uint PrizeGold;
    /// <summary>
    /// The item reward is set per job in four separate fields, while PrizeItemNum and
    /// PrizeItemLevel are single fields shared by all four.
    /// </summary>
    public uint PrizeItemForWarrior;
    public uint PrizeItemForArcher;
    public uint PrizeItemForMage;
    public uint PrizeItemForAssassin;
    public uint PrizeItemNum;
    public uint PrizeItemLevel;
    /// <summary>
    /// OpenBigWorldID is the only signed field; every other number here is unsigned and cannot hold
    /// a negative value.
    /// </summary>
    public int OpenBigWorldID;
}
