/*
 * Plain records that NoticeManager fills from decoded notice, activity and activity-picture JSON
 * entries; start and end times are kept as strings and are parsed only when entries are filtered.
 */
using UnityEngine;

public class NoticeItem
{
    public uint uid;
    public string title;
    public string content;
    public string startTime;
    public string endTime;
}

public class ActivityItem
{
    public uint uid;
    public string startTime;
    public string endTime;
    public int type;
    public string title;
    public string contentTitle;
    public string content;
    public string tips;
    public string actionTime;
    public bool isTop;
}

public class ActivityPicItem
{
    public string pic;
    public string startTime;
    public string endTime;
    public int relativeSys;
    public bool isActionPicture;

    public bool isTop;
    /// <summary>
    /// Compared with the value saved under pic in PlayerPrefs; a mismatch sets isForce.
    /// </summary>
    public string contentMark;
    public bool isForce;
    public string updateTime;
}
