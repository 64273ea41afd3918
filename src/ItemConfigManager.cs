/*
 * Reads the item CSV and the per-quality attachment-scale CSV into two dictionaries the first time
 * Instance() is called, then answers every lookup from memory. Both tables are filled in one pass
 * before Instance() returns. A row whose number fails to parse throws out of that first call, and
 * because ms_Instance is already set by then, later calls return whatever was loaded before the
 * error.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The item table, loaded on the first Instance() call and looked up by item id, with the table of
/// how far an attached property may grow by item quality.
/// </summary>
public class ItemConfigManager
{
    private const string CSV_PATH = "item_mobile";
    private const string ATTACHMENT_SCALE_CSV_PATH = "itemAttachmentScale_mobile";

    private static ItemConfigManager ms_Instance;

    private Dictionary<uint, ItemConfig> m_Dict = new Dictionary<uint, ItemConfig>();
    private Dictionary<uint, int> m_AttachmentScales = new Dictionary<uint, int>();

    public static ItemConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ItemConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        // Each ItemConfig field is taken from the column of the same name. uint.Parse throws on a
        // negative number, so columns such as type, quality or sell_price must never hold -1,
        // while the int columns may.
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            ItemConfig config = new ItemConfig();
            config.id = uint.Parse(sc["id"]);
            config.name = sc["name"];
            config.intro = sc["intro"];
            config.icon_atlas = sc["icon_atlas"];
            config.icon = sc["icon"];
            config.type = uint.Parse(sc["type"]);
            config.sub_type = uint.Parse(sc["sub_type"]);
            config.quality = uint.Parse(sc["quality"]);
            config.class_limit = int.Parse(sc["class_limit"]);
            config.level_limit = int.Parse(sc["level_limit"]);
            config.stack = int.Parse(sc["stack"]);
            config.sell_price = uint.Parse(sc["sell_price"]);
            config.destroy_type = uint.Parse(sc["destroy_type"]);
            // The cast accepts any integer, so a core_type number with no matching E_PROPERTY
            // member still loads as that raw value.
            config.core_type = (E_PROPERTY)int.Parse(sc["core_type"]);
            config.core_value = int.Parse(sc["core_value"]);
            config.effectedSkillID = uint.Parse(sc["effectedSkillID"]);
            config.effectedSkillVal = int.Parse(sc["effectedSkillVal"]);
            config.effect = int.Parse(sc["effect"]);
            // Only effect_value is parsed with InvariantCulture, so its '.' decimal point reads
            // the same on every device locale.
            config.effect_value = float.Parse(sc["effect_value"], CultureInfo.InvariantCulture);
            config.attach_attr_set_id = uint.Parse(sc["attach_attr_set_id"]);
            config.attach_level = uint.Parse(sc["attach_level"]);
            config.equip_pos = int.Parse(sc["equip_pos"]);
            config.avatar_part = sc["avatar_part"];
            config.drop_model = sc["drop_model"];
            // Only the exact text 1 counts as true; 0, true or 1 with spaces around it all give
            // false.
            config.is_pick_use = sc["is_pick_use"] == "1";
            config.script_par1 = int.Parse(sc["script_par1"]);
            // A repeated id keeps the last row read.
            m_Dict[config.id] = config;
        }

        // One row per item quality: the PROPERTY_ATTACHMENT_SCALE number of its attached properties.
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(ATTACHMENT_SCALE_CSV_PATH, true))
        {
            // A repeated quality likewise keeps its last row.
            m_AttachmentScales[uint.Parse(sc["quality"])] = int.Parse(sc["scale"]);
        }
    }

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public ItemConfig GetItemConfigFromCSV(uint id)
    {
        ItemConfig config;
        m_Dict.TryGetValue(id, out config);
        return config;
    }

    public ItemConfig GetItemConfigFromCSV(int id)
    {
        // A negative id wraps on the cast, so -1 looks up 4294967295.
        return GetItemConfigFromCSV((uint)id);
    }

    /// <summary>
    /// 0 for a quality the table does not name.
    /// </summary>
    public int GetPropertyAttachmentScale(uint quality)
    {
        int scale;
        m_AttachmentScales.TryGetValue(quality, out scale);
        // TryGetValue leaves scale at 0 on a miss, so callers cannot tell a missing quality from
        // one whose row says 0.
        return scale;
    }
}
