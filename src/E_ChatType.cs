/// <summary>
/// The chat channel of a message on the client.
/// </summary>
public enum E_ChatType
{
    World = 0,
    Union = 1,
    Private = 2,
    System = 3,
    AllServer = 4,
    ECT_Common = 5,
}
