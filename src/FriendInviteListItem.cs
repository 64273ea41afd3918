/// <summary>
/// A platform friend who can be invited, in the friend ranking.
/// </summary>
public class FriendInviteListItem
{
}
