using System;
using UnityEngine;

public static partial class GUIHelper
{
    /// <summary>
    /// The OperationFeedback texts of the bag hints: {0} is the number of free slots needed.
    /// </summary>
    private const int CLEAN_BAG_HINT_TEXT = 1004030;
    private const int FORCE_CLEAN_BAG_HINT_TEXT = 1004031;

    /// <summary>
    /// The frame until which a tap does not walk the hero (a menu button was just pressed).
    /// </summary>
    public static int s_gcdEndFrame = 0;

    /// <summary>
    /// Shows the town's main screen again and tells the town it is back (its quest guide refreshes);
    /// bCalcPower also works the player's best power out again.
    /// </summary>
    public static void OpenAndRefreshMainUI(bool bCalcPower)
    {
        ComponentSingleton<MainUI>.Ins.Show();
        GUIGlobalEventHandler.Instance().OnOpenMainUIBC();
        if (bCalcPower)
        {
            FightEvaluationManager.Instance().CalculateTotalMaxPower();
        }
    }

    /// <summary>
    /// Closes a town screen (closeMenu) and goes back to the daily-task board when the player came
    /// from it, or else to the main screen.
    /// </summary>
    public static void CheckDailyTaskBeforeOpenMainUI(Action closeMenu, bool bCalcPower = true)
    {
        if (closeMenu != null)
        {
            closeMenu();
        }
        if (GameInfo.Instance().DailyTaskJumpMark)
        {
            GameInfo.Instance().DailyTaskJumpMark = false;
            GUIGlobalEventHandler.Instance().OpenDailyTaskMenu();
        }
        else
        {
            OpenAndRefreshMainUI(bCalcPower);
        }
    }

    /// <summary>
    /// The award of a random grid of the daily-task board: the steps thrown for a move grid, or else
    /// its parameter.
    /// </summary>
    public static int CalcuteRadomGridAward(RandGridForDailyTaskConfig cfg, int iPoint)
    {
        return iPoint > 0 ? iPoint : cfg.resultParameter;
    }

    /// <summary>
    /// The bag has fewer free slots than needed: the player cleans it (onClean) or goes on anyway.
    /// </summary>
    public static void CreateCleanBagHint(int iNeedSlots, Action onClean, Action onGoOn)
    {
        Helper.ShowOpMsgWithOkAndCancel(CLEAN_BAG_HINT_TEXT, onClean, onGoOn, iNeedSlots);
    }

    /// <summary>
    /// The bag must be cleaned first: OK opens it.
    /// </summary>
    public static void CreateForceCleanBagHint(int iNeedSlots)
    {
        Helper.ShowOpMsgWithOkAndCancel(FORCE_CLEAN_BAG_HINT_TEXT, delegate
        {
            GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
        }, null, iNeedSlots);
    }

    /// <summary>
    /// A crystal price in red and blue crystals, each with its item's name; a zero part is left out.
    /// </summary>
    public static string GetRedBlueGemText(uint uiRed, uint uiBlue)
    {
        string text = string.Empty;
        if (uiRed > 0)
        {
            text = uiRed + _ItemName(UIItem.REDCRYSTANID);
        }
        if (uiBlue > 0)
        {
            text += (text.Length > 0 ? " " : string.Empty) + uiBlue + _ItemName(UIItem.BLUECRTSTANID);
        }
        return text;
    }

    /// <summary>
    /// The price shown on a message box: its red and blue parts, or the whole when neither is given.
    /// </summary>
    public static string ParseCrystalFaceStr(uint uiTotal, uint uiRed, uint uiBlue)
    {
        return uiRed + uiBlue > 0 ? GetRedBlueGemText(uiRed, uiBlue) : uiTotal + _ItemName(UIItem.REDCRYSTANID);
    }

    static string _ItemName(uint uiItemID)
    {
        ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(uiItemID);
        return cfg != null ? cfg.name : string.Empty;
    }
}
