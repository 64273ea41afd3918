/*
 * Loads the play guide CSV into guide entries, each holding sub-entries that carry up to three
 * links. Rows sharing an ID are merged: the first row for an ID creates the entry and supplies its
 * name, icon, jump id and scale. Every row, the first one included, adds one sub-entry. Loading
 * happens in the constructor, and the getters only read the resulting dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class PlayGuideConfig
{
    public int ID;
    public string Name;
    public string iconAtlas;
    public string iconName;
    public int linkJumpID;
    /// <summary>
    /// Stored as the table value divided by 100, so 150 becomes 1.5.
    /// </summary>
    public float scale;
    /// <summary>
    /// One item per CSV row with this ID, in file order.
    /// </summary>
    public List<SubPlayGuideConfig> subConfigs;
}

public class SubPlayGuideConfig
{
    public int subID;
    public int levelLimit;
    public string expainText;
    public int limitStrCount;
    /// <summary>
    /// Always three slots; a slot is null when its linkNameN cell is blank.
    /// </summary>
    public PlayGuideLink[] playguideLinks;
}

public class PlayGuideLink
{
    public string name;
    public string atlas;
    public string icon;
    /// <summary>
    /// Table value divided by 100, so 80 becomes 0.8.
    /// </summary>
    public float iconscale;
    public int jumpsystemId;
    public int levelLimit;
}

public class PlayGuideConfigManager:TSingleton<PlayGuideConfigManager>
{
    /// <summary>
    /// Guides by ID; filled once by Init.
    /// </summary>
    private Dictionary<int, PlayGuideConfig> m_Dict = new Dictionary<int, PlayGuideConfig>();
    private string CFGPATH = "PlayGuide_mobile";
    /// <summary>
    /// Array snapshot of the dictionary values, built on the first read of mAllPlayGuides.
    /// </summary>
    private PlayGuideConfig[] m_allPlayGuides;
    public PlayGuideConfigManager()
    {
        Init();
    }

    /// <summary>
    /// Fills the array once, on the first read while the dictionary has entries, in the
    /// dictionary's enumeration order. Later reads return that same array. If no guides were
    /// loaded, it returns null.
    /// </summary>
    public PlayGuideConfig[] mAllPlayGuides
    {
        get
        {
            if (m_allPlayGuides == null && m_Dict.Count > 0)
            {
                int index = 0;
                m_allPlayGuides = new PlayGuideConfig[m_Dict.Count];
                foreach (KeyValuePair<int, PlayGuideConfig> kvp in m_Dict)
                {
                    m_allPlayGuides[index] = kvp.Value;
                    ++index;
                }
            }

            return m_allPlayGuides;
        }
    }

    private void Init()
    {
        var DataArray = CSVHelper.ReadConfigFromCSV(CFGPATH, true);
        foreach (var sc in DataArray)
        {
            // Rows without an ID are skipped entirely, including their sub-entry and links.
            if (string.IsNullOrEmpty(sc["ID"]))
                continue;

            int id = int.Parse(sc["ID"]);
            PlayGuideConfig root;
            // Root-level columns are read only from the first row of each ID; later rows' values
            // for those columns are ignored.
            if (m_Dict.ContainsKey(id))
            {
                root = m_Dict[id];
            }
            else
            {
                root = new PlayGuideConfig();
                root.ID = id;
                root.subConfigs = new List<SubPlayGuideConfig>();
                if (!string.IsNullOrEmpty(sc["Name"]))
                {
                    root.Name = sc["Name"];
                }
                if (!string.IsNullOrEmpty(sc["iconAtlas"]))
                {
                    root.iconAtlas = sc["iconAtlas"];
                }
                if (!string.IsNullOrEmpty(sc["iconName"]))
                {
                    root.iconName = sc["iconName"];
                }
                if (!string.IsNullOrEmpty(sc["linkJumpID"]))
                {
                    root.linkJumpID = int.Parse(sc["linkJumpID"]);
                }
                if (!string.IsNullOrEmpty(sc["scale"]))
                {
                    root.scale = float.Parse(sc["scale"], CultureInfo.InvariantCulture)/100f;
                }

                m_Dict.Add(id, root);
            }


            SubPlayGuideConfig sub = new SubPlayGuideConfig();
            if (!string.IsNullOrEmpty(sc["subID"]))
            {
                sub.subID = int.Parse(sc["subID"]);
            }
            if (!string.IsNullOrEmpty(sc["levelLimit"]))
            {
                sub.levelLimit = int.Parse(sc["levelLimit"]);
            }
            if (!string.IsNullOrEmpty(sc["expainText"]))
            {
                sub.expainText = sc["expainText"];
            }
            if (!string.IsNullOrEmpty(sc["limitStrCount"]))
            {
                sub.limitStrCount = int.Parse(sc["limitStrCount"]);
            }

            // Link column set N (1 to 3) becomes slot N-1. The name cell decides whether the slot
            // is filled, and the other cells of the set only fill fields of that link.
            PlayGuideLink temp = null;
            sub.playguideLinks = new PlayGuideLink[3];
            if (!string.IsNullOrEmpty(sc["linkName1"]))
            {
                temp = new PlayGuideLink();
                temp.name = sc["linkName1"];

                if (!string.IsNullOrEmpty(sc["levelLimit1"]))
                {
                    temp.levelLimit = int.Parse(sc["levelLimit1"]);
                }
                if (!string.IsNullOrEmpty(sc["linkAtlas1"]))
                {
                    temp.atlas = sc["linkAtlas1"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon1"]))
                {
                    temp.icon = sc["linkIcon1"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon1scale"]))
                {
                    temp.iconscale = float.Parse(sc["linkIcon1scale"], CultureInfo.InvariantCulture) / 100f;
                }
                if (!string.IsNullOrEmpty(sc["linkJumpID1"]))
                {
                    temp.jumpsystemId = int.Parse(sc["linkJumpID1"]);
                }

                sub.playguideLinks[0] = temp;
            }
            else
            {
                sub.playguideLinks[0] = null;
            }


            if (!string.IsNullOrEmpty(sc["linkName2"]))
            {
                temp = new PlayGuideLink();
                temp.name = sc["linkName2"];

                if (!string.IsNullOrEmpty(sc["levelLimit2"]))
                {
                    temp.levelLimit = int.Parse(sc["levelLimit2"]);
                }
                if (!string.IsNullOrEmpty(sc["linkAtlas2"]))
                {
                    temp.atlas = sc["linkAtlas2"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon2"]))
                {
                    temp.icon = sc["linkIcon2"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon2scale"]))
                {
                    temp.iconscale = float.Parse(sc["linkIcon2scale"], CultureInfo.InvariantCulture) / 100f;
                }
                if (!string.IsNullOrEmpty(sc["linkJumpID2"]))
                {
                    temp.jumpsystemId = int.Parse(sc["linkJumpID2"]);
                }

                sub.playguideLinks[1] = temp;
            }
            else
            {
                sub.playguideLinks[1] = null;
            }


            if (!string.IsNullOrEmpty(sc["linkName3"]))
            {
                temp = new PlayGuideLink();
                temp.name = sc["linkName3"];

                if (!string.IsNullOrEmpty(sc["levelLimit3"]))
                {
                    temp.levelLimit = int.Parse(sc["levelLimit3"]);
                }
                if (!string.IsNullOrEmpty(sc["linkAtlas3"]))
                {
                    temp.atlas = sc["linkAtlas3"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon3"]))
                {
                    temp.icon = sc["linkIcon3"];
                }
                if (!string.IsNullOrEmpty(sc["linkIcon3scale"]))
                {
                    temp.iconscale = float.Parse(sc["linkIcon3scale"], CultureInfo.InvariantCulture) / 100f;
                }
                if (!string.IsNullOrEmpty(sc["linkJumpID3"]))
                {
                    temp.jumpsystemId = int.Parse(sc["linkJumpID3"]);
                }

                sub.playguideLinks[2] = temp;
            }
            else
            {
                sub.playguideLinks[2] = null;
            }

            // A duplicate subID within one ID is logged but still added, so lookups by subID find
            // the earlier one.
            if (root.subConfigs.Find(x => x.subID == sub.subID) != null)
            {
                Logger.LogError("重复的subID ： " + sub.subID + "  ID :"+ root.ID);
            }
            root.subConfigs.Add(sub);
        }
    }

    /// <summary>
    /// Returns null when either the ID or the subID is unknown. With duplicate subIDs, the first
    /// one added wins.
    /// </summary>
    public SubPlayGuideConfig GetSubPlayGuideCfg(int id, int subid)
    {
        PlayGuideConfig root;
        m_Dict.TryGetValue(id, out root);
        if (root == null)
            return null;
        return root.subConfigs.Find(x => x.subID == subid);
    }

    /// <summary>
    /// Uses the dictionary indexer, so an unknown id throws KeyNotFoundException instead of
    /// returning null.
    /// </summary>
    public PlayGuideConfig GetPlayGuideCfg(int id)
    {
        return m_Dict[id];
    }
}
