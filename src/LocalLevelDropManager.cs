/// <summary>
/// The money the player picks up in a level that the client drops itself: it adds up as it is picked
/// and is reported to the server when the level's boss dies or the level is left.
/// </summary>
public class LocalLevelDropManager
{
    uint m_pickedMoney;

    public void LocalPickMoney(uint money)
    {
        m_pickedMoney += money;
    }

    /// <summary>
    /// Reports the money picked since the last report, if any.
    /// </summary>
    public void SendAssignedMondyExpToServer()
    {
        if (m_pickedMoney == 0)
        {
            return;
        }
        NetworkProxy.SendIncopyMoneyExpGainReq(m_pickedMoney, 0);
        m_pickedMoney = 0;
    }
}
