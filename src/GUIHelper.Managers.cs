using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI helpers of the managers (chat, mail and broadcasts).
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// A broadcast argument "manorid:N" or "unionbossid:N" names a union manor or a union boss; it is
    /// replaced by that manor's or boss's name. Other arguments are left as they are.
    /// </summary>
    public static void AnalysisMailAndAnnouncementPrefix(ref string arg)
    {
        int sep = arg.IndexOf(':');
        int id;
        if (sep < 0 || !int.TryParse(arg.Substring(sep + 1), out id))
        {
            return;
        }
        string prefix = arg.Substring(0, sep);
        if (prefix == "manorid")
        {
            UnionManorConfig manorCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionManorConfig(id);
            if (manorCfg != null)
            {
                arg = manorCfg.Name;
            }
        }
        else if (prefix == "unionbossid")
        {
            UnionBossConfig bossCfg = UnionBossConfigManager.Instance().GetUnionBossCfg(id);
            if (bossCfg != null)
            {
                arg = bossCfg.Name;
            }
        }
    }

    /// <summary>
    /// World chat crosses servers, so a world message is headed by the name of the server it came
    /// from ("[server]text"); a message with no server name is left as it is.
    /// </summary>
    public static string AttachChannelName(string context, E_ChatType type, string serverName)
    {
        if (type != E_ChatType.World || string.IsNullOrEmpty(serverName))
        {
            return context;
        }
        return "[" + serverName + "]" + context;
    }

    /// <summary>
    /// The client's chat channel as the server numbers it.
    /// </summary>
    public static EChatTypeMobile CovertToSType(E_ChatType type)
    {
        switch (type)
        {
            case E_ChatType.Private:
                return EChatTypeMobile.E_CHAT_TYPE_PRIVATE;
            case E_ChatType.Union:
                return EChatTypeMobile.E_CHAT_TYPE_UNION;
            case E_ChatType.System:
                return EChatTypeMobile.E_CHAT_TYPE_SYSTEM;
            case E_ChatType.AllServer:
                return EChatTypeMobile.E_CHAT_TYPE_ALL_SERVER;
            default:
                return EChatTypeMobile.E_CHAT_TYPE_WORLD;
        }
    }

    /// <summary>
    /// The server's chat channel as the client names it.
    /// </summary>
    public static E_ChatType CovertToCType(EChatTypeMobile type)
    {
        switch (type)
        {
            case EChatTypeMobile.E_CHAT_TYPE_PRIVATE:
                return E_ChatType.Private;
            case EChatTypeMobile.E_CHAT_TYPE_UNION:
                return E_ChatType.Union;
            case EChatTypeMobile.E_CHAT_TYPE_SYSTEM:
                return E_ChatType.System;
            case EChatTypeMobile.E_CHAT_TYPE_ALL_SERVER:
                return E_ChatType.AllServer;
            default:
                return E_ChatType.World;
        }
    }

    /// <summary>
    /// Makes the table hold count rows (the rows kept in rows, numbered from 0 by their Index),
    /// adding template copies or removing the last rows.
    /// </summary>
    public static void SetRowCount(UITableEX table, List<UIVisitor> rows, int count)
    {
        while (rows.Count > count)
        {
            table.Remove(rows[rows.Count - 1].transform);
            rows.RemoveAt(rows.Count - 1);
        }
        while (rows.Count < count)
        {
            UIVisitor row = table.Add(string.Empty, true, false).GetComponent<UIVisitor>();
            row.Index = rows.Count;
            rows.Add(row);
        }
    }

    /// <summary>
    /// The row of a list that holds the clicked object (its button).
    /// </summary>
    public static int RowIndex(GameObject clicked)
    {
        return clicked.GetComponentInParent<UIVisitor>().Index;
    }

    /// <summary>
    /// The titles' names, one a line (a title missing from the table is left out).
    /// </summary>
    public static string TitleNames(List<int> titleIds)
    {
        List<string> names = new List<string>();
        foreach (int id in titleIds)
        {
            RoleTitleConfig cfg = RoleTitleConfigManager.Instance().Data.Find(x => x.id == id);
            if (cfg != null)
            {
                names.Add(cfg.name);
            }
        }
        return string.Join("\n", names);
    }
}
