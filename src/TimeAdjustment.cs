using System;

/// <summary>
/// Keeps MComm's copy of the server clock. GCTimeAdjust gives the server's millisecond tick,
/// which is then advanced with the local tick each network update; GCTimeBiasInfo ties a server
/// tick to the server's Unix time, from which the server's date is worked out.
/// </summary>
public class TimeAdjustment
{
    /// <summary>
    /// True once a GCTimeAdjust arrived on this connection.
    /// </summary>
    public bool m_isTimeBiasValid;
    /// <summary>
    /// True once a GCTimeBiasInfo arrived on this connection.
    /// </summary>
    public bool m_isSrvBiasInfoGotten;

    private uint m_srvTickAtAdjust;
    private int m_localTickAtAdjust;
    private uint m_commTick;
    private uint m_srvTimeAtBias;
    private uint m_srvTickAtBias;

    public void InitTimeAdjust()
    {
        m_isTimeBiasValid = false;
        m_isSrvBiasInfoGotten = false;
        m_commTick = 0;
    }

    public void TimeAdjustUpdate()
    {
        if (m_isTimeBiasValid)
        {
            m_commTick = m_srvTickAtAdjust + (uint)(Environment.TickCount - m_localTickAtAdjust);
        }
    }

    /// <summary>
    /// The server tick as of the last update, or the local tick (and false) before any adjust.
    /// </summary>
    public bool GetCommTick(ref uint commTick)
    {
        commTick = m_isTimeBiasValid ? m_commTick : (uint)Environment.TickCount;
        return m_isTimeBiasValid;
    }

    public DateTime GetCommTime()
    {
        uint msSinceBias = m_commTick - m_srvTickAtBias;
        return DateTimeOffset.FromUnixTimeSeconds(m_srvTimeAtBias).LocalDateTime.AddMilliseconds(msSinceBias);
    }

    public void OnGCTimeAdjust(GCTimeAdjust timeAdjust)
    {
        m_srvTickAtAdjust = timeAdjust.srvTick;
        m_localTickAtAdjust = Environment.TickCount;
        m_isTimeBiasValid = true;
        TimeAdjustUpdate();
    }

    public void OnGCTimeBiasInfo(GCTimeBiasInfo timeBiasInfo)
    {
        m_srvTimeAtBias = timeBiasInfo.srvTime;
        m_srvTickAtBias = timeBiasInfo.srvTick;
        m_isSrvBiasInfoGotten = true;
    }
}
