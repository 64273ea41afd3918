/// <summary>
/// One item of the item table (ItemConfigManager).
/// </summary>
public class ItemConfig
{
    public uint id;
    public string name;
    public string intro;
    public string icon_atlas;
    public string icon;
    /// <summary>
    /// E_ITEM_TYPE and its sub-kind (weapon kind, gem kind...).
    /// </summary>
    public uint type;
    public uint sub_type;
    public uint quality;
    /// <summary>
    /// The job (E_JOB_TYPE) that may use the item; -1 for every job.
    /// </summary>
    public int class_limit;
    public int level_limit;
    public int stack;
    public uint sell_price;
    /// <summary>
    /// 0 when the item may be destroyed.
    /// </summary>
    public uint destroy_type;
    /// <summary>
    /// The equipment's main property and its base value.
    /// </summary>
    public E_PROPERTY core_type;
    public int core_value;
    /// <summary>
    /// An accessory's skill and the value it adds to it; 0 for none.
    /// </summary>
    public uint effectedSkillID;
    public int effectedSkillVal;
    /// <summary>
    /// A gem's property kind and value.
    /// </summary>
    public int effect;
    public float effect_value;
    /// <summary>
    /// The attached-property set of an equipment (EquipConfigManager) and its refine level.
    /// </summary>
    public uint attach_attr_set_id;
    public uint attach_level;
    /// <summary>
    /// The equipment slot; -1 for items that are not worn.
    /// </summary>
    public int equip_pos;
    /// <summary>
    /// The model part an equipment shows on the avatar; empty for items that show none.
    /// </summary>
    public string avatar_part;
    /// <summary>
    /// The model shown when the item lies on the ground.
    /// </summary>
    public string drop_model;
    /// <summary>
    /// Used at once when picked up (a buff whose ID is script_par1) instead of going to the bag.
    /// </summary>
    public bool is_pick_use;
    public int script_par1;
}
