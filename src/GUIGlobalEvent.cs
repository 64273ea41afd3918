/// <summary>
/// The hub that the message handlers and the UI raise their events into. Its parts by area are in
/// GUIGlobalEvent.<Area>.cs.
/// </summary>
public partial class GUIGlobalEvent
{
    static GUIGlobalEvent ms_Instance;

    GUIGlobalEvent()
    {
    }

    public static GUIGlobalEvent Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GUIGlobalEvent();
        }
        return ms_Instance;
    }
}
