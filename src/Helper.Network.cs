/// <summary>
/// The network area's helpers.
/// </summary>
public static partial class Helper
{
    /// <summary>
    /// Keeps the local player's HP and MP as the server reports them. A value of 0 leaves that one
    /// as it is: a hit reports only HP, an MP change only MP. Other actors are not kept here.
    /// </summary>
    public static void SetLocalPlayerMpHp(uint uiActorID, uint uiHP, uint uiMP)
    {
        MyPlayerInfo info = MyPlayerInfo.Instance();
        if (uiActorID != info.ID)
        {
            return;
        }
        if (uiHP != 0)
        {
            info.CurrHP = uiHP;
        }
        if (uiMP != 0)
        {
            info.CurrMP = uiMP;
        }
    }
}
