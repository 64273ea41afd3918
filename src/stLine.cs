/// <summary>
/// A channel line of the crystal land as its screen lists it: its number, its name and how full it is.
/// </summary>
public struct stLine
{
    public int m_iLine;
    public string m_strName;
    public ELineState m_eState;

    public stLine(int iLine, string strName, ELineState eState)
    {
        m_iLine = iLine;
        m_strName = strName;
        m_eState = eState;
    }
}
