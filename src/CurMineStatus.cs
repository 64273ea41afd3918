/// <summary>
/// The state of the player's mining dig, as the server sends it.
/// </summary>
public enum CurMineStatus
{
    NoStatus_Mine = 0,
    Scooping_Mine = 1,
    WaitPickUp_Mine = 2,
    AlreadyPaid_Mine = 3,
}
