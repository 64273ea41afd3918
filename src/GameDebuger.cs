/// <summary>
/// Debug output of the game's systems, written to the game's log.
/// </summary>
public static class GameDebuger
{
    public static void Log(string message)
    {
        Logger.Log(message);
    }
}
