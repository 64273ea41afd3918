/// <summary>
/// The player's own standing in the tower, as the server sends it: the PVE floors cleared, the PVP
/// floor held, and their reward and protection times.
/// </summary>
public class LocalTowerInfo
{
    public uint uiPVEFloor;
    public uint uiLastPVEFloor;
    public uint uiPVERewardUpdateTime;
    public uint uiPVEOneButtonRewardTowerFloor;

    /// <summary>
    /// The floor the player fights in the current tower level.
    /// </summary>
    public uint uiPVEBattleFloor;

    public uint uiPVPOccupyFloor;
    public uint uiPVPOccupantRemainTime;
    public uint uiPVPAlreadyGetRes;
    public uint uiPVPProtectedTime;
    public int iAvaiableChallengeTimes;
}
