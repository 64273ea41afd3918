/// <summary>
/// The tower as the client last saw it: the player's own standing, the holders of the PVP floors, and
/// the floor being challenged.
/// </summary>
public class TowerInfo
{
    private static TowerInfo ms_Instance;

    public LocalTowerInfo LocalTowerInfo;

    /// <summary>
    /// The holders of the floors, indexed by floor number; a floor nobody holds is null.
    /// </summary>
    public OccupantInfoInTower[] OccupantInfo = new OccupantInfoInTower[Helper.TOWER_MAX_LAYER + 1];

    public uint PVPChallengeFloorID;

    public static TowerInfo Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new TowerInfo();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Stores each holder the server sent at its floor; floors outside the tower are skipped.
    /// </summary>
    public void UpdateOccupantInfo(OccupantInfoInTower[] arrOccupantInfo)
    {
        for (int i = 0; i < arrOccupantInfo.Length; i++)
        {
            OccupantInfoInTower info = arrOccupantInfo[i];
            if (info != null && info.floor <= Helper.TOWER_MAX_LAYER)
            {
                OccupantInfo[info.floor] = info;
            }
        }
    }
}
