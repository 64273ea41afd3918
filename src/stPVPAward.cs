/// <summary>
/// A PvP season award waiting to be shown: the season, the section reached, the score and the rank.
/// </summary>
public class stPVPAward
{
    public System.DateTime m_SectionStart;
    public System.DateTime m_SectionEnd;
    public int m_iSection;
    public ushort m_uiScore;
    public int m_iRank;
}
