/// <summary>
/// The chat channels as the server numbers them (CGChat/GCChat chatType); GUIHelper.CovertToCType and
/// CovertToSType map them to and from the client's E_ChatType.
/// </summary>
public enum EChatTypeMobile
{
    E_CHAT_TYPE_WORLD = 0,
    E_CHAT_TYPE_PRIVATE = 1,
    E_CHAT_TYPE_UNION = 2,
    E_CHAT_TYPE_SYSTEM = 3,
    E_CHAT_TYPE_ALL_SERVER = 4,
}
