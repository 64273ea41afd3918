/// <summary>
/// A player on the arena ladder's slots: a challenger the server offers (or one of the top ten).
/// targetType is the server's: 0 a player, else a robot (2: a ranked robot shown with its medal).
/// </summary>
public class QualifyChallengePlayer
{
    public ulong uid;
    public string name;
    public E_JOB_TYPE job;
    public uint level;
    public int rank;
    public int force;
    public int vipLv;
    public int targetType;
    /// <summary>
    /// The robot's data, for its equipment.
    /// </summary>
    public uint targetRobotDataId;
}
