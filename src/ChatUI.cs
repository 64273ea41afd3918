using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The chat window. Open, it lists the messages of the chosen channel (the chat manager hands them
/// over one at a time: ShowChatData, then the window asks for the next) and sends what is typed on
/// that channel.
/// </summary>
public class ChatUI : UILogicBase<ChatUI>
{
    /// <summary>
    /// How many messages the list keeps.
    /// </summary>
    private const int MAX_SHOWN_MESSAGES = 30;

    private ChatAccessor m_accessor;
    private bool m_bChatOpen;
    private E_ChatType m_eChannel = E_ChatType.World;
    private List<string> m_messages = new List<string>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuChat; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    /// <summary>
    /// The chat panel is open (not only loaded).
    /// </summary>
    public bool IsChatOpen
    {
        get { return IsShowAndActive() && m_bChatOpen; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<ChatAccessor>();
        GUIGlobalEvent.Instance().OnShowChatData += ShowChatData;
        OnShowActive();
    }

    protected override void OnShowActive()
    {
        m_bChatOpen = true;
        GUIHelper.ShowActive(m_accessor.m_ChatPanel, true);
        SelectChannel(m_eChannel);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnShowChatData -= ShowChatData;
        m_bChatOpen = false;
        m_messages.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Shows or hides the whole window (a tower floor's end hides it).
    /// </summary>
    public void SetChatUIVisible(bool visible)
    {
        if (visible)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    public void CloseChatOnClick()
    {
        m_bChatOpen = false;
        Hide();
    }

    private void ShowChatData(ChatData data)
    {
        if (data.type == m_eChannel || data.type == E_ChatType.System)
        {
            m_messages.Add(string.IsNullOrEmpty(data.sender) ? data.context : data.sender + ": " + data.context);
            if (m_messages.Count > MAX_SHOWN_MESSAGES)
            {
                m_messages.RemoveAt(0);
            }
            RefreshMessages();
        }
        GUIGlobalEventHandler.Instance().CheckChatQueue(data.type);
    }

    private void RefreshMessages()
    {
        StringBuilder sb = new StringBuilder();
        foreach (string message in m_messages)
        {
            sb.Append(message).Append('\n');
        }
        m_accessor.m_MessagesLabel.text = sb.ToString();
    }

    /// <summary>
    /// A new channel starts an empty list and takes the channel's waiting messages.
    /// </summary>
    private void SelectChannel(E_ChatType channel)
    {
        m_eChannel = channel;
        m_accessor.m_ChannelLabel.text = channel.ToString();
        m_messages.Clear();
        RefreshMessages();
        GUIGlobalEventHandler.Instance().CheckChatQueue(channel);
    }

    private void WorldBtnOnClick()
    {
        SelectChannel(E_ChatType.World);
    }

    private void UnionBtnOnClick()
    {
        SelectChannel(E_ChatType.Union);
    }

    private void SendBtnOnClick()
    {
        string text = m_accessor.m_Input.value;
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        ChatData data = new ChatData();
        data.type = m_eChannel;
        data.context = text;
        GUIGlobalEventHandler.Instance().SendChatInfo(data);
        m_accessor.m_Input.value = string.Empty;
    }
}
