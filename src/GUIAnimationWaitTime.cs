/// <summary>
/// Staggers the parts of a UI animation: each read of WaitTime is one step later than the one
/// before, until Clear starts again from zero.
/// </summary>
public class GUIAnimationWaitTime
{
    private float m_step;
    private float m_time;

    public GUIAnimationWaitTime(float step)
    {
        m_step = step;
    }

    public float WaitTime
    {
        get
        {
            m_time += m_step;
            return m_time;
        }
    }

    public void Clear()
    {
        m_time = 0f;
    }
}
