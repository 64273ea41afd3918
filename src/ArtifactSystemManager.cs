/// <summary>
/// The artifact menu of the common menus. Its screen is not among the game's sources, so entering
/// only asks the server for the player's artifacts.
/// </summary>
public class ArtifactSystemManager : ICommonManager
{
    static ArtifactSystemManager ms_instance;

    public static ArtifactSystemManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new ArtifactSystemManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        NetworkProxy.SendCGMobileGetArtifactInfoReq();
    }

    public void OnExit()
    {
    }

    public void OnReset()
    {
    }
}
