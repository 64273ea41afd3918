/// <summary>
/// The server's operation result codes that the client tests by name; Helper.showOpMsg shows any
/// code's message.
/// </summary>
public class ErrorCodeManager
{
    public enum OperationID
    {
        OperationSucceed = 0,
        AttackedIsTooProtect = 1,
        DisplayAreaFloorOutOfRange = 2,
        NotEnoughUnionMoney = 3,
        TowerOccupyProtected = 4,
        TowerOccupyRewardNoZero = 5,
    }
}
