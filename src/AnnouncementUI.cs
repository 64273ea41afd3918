using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The announcement bar over the town: system and world messages pass one after another, each shown
/// for a few seconds; a priority message goes before those waiting. The bar closes when none is
/// left.
/// </summary>
public class AnnouncementUI : UILogicBase<AnnouncementUI>
{
    /// <summary>
    /// How long a message stays on the bar, in seconds.
    /// </summary>
    const float SHOW_SECONDS = 5f;

    List<ChatData> m_queue = new List<ChatData>();
    bool m_playing;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuAnnouncement; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public void PlayAnnouncement(ChatData data)
    {
        if (data.priority)
        {
            int i = m_queue.FindIndex(x => !x.priority);
            m_queue.Insert(i < 0 ? m_queue.Count : i, data);
        }
        else
        {
            m_queue.Add(data);
        }
        if (!m_playing)
        {
            StartCoroutine(Play());
        }
    }

    IEnumerator Play()
    {
        m_playing = true;
        Show();
        while (m_queue.Count > 0 && IsShow)
        {
            ChatData data = m_queue[0];
            m_queue.RemoveAt(0);
            uiCtrlObj.GetComponentInChildren<UILabel>().text = data.context;
            yield return new WaitForSeconds(SHOW_SECONDS);
        }
        m_playing = false;
        Hide(true);
    }

    /// <summary>
    /// Drops the waiting messages and closes the bar.
    /// </summary>
    public void Reset()
    {
        StopAllCoroutines();
        m_queue.Clear();
        m_playing = false;
        Hide(true);
    }
}
