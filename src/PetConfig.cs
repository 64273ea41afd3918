/// <summary>
/// One pet at one level of its chain (PetConfigManager): stats, skills, costs and icons. prevId is the
/// row above it in the table, nextId the next level's row.
/// </summary>
public class PetConfig
{
    public uint id;
    public uint group_id;
    public uint prevId;
    public uint nextId;
    public string name;
    public string model;
    public float size;
    public float YOffset;
    public int actorCfgId;
    public uint rank;
    public uint level;
    public uint exp;
    public uint hp;
    public uint damage;
    public uint skill_damage;
    public float damage_reduction;
    public float hit;
    public float dodge;
    public float crit_rate;
    public float crit_power;
    public uint attack_id;
    public uint[] skillIdList;
    public E_PROPERTY attr_type_add_owner;
    public float attr_add_owner;
    public float status;
    public uint cost_exp_item;
    public uint bless_add;
    public uint max_bless;
    public uint base_bless;
    public uint success_prab;
    public uint activate_item;
    public uint activate_item_num;
    public uint activate_crystal;
    public string iconBodyAtlas;
    public string iconBodyName;
    public string iconHeadAtlas;
    public string iconHeadName;
    public int petType;
    public string battleSfx;
    public string winSfx;
    public int item_type;
    public int star;
    public int activate_cost_num;
    public int[] evolutionNumList;
}
