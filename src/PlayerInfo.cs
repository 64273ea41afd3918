/// <summary>
/// What the client knows of a player in the current level: who it is, its job and level, its gear and
/// pet, its properties, and its part in the level's rules. MyPlayerInfo is the local player's.
/// </summary>
public class PlayerInfo
{
    public uint ID;
    public ulong RoleID;
    public string Name = string.Empty;
    public int Level;
    public int JobID;
    public int JobType;
    public int TeamID;
    public ItemInMsg_CSharp[] Equips;
    public uint[] Skills;
    public WingClientData wingData;
    public PetOneData PetData;
    public uint PetInstID;
    public PlayerProperty Property;
    public int Fighting;
    public string roleOpenID = string.Empty;

    /// <summary>
    /// The player left the level; its actor is not spawned again.
    /// </summary>
    public bool IsLeaved;

    /// <summary>
    /// A player the server plays (it has no role of its own); its actor runs on AI.
    /// </summary>
    public bool IsRobot;

    /// <summary>
    /// The level entry point (LevelConfig.Entry index) the player starts and revives at: the side the
    /// server put it on (RemotePlayerInfo.unionFightMemberIndex) unless the level's rules choose.
    /// </summary>
    public int Entry;

    /// <summary>
    /// Set while the player's actor is a transformed variant.
    /// </summary>
    public bool isBeFromTrans;

    public ECrossBattleGroupType SacredRuinsGroupType;
    public ECrossBattlePlayerStatusType SacredRuinsStatusType;

    public uint CrystalGatherLeftTimes;
    public uint GatherTargetID;
    public float GatherLeftTimeInSeconds;
    public int Line;

    /// <summary>
    /// The strength the player's properties are scaled by (1 for a live player; a tower holder fights
    /// with the energy it has left).
    /// </summary>
    public float m_fEnergy = 1.0f;

    /// <summary>
    /// Works the player's properties out again from its job and level.
    /// </summary>
    public virtual void UpdateActorProperty()
    {
        if (Property == null)
        {
            Property = new PlayerProperty(JobConfigManager.Instance().GetJobConfigFromCSV(JobID));
        }
        Property.upgradeLevel(Level, m_fEnergy);
    }
}
