/// <summary>
/// The UI helpers of the network area (messages, transformation list, reward box).
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// A gem's level is the level its item row names.
    /// </summary>
    public static int GetGemLevel(ItemConfig cfg)
    {
        return cfg.level_limit;
    }

    /// <summary>
    /// The head icon of a monster: the icon of its actor config; empty when either row is missing.
    /// </summary>
    public static string GetMonsterHeadIconName(int iMonsterID)
    {
        MonsterConfig monsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(iMonsterID);
        if (monsterCfg == null)
        {
            return string.Empty;
        }
        ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(monsterCfg.ActorCfgID);
        return actorCfg == null ? string.Empty : actorCfg.Icon;
    }

    /// <summary>
    /// A string from the server is a C string in a fixed-width field: what follows its first NUL is
    /// left-over bytes and is cut off.
    /// </summary>
    public static string RemoveServerStringEndUnUseByte(string str)
    {
        int end = str.IndexOf('\0');
        return end < 0 ? str : str.Substring(0, end);
    }
}
