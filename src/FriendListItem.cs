/// <summary>
/// A friend of the friend ranking.
/// </summary>
public class FriendListItem
{
    public ulong targetId;
}
