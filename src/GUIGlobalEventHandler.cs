/// <summary>
/// The hub that the message handlers and the UI raise their events into. Its parts by area are in
/// GUIGlobalEventHandler.<Area>.cs.
/// </summary>
public partial class GUIGlobalEventHandler
{
    static GUIGlobalEventHandler ms_Instance;

    GUIGlobalEventHandler()
    {
    }

    public static GUIGlobalEventHandler Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GUIGlobalEventHandler();
        }
        return ms_Instance;
    }
}
