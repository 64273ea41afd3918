using System;

/// <summary>
/// The general helpers of the screens.
/// </summary>
public static partial class Helper
{
    /// <summary>
    /// The level a world map entry opens, with the entry's config.
    /// </summary>
    public static uint GetLevelid(int mapId, out WorldMapConfig wmc)
    {
        wmc = WorldMapConfigManager.Instance().GetWorldMapConfig(mapId);
        return wmc != null ? (uint)wmc.LevelID : 0u;
    }

    /// <summary>
    /// Shows the quick-sweep dialog again with its level's new sweep count. False when the dialog is
    /// not open or the level has no sweep left today (then it is not needed any more).
    /// </summary>
    public static bool RefreshSpeedySweepUI()
    {
        if (!ComponentSingleton<SpeedySweepUI>.Ins.IsShowAndActive())
        {
            return false;
        }
        LevelMap map = WorldMapManager.Instance().GetLevelMap(ComponentSingleton<WorldMapUI>.Ins.RaidMapId);
        if (map == null || map.GetRemainSweepNum() <= 0)
        {
            return false;
        }
        GUIGlobalEvent.Instance().SpeedySweepRefreshData(map);
        return true;
    }

    /// <summary>
    /// A message box of the string with OK and Cancel and a "do not ask again" toggle kept under
    /// ignoreID: once the player ticked it, OK runs at once without a box.
    /// </summary>
    public static void ShowOpMsgWithOkAndCancelIgnore(int strId, Action onOk, Action onCancel, string ignoreID, object[] args)
    {
        MSGBoxUI box = ComponentSingleton<MSGBoxUI>.Ins;
        box.delegateOnOK = onOk;
        box.delegateOnCancel = onCancel;
        box.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL, GUIHelper.ParseStringTable(strId, args), ignoreID);
    }
}
