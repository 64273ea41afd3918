using System;
using UnityEngine;

/// <summary>
/// A countdown on an object: each frame it writes the time left (in its format) into the object's
/// label, if it has one, and runs OnUpdate; at zero it stops and runs OnFinish. Begin on an object
/// that already counts starts it over.
/// </summary>
public class TimeCoolDown : MonoBehaviour
{
    public enum TimeType
    {
        /// <summary>Whole seconds: "3".</summary>
        FormatCountDown,
        /// <summary>"01:02:03".</summary>
        FormatTimeSpanHMS,
        /// <summary>"02:03" (minutes may pass 59).</summary>
        FormatTimeSpanMS,
        /// <summary>Days and hours, hours and minutes, or minutes and seconds (by the largest unit
        /// left), in the string table's words.</summary>
        FromateTimeSpan_DH_HM_MS_zh,
    }

    public TimeType mTimeType;
    public Action OnUpdate;
    public Action OnFinish;

    private float m_leftTime;
    private UILabel m_label;

    public static TimeCoolDown Begin(GameObject go, float seconds)
    {
        TimeCoolDown tcd = go.GetComponent<TimeCoolDown>();
        if (tcd == null)
        {
            tcd = go.AddComponent<TimeCoolDown>();
        }
        tcd.m_label = go.GetComponent<UILabel>();
        tcd.m_leftTime = seconds;
        tcd.mTimeType = TimeType.FormatCountDown;
        tcd.OnUpdate = null;
        tcd.OnFinish = null;
        tcd.enabled = true;
        return tcd;
    }

    /// <summary>
    /// An object to hold a countdown that belongs to no window (the one of that name if there is one).
    /// </summary>
    public static GameObject CreateTCDGameObjec(string name)
    {
        GameObject go = GameObject.Find(name);
        return go != null ? go : new GameObject(name);
    }

    /// <summary>
    /// The time left.
    /// </summary>
    public TimeSpan CountTimeSpan
    {
        get { return TimeSpan.FromSeconds(Mathf.Max(0f, m_leftTime)); }
    }

    /// <summary>
    /// The time left in the countdown's format.
    /// </summary>
    public string GetCoolTime()
    {
        TimeSpan ts = CountTimeSpan;
        switch (mTimeType)
        {
            case TimeType.FormatTimeSpanHMS:
                return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            case TimeType.FormatTimeSpanMS:
                return string.Format("{0:D2}:{1:D2}", (int)ts.TotalMinutes, ts.Seconds);
            case TimeType.FromateTimeSpan_DH_HM_MS_zh:
                if (ts.Days > 0)
                {
                    return GUIHelper.ParseStringTable(1059008, ts.Days, ts.Hours);
                }
                if (ts.Hours > 0)
                {
                    return GUIHelper.ParseStringTable(1059009, ts.Hours, ts.Minutes);
                }
                return GUIHelper.ParseStringTable(1059010, ts.Minutes, ts.Seconds);
            default:
                return Mathf.CeilToInt((float)ts.TotalSeconds).ToString();
        }
    }

    void Update()
    {
        m_leftTime -= Time.deltaTime;
        if (m_label != null)
        {
            m_label.text = GetCoolTime();
        }
        if (OnUpdate != null)
        {
            OnUpdate();
        }
        if (m_leftTime <= 0f)
        {
            enabled = false;
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }
}
