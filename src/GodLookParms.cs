/// <summary>
/// The focus limits of the free (god look) camera.
/// </summary>
public class GodLookParms
{
    public int m_focusXLimitMin;
    public int m_focusXLimitMax;
    public int m_focusYLimitMin;
    public int m_focusYLimitMax;
}
