/// <summary>
/// The arena prayer's buff the player holds (id 0: none): the buff's name and intro, and its look.
/// </summary>
public class QualifyPrayStatus
{
    /// <summary>
    /// How the buff shows: its rank (1 .. 4, which sets its colour) and icon.
    /// </summary>
    public class PrayBuffLook
    {
        public int level;
        public string icon;
    }

    public int id;
    public PrayBuffLook cfg;

    private BuffConfig m_buff;

    /// <summary>
    /// The status of the buff of that id; level is the buff's type (its rank among the prayer's buffs).
    /// </summary>
    public QualifyPrayStatus(uint buffId)
    {
        id = (int)buffId;
        m_buff = buffId > 0 ? BuffConfigManager.Instance().GetBuffConfig(id) : null;
        cfg = new PrayBuffLook();
        if (m_buff != null)
        {
            cfg.level = m_buff.m_iType;
            cfg.icon = m_buff.m_Icon;
        }
    }

    public string GetBuffName()
    {
        return m_buff != null ? m_buff.m_strName : string.Empty;
    }

    public string GetBuffIntro()
    {
        return m_buff != null ? m_buff.m_strDesc : string.Empty;
    }
}
