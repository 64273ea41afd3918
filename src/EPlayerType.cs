/// <summary>
/// Who drives an actor: this client (Local), the network (Remote), this client's AI on behalf of
/// another player (AIRemote), nobody, for a model shown in a menu (LocalUI), or no player at all
/// (None: a level's monster or an NPC).
/// </summary>
public enum EPlayerType
{
    None = -1,
    Local,
    Remote,
    AIRemote,
    LocalUI,
}
