/// <summary>
/// What the town knows of another player it shows: who it is, its job, level, VIP rank, title and
/// union, its gear, skills, wing and pet, how it stands to this player (rich list, friend), and its
/// properties.
/// </summary>
public class CityRemotePlayerInfo
{
    public uint ID;
    public ulong RoleID;
    public string Name = string.Empty;
    public uint Level;
    public uint vipLv;
    public uint TitleId;
    public int JobID;

    /// <summary>
    /// The player's union ID; unionName follows once the server names it.
    /// </summary>
    public int TeamID;
    public string unionName = string.Empty;

    public ItemInMsg_CSharp[] Equips;
    public uint[] Skills;
    public bool isRich;
    public bool isFriend;
    public WingClientData wingData;
    public PetOneData PetData;
    public PlayerProperty Property;

    /// <summary>
    /// Works the player's properties out from its job and level.
    /// </summary>
    public void UpdateActorProperty()
    {
        if (Property == null)
        {
            Property = new PlayerProperty(JobConfigManager.Instance().GetJobConfigFromCSV(JobID));
        }
        Property.upgradeLevel((int)Level);
    }
}
