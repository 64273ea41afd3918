using System;
using UnityEngine;

public static partial class Helper
{
    /// <summary>
    /// Which pet fight the player left the town for, so the return opens the matching pet screen.
    /// </summary>
    public enum E_PET_FIGHT_TYPE
    {
        NORMAL,
        REVENGE,
    }

    public static E_PET_FIGHT_TYPE m_sPetFightType = E_PET_FIGHT_TYPE.NORMAL;

    /// <summary>
    /// The tower's floors.
    /// </summary>
    public const int TOWER_MAX_LAYER = 100;

    // ---- operation messages (texts of the OperationFeedback table) ----

    static string _OpText(int iOpID, object[] args)
    {
        string text = StringTable.GetString(EStrCategory.OperationFeedback, iOpID);
        return args != null && args.Length > 0 ? string.Format(text, args) : text;
    }

    /// <summary>
    /// Shows the operation's message in a box with an OK button (the ID as a text ID or as the
    /// server's result code).
    /// </summary>
    public static void showOpMsg(long lOpID, params object[] args)
    {
        ShowMsgBoxDirectly(_OpText((int)lOpID, args));
    }

    public static void showOpMsgWithOK(int iOpID, Action onOK)
    {
        ShowMsgBoxDirectly(_OpText(iOpID, null), onOK);
    }

    public static void ShowOpMsgWithOkAndCancel(int iOpID, Action onOK = null, Action onCancel = null, params object[] args)
    {
        ShowMsgWithOkAndCancelDirect(_OpText(iOpID, args), onOK, onCancel);
    }

    /// <summary>
    /// Shows the operation's message as a hint that closes by itself.
    /// </summary>
    public static void ShowOpHint(int iOpID, params object[] args)
    {
        ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(_OpText(iOpID, args), true);
    }

    /// <summary>
    /// Tells the player the result of an operation the server refused.
    /// </summary>
    public static void ShowOpFeedback(int iOpID)
    {
        ShowOpHint(iOpID);
    }

    /// <summary>
    /// Flies the item (or currency) gained to the screen's gain list.
    /// </summary>
    public static void ShowGetAnim(uint uiItemID, int iCount, Color color)
    {
        ComponentSingleton<GetItemUI>.Ins.AddGetItemQueue(uiItemID, iCount, color);
    }

    /// <summary>
    /// Shows where the missing asset is gained: a level too low opens the play guide.
    /// </summary>
    public static void ShowAssetHyperlink(E_HyperlinkCheckAsset_Type eType)
    {
        GUIGlobalEventHandler.Instance().PlayGuideOpen();
    }

    // ---- menus ----

    /// <summary>
    /// Opens the common system menu at the page.
    /// </summary>
    public static void QuickOpenMenu(E_COMMON_UI eMenu)
    {
        CommonUIManager.Instance().OnEnter(eMenu);
    }

    /// <summary>
    /// Opens the menu a failed level's screen chose (MenuPlatform.LevelFailureQuickMark: its
    /// E_COMMON_UI + 1).
    /// </summary>
    public static void OpenQuickMenu(int iQuickMark)
    {
        QuickOpenMenu((E_COMMON_UI)(iQuickMark - 1));
    }

    // ---- time ----

    /// <summary>
    /// The server's standard time (seconds since 1970 in the server's zone) as a date.
    /// </summary>
    public static DateTime StandardTimeToDateTime(ulong ulTime)
    {
        return GameInfo.Instance().CurTimeZone.AddSeconds(ulTime);
    }

    /// <summary>
    /// The seconds from now to the server's standard time; 0 once it is past.
    /// </summary>
    public static uint EndTimeToTimeSpanSeconds(uint uiEndTime)
    {
        double seconds = (StandardTimeToDateTime(uiEndTime) - GameInfo.Instance().CurrentTime).TotalSeconds;
        return seconds > 0 ? (uint)seconds : 0;
    }

    /// <summary>
    /// The minutes of the day as "HH:MM"; 1230 gives "20:30".
    /// </summary>
    public static string MinutesToHHMM(int iMinutes)
    {
        return string.Format("{0:D2}:{1:D2}", (iMinutes / 60) % 24, iMinutes % 60);
    }

    // ---- levels ----

    /// <summary>
    /// Dropped items are buffs picked up in the union and castle wars.
    /// </summary>
    public static bool IsCanBuffDrop()
    {
        ELevelType eType = GameInfo.Instance().LevelType;
        return eType == ELevelType.UnionFight || eType == ELevelType.GoldenCastle;
    }

    /// <summary>
    /// The night look of the level: its lightmaps, light probes and fog colour.
    /// </summary>
    public static void ChangeLightMap(System.Collections.Generic.List<Texture2D> lightMaps, LightProbes lightProbes, Color fogColor)
    {
        if (lightMaps != null)
        {
            LightmapData[] datas = new LightmapData[lightMaps.Count];
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = new LightmapData();
                datas[i].lightmapFar = lightMaps[i];
            }
            LightmapSettings.lightmaps = datas;
        }
        if (lightProbes != null)
        {
            LightmapSettings.lightProbes = lightProbes;
        }
        RenderSettings.fogColor = fogColor;
    }

    /// <summary>
    /// The levels the server let the player pass without fighting today are opened at once.
    /// </summary>
    public static void SetAbyssDontFightInLevelOnce(int iLevel)
    {
        AbyssLevel[] levels = AbyssLevelManager.Instance().AbyssLevels;
        if (levels == null)
        {
            return;
        }
        for (int i = 1; i <= iLevel && i < levels.Length; i++)
        {
            levels[i].isLock = false;
        }
        AbyssLevelManager.Instance().AbyssLevels = levels;
    }

    /// <summary>
    /// Plays a duel the server has already decided (a tower challenge): the auto-PVP level against
    /// the opponent, won or lost as the server said.
    /// </summary>
    public static void AutoPVPFight(int iLevelID, uint uiOpponentID, bool bWin)
    {
        GameInfo.Instance().PVPOpponentID = uiOpponentID;
        GameInfo.Instance().PVPWin = bWin;
        GameInfo.Instance().IsSolo = true;
        GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
    }

    /// <summary>
    /// The arena found no opponent: the player fights a mirror of itself, played by AI at nine tenths
    /// of its strength, who becomes the PVP opponent.
    /// </summary>
    public static void FightMirror()
    {
        MyPlayerInfo me = MyPlayerInfo.Instance();
        RemotePlayerInfo mirror = new RemotePlayerInfo();
        mirror.playerID = MonsterSpawner.GenMonsterID();
        mirror.playerRoleName = me.Name;
        mirror.playerRoleLevel = (ushort)me.Level;
        mirror.playerRoleJob = (uint)me.JobType;
        if (me.Equips != null)
        {
            mirror.playerEquip = me.Equips;
        }
        if (me.Skills != null)
        {
            mirror.playerEquipSkill = me.Skills;
        }
        PlayerInfoManager.Instance().AddRemotePlayerInfo(mirror, 0.9f);
        GameInfo.Instance().PVPOpponentID = mirror.playerID;
    }

    /// <summary>
    /// A tower floor cleared without a single hit is reported to the server's error log with the
    /// device's running processes.
    /// </summary>
    public static void ReportProcesses()
    {
        System.Text.StringBuilder names = new System.Text.StringBuilder();
        foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
        {
            names.Append(process.ProcessName).Append(';');
        }
        GameDirector.Instance().PostErrorLog(2, "Tower floor cleared unhurt. Processes: " + names, string.Empty, false);
    }
}
