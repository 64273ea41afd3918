/// <summary>
/// Who drives an actor: this client (Local), the network (Remote), this client's AI on behalf of
/// another player (AIRemote), or nobody, for a model shown in a menu (LocalUI).
/// </summary>
public enum EPlayerType
{
    Local,
    Remote,
    AIRemote,
    LocalUI,
}
