using System;

/// <summary>
/// The helpers of the actors area.
/// </summary>
public static partial class Helper
{
    /// <summary>
    /// Day runs from 6:00 to 18:00 local time; the rest is night (night light maps and music).
    /// </summary>
    private const int DAY_BEGIN_HOUR = 6;
    private const int DAY_END_HOUR = 18;

    public static bool IsDay()
    {
        int iHour = DateTime.Now.Hour;
        return iHour >= DAY_BEGIN_HOUR && iHour < DAY_END_HOUR;
    }

    /// <summary>
    /// The player's pet in the current level has this instance ID.
    /// </summary>
    public static bool IsMyPet(uint uiID)
    {
        return uiID != 0 && MyPlayerInfo.Instance().PetInstID == uiID;
    }

    /// <summary>
    /// What the player's VIP rank gives of this kind.
    /// </summary>
    public static int GetMyVipValue(VipPlusConfig.Type eType)
    {
        return VipPlusConfigManager.Instance().GetIntData(eType, (int)VipManager.Instance().VipLevel);
    }
}
