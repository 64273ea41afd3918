/// <summary>
/// The kind of in-level loading screen.
/// </summary>
public enum GAME_PLAY_LOADING_TYPE
{
    TOWER = 0,
}
