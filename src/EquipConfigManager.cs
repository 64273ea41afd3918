/*
 * Loads three equipment CSVs once, on the first Instance() call, and answers lookups on them. Gem
 * holes are kept in a dictionary keyed by item ID. Attached property sets and strengthening levels
 * stay in lists searched field by field, so a lookup walks the list and returns the first match in
 * file order. changeAttachAttrTypeToProp uses none of the tables and maps a gem subtype number to
 * the property it raises.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The equipment tables, loaded on the first Instance() call: the attached property sets, the gem
/// holes and the strengthening levels.
/// </summary>
public class EquipConfigManager
{
    private const string ATTACH_ATTR_SET_CSV_PATH = "equipAttachAttrSet_mobile";
    private const string HOLE_CSV_PATH = "equipHole_mobile";
    private const string LEVELUP_CSV_PATH = "equipLevelup_mobile";

    private static EquipConfigManager ms_Instance;

    /// <summary>
    /// A list because rows are matched on setID and attachID together. With a duplicate pair, the
    /// first row read wins.
    /// </summary>
    private List<EquipAttachAttrSetConfig> m_AttachAttrSets = new List<EquipAttachAttrSetConfig>();
    private Dictionary<uint, EquipHoleConfig> m_HoleDict = new Dictionary<uint, EquipHoleConfig>();
    /// <summary>
    /// Searched by quality, level limit and level together; the first matching row wins.
    /// </summary>
    private List<EquipLevelupConfig> m_Levelups = new List<EquipLevelupConfig>();

    public static EquipConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new EquipConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(ATTACH_ATTR_SET_CSV_PATH, true))
        {
            EquipAttachAttrSetConfig cfg = new EquipAttachAttrSetConfig();
            cfg.setID = uint.Parse(sc["setID"]);
            cfg.attachID = uint.Parse(sc["attachID"]);
            cfg.type = (E_PROPERTY)int.Parse(sc["type"]);
            cfg.quality = uint.Parse(sc["quality"]);
            cfg.upper_limit = int.Parse(sc["upper_limit"]);
            cfg.add_upper_limit = int.Parse(sc["add_upper_limit"]);
            cfg.init_max = int.Parse(sc["init_max"]);
            m_AttachAttrSets.Add(cfg);
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(HOLE_CSV_PATH, true))
        {
            EquipHoleConfig cfg = new EquipHoleConfig();
            cfg.itemID = uint.Parse(sc["itemID"]);
            cfg.maxHole = int.Parse(sc["maxHole"]);
            // The hole stone types are split from the cell and converted to uint.
            cfg.holeStoneTypeList = CSVHelper.ArrayDataConvertToUint(CSVHelper.ConvertToArrayData(sc["holeStoneTypeList"]));
            // A repeated itemID keeps the last row.
            m_HoleDict[cfg.itemID] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(LEVELUP_CSV_PATH, true))
        {
            EquipLevelupConfig cfg = new EquipLevelupConfig();
            cfg.quality = uint.Parse(sc["quality"]);
            cfg.level_limit = int.Parse(sc["level_limit"]);
            cfg.level = uint.Parse(sc["level"]);
            cfg.base_attr_add = float.Parse(sc["base_attr_add"], CultureInfo.InvariantCulture);
            m_Levelups.Add(cfg);
        }
    }

    /// <summary>
    /// The attached property attachID of the set; null when the set has none such.
    /// </summary>
    public EquipAttachAttrSetConfig GetAttachAttrConfigFromCSV(uint uiSetID, uint uiAttachID)
    {
        // List.Find returns null, the reference default, when nothing matches.
        return m_AttachAttrSets.Find(cfg => cfg.setID == uiSetID && cfg.attachID == uiAttachID);
    }

    /// <summary>
    /// Null for an equipment without holes.
    /// </summary>
    public EquipHoleConfig GetEquipHoleConfigFromCSV(uint uiItemID)
    {
        EquipHoleConfig cfg;
        m_HoleDict.TryGetValue(uiItemID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null past the last strengthening level of that quality and level limit.
    /// </summary>
    public EquipLevelupConfig getLevelupConfig(uint uiQuality, int iLevelLimit, uint uiLevel)
    {
        // A linear search, so each call makes a pass over the list.
        return m_Levelups.Find(cfg => cfg.quality == uiQuality && cfg.level_limit == iLevelLimit && cfg.level == uiLevel);
    }

    /// <summary>
    /// The property a gem's effect (E_ITEM_GEM_SUBTYPE) raises; NONE for no effect.
    /// </summary>
    public E_PROPERTY changeAttachAttrTypeToProp(int iAttrType)
    {
        // The int is cast to the gem subtype. A value equal to E_ITEM_GEM_SUBTYPE.HP gives MAX_HP,
        // and any value with no case, named or not, falls to default.
        switch ((E_ITEM_GEM_SUBTYPE)iAttrType)
        {
            case E_ITEM_GEM_SUBTYPE.ATK:
                return E_PROPERTY.ATK;
            case E_ITEM_GEM_SUBTYPE.CRIT:
                return E_PROPERTY.CRI;
            case E_ITEM_GEM_SUBTYPE.CRIT_ADD:
                return E_PROPERTY.CRI_ADD;
            case E_ITEM_GEM_SUBTYPE.DEF:
                return E_PROPERTY.DEF;
            case E_ITEM_GEM_SUBTYPE.DODGE:
                return E_PROPERTY.DODGE;
            case E_ITEM_GEM_SUBTYPE.HIT:
                return E_PROPERTY.HIT;
            case E_ITEM_GEM_SUBTYPE.HP:
                return E_PROPERTY.MAX_HP;
            case E_ITEM_GEM_SUBTYPE.MP:
                return E_PROPERTY.MAX_MP;
            default:
                return E_PROPERTY.NONE;
        }
    }
}
