using UnityEngine;

/// <summary>
/// The widgets of the chat window: the open panel with its message list and input line.
/// </summary>
public class ChatAccessor : UIAccessorBase
{
    public Transform m_ChatPanel;
    public UILabel m_ChannelLabel;
    public UILabel m_MessagesLabel;
    public UIInput m_Input;
}
