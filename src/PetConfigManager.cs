/*
 * Loads four mobile CSV tables (pets, soul composition, soul drawing and pet evolution) and
 * answers lookups against them. Instance() creates the single object on first use and runs the
 * four loaders in a fixed order. After that, the getters only read the cached dictionaries and
 * arrays. Pet rows are indexed both by id and by group, and each row that is not level 1 is linked
 * to the row read just before it, so the pet table's row order matters. Evolution rows are kept in
 * file order and found by arithmetic on group and level, using a per-group row count learned while
 * those rows are parsed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;


public class PetConfigManager
{
    private const string PET_CONFIG = "pet_mobile";
    private const string PET_SOUL_COMPOSITE_CONFIG = "petSoulComposite_mobile";
    private const string PET_SOUL_DRAW_CONFIG = "petSoulDraw_mobile";
    private const string PET_EVOLUTION_CONFIG = "PetEvolution_mobile";

    /// <summary>
    /// Group count computed by InitCSVConfig; see the trace there.
    /// </summary>
    private uint m_maxPetGroup;
    public uint MAX_PET_GROUP
    {
        get{return m_maxPetGroup;}
    }

    /// <summary>
    /// Three slots, filled with one soul-draw row per change of soul_type in file order; indexed by
    /// slot position, not by the soul_type value.
    /// </summary>
    private PetSoulDrawConfig[] m_petSoulDrawList;

    /// <summary>
    /// Every evolution row in file order; getEvolutionConfig indexes it as groupId * m_maxLevel +
    /// level.
    /// </summary>
    private PetEvolutionConfig[] m_petEvolutionCfgs;

    /// <summary>
    /// Pet rows by id; a repeated id keeps the last row read.
    /// </summary>
    private Dictionary<uint, PetConfig> m_petConfigs = new Dictionary<uint, PetConfig>();
    /// <summary>
    /// Pet rows by group_id, in file order; a repeated id still adds a second entry to its group
    /// list here.
    /// </summary>
    private Dictionary<uint, List<PetConfig>> m_grouIdConfigs = new Dictionary<uint,List<PetConfig>>();
    /// <summary>
    /// Soul composition rows keyed by composited_soul; a repeated key keeps the last row read.
    /// </summary>
    private Dictionary<uint, PetSoulCompositeConfig> m_petSoulCompositeConfigs = new Dictionary<uint, PetSoulCompositeConfig>();


    /// <summary>
    /// Rows per evolution group, taken as evolution_level + 1 of the last parsed evolution row
    /// whose group_id is below 50. It stays 0 until InitPetEvolutionConfig has run.
    /// </summary>
    private uint m_maxLevel;
    private PetConfigManager() {}

    private static PetConfigManager ms_Instance = null;
    public Dictionary<uint, PetConfig> Dict
    {
        get { return m_petConfigs; }
    }

    /// <summary>
    /// Builds the instance lazily on the first call and runs all loaders before returning it. The
    /// evolution loader must run before any getEvolutionConfig call because it sets m_maxLevel.
    /// </summary>
    public static PetConfigManager Instance() 
    {  
        if (ms_Instance == null) 
        {  
            ms_Instance = new PetConfigManager();  
			ms_Instance.InitCSVConfig();
            ms_Instance.InitSoulCompositeConfig();
            ms_Instance.InitSoulDrawConfig();
            ms_Instance.InitPetEvolutionConfig();
        }  
        return ms_Instance;  
    }  

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public PetConfig GetPetConfig(uint uiID)
    {
        if (this.m_petConfigs.ContainsKey(uiID))
        {
            return this.m_petConfigs[uiID];
        }

        return null;
    }

    /// <summary>
    /// Parses each row of the pet table and fills both indexes. For the group count, groupSize goes
    /// up whenever the row's group_id differs from the current count and is below 90. Rows with
    /// groups 1,1,2,2,3 step it to 1,1,2,2,3, giving m_maxPetGroup = 4. Rows in group 90 or above
    /// never add to the count.
    /// </summary>
    public void InitCSVConfig() //读取以及解析
    {
        SingleContent[] mSC = CSVHelper.ReadConfigFromCSV(PET_CONFIG, true);
        uint groupSize =0;
        uint cur_group_Id =0;
        uint prev_id =0;
        foreach(SingleContent it in mSC)
        {
            PetConfig cfg = AnalyzePetConfig(it);
            // The same object goes into the id index and the group list, so the prevId set next is
            // visible through both.
            m_petConfigs[cfg.id] = cfg;
            // A level-1 row keeps its default prevId. Any other row points back to whatever row
            // was read just before it, so the link means the previous level only when a group's
            // rows follow each other in level order in the file.
            if(cfg.level != 1)
            {
                cfg.prevId = prev_id;
            }
            prev_id = cfg.id;
            if(groupSize != cfg.group_id && cfg.group_id <90)//不显示第90组
            {
                groupSize++;
            }
            cur_group_Id = cfg.group_id;
            if(!m_grouIdConfigs.ContainsKey(cfg.group_id))
            {
                m_grouIdConfigs[cfg.group_id] = new  List<PetConfig>();
            }
            m_grouIdConfigs[cfg.group_id].Add(cfg);

        }
        m_maxPetGroup = groupSize+1;
    }
    /// <summary>
    /// Returns the stored list itself, in file order, or null when the group has no rows; changing
    /// the returned list changes the cache.
    /// </summary>
    public List<PetConfig> GetPetConfigsByGroupId(uint id)
    {
        if(m_grouIdConfigs.ContainsKey(id))
        {
            return m_grouIdConfigs[id];
        }
        return null;
    }

    /// <summary>
    /// Scans the group's rows in file order and returns the first whose skill slot at index is
    /// non-zero, where zero means no skill. index must be 0, 1 or 2 because skillIdList always has
    /// three entries; a larger value throws IndexOutOfRangeException. Returns null for an unknown
    /// group or when no row has that slot set.
    /// </summary>
    public PetConfig GetPetConfigWithSkillIndex(uint groupID, uint index)
    {
        List<PetConfig> configsS = GetPetConfigsByGroupId(groupID);
        if(configsS==null) return null;
        foreach(var petConfig in configsS)
        {
            if(petConfig.skillIdList[index]!=0)
                return petConfig;
        }
        return null;
    }
    

    /// <summary>
    /// Copies one CSV row into a new PetConfig. A blank cell leaves the field at its default. A
    /// non-blank cell that fails to parse throws and stops the whole load. Decimal fields use the
    /// invariant culture, so a '.' decimal point is read the same under every device locale.
    /// </summary>
    private PetConfig AnalyzePetConfig(SingleContent sc)
	{
		PetConfig pc = new PetConfig();
        if(!string.IsNullOrEmpty(sc["Id"])) pc.id = UInt32.Parse(sc["Id"]);
        if(!string.IsNullOrEmpty(sc["group_id"])) pc.group_id =UInt32.Parse(sc["group_id"]);
        if(!string.IsNullOrEmpty(sc["next_Id"])) pc.nextId = UInt32.Parse(sc["next_Id"]);
        if(!string.IsNullOrEmpty(sc["name"])) pc.name = sc["name"];
        if(!string.IsNullOrEmpty(sc["model"])) pc.model = sc["model"];
        if(!string.IsNullOrEmpty(sc["size"])) pc.size = float.Parse(sc["size"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["YOffset"])) pc.YOffset = float.Parse(sc["YOffset"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["actorCfgID"])) pc.actorCfgId = Int32.Parse(sc["actorCfgID"]);
        if(!string.IsNullOrEmpty(sc["rank"])) pc.rank = UInt32.Parse(sc["rank"]);
        if(!string.IsNullOrEmpty(sc["level"])) pc.level = UInt32.Parse(sc["level"]);
        if(!string.IsNullOrEmpty(sc["exp"])) pc.exp = UInt32.Parse(sc["exp"]);
        if(!string.IsNullOrEmpty(sc["hp"])) pc.hp = UInt32.Parse(sc["hp"]);
        if(!string.IsNullOrEmpty(sc["damage"])) pc.damage = UInt32.Parse(sc["damage"]);
        if(!string.IsNullOrEmpty(sc["skill_damage"])) pc.skill_damage = UInt32.Parse(sc["skill_damage"]);
        if(!string.IsNullOrEmpty(sc["damage_reduction_rate"])) pc.damage_reduction = float.Parse(sc["damage_reduction_rate"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["hit"])) pc.hit = float.Parse(sc["hit"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["dodge"])) pc.dodge = float.Parse(sc["dodge"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["crit_rate"])) pc.crit_rate = float.Parse(sc["crit_rate"], CultureInfo.InvariantCulture);
        if(!string.IsNullOrEmpty(sc["crit_power"])) pc.crit_power = float.Parse(sc["crit_power"], CultureInfo.InvariantCulture);
        // Always three skill slots; a blank skill_id_N leaves 0 in slot N-1.
        pc.skillIdList = new uint[3];
        if (!string.IsNullOrEmpty(sc["normal_skill_id"])) pc.attack_id = UInt32.Parse(sc["normal_skill_id"]);
        if (!string.IsNullOrEmpty(sc["skill_id_1"])) pc.skillIdList[0] = UInt32.Parse(sc["skill_id_1"]);
        if (!string.IsNullOrEmpty(sc["skill_id_2"])) pc.skillIdList[1] = UInt32.Parse(sc["skill_id_2"]);
        if (!string.IsNullOrEmpty(sc["skill_id_3"])) pc.skillIdList[2] = UInt32.Parse(sc["skill_id_3"]); 
        // The numeric code is turned into an E_PROPERTY by getPetAttrProp, and unknown codes
        // become NONE.
        if (!string.IsNullOrEmpty(sc["attr_type_add_owner"])) 
        {
            int val = Int32.Parse(sc["attr_type_add_owner"]);
            pc.attr_type_add_owner = getPetAttrProp(val);


        }
        if (!string.IsNullOrEmpty(sc["attr_add_owner"])) pc.attr_add_owner = float.Parse(sc["attr_add_owner"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["status"])) pc.status = float.Parse(sc["status"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["cost_exp_item"])) pc.cost_exp_item = UInt32.Parse(sc["cost_exp_item"]);
        if (!string.IsNullOrEmpty(sc["bless_add"])) pc.bless_add = UInt32.Parse(sc["bless_add"]);
        if (!string.IsNullOrEmpty(sc["max_bless"])) pc.max_bless = UInt32.Parse(sc["max_bless"]);
        if (!string.IsNullOrEmpty(sc["base_bless"])) pc.base_bless = UInt32.Parse(sc["base_bless"]);
        if (!string.IsNullOrEmpty(sc["success_prab"])) pc.success_prab = UInt32.Parse(sc["success_prab"]);
        if (!string.IsNullOrEmpty(sc["activate_cost_item"])) 
        {
            UInt32 cur_item_id = UInt32.Parse(sc["activate_cost_item"]);
            pc.activate_item = cur_item_id;
        }
        if (!string.IsNullOrEmpty(sc["activate_cost_item_num"])) pc.activate_item_num = UInt32.Parse(sc["activate_cost_item_num"]);
        if (!string.IsNullOrEmpty(sc["activate_cost_crystal"])) pc.activate_crystal = UInt32.Parse(sc["activate_cost_crystal"]);
        if (!string.IsNullOrEmpty(sc["icon_atlas"])) pc.iconBodyAtlas = sc["icon_atlas"];
        if (!string.IsNullOrEmpty(sc["icon_name"])) pc.iconBodyName = sc["icon_name"];
        if (!string.IsNullOrEmpty(sc["icon_head_atlas"])) pc.iconHeadAtlas = sc["icon_head_atlas"];
        if (!string.IsNullOrEmpty(sc["icon_head_name"])) pc.iconHeadName = sc["icon_head_name"];
        if (!string.IsNullOrEmpty(sc["petType"])) pc.petType = System.Int32.Parse(sc["petType"]);
        
        if (!string.IsNullOrEmpty(sc["battleSfx"])) pc.battleSfx = sc["battleSfx"];
        if (!string.IsNullOrEmpty(sc["winSfx"])) pc.winSfx = sc["winSfx"];
        if (!string.IsNullOrEmpty(sc["item_type"])) pc.item_type = System.Int32.Parse(sc["item_type"]);
        if (!string.IsNullOrEmpty(sc["star"])) pc.star = System.Int32.Parse(sc["star"]);
        if (!string.IsNullOrEmpty(sc["activate_cost_num"])) pc.activate_cost_num = System.Int32.Parse(sc["activate_cost_num"]);
        // Always 13 slots, evolution_0_num to evolution_12_num, with 0 for blank cells.
        pc.evolutionNumList = new int[13];
        if (!string.IsNullOrEmpty(sc["evolution_0_num"])) pc.evolutionNumList[0] = System.Int32.Parse(sc["evolution_0_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_1_num"])) pc.evolutionNumList[1] = System.Int32.Parse(sc["evolution_1_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_2_num"])) pc.evolutionNumList[2] = System.Int32.Parse(sc["evolution_2_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_3_num"])) pc.evolutionNumList[3] = System.Int32.Parse(sc["evolution_3_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_4_num"])) pc.evolutionNumList[4] = System.Int32.Parse(sc["evolution_4_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_5_num"])) pc.evolutionNumList[5] = System.Int32.Parse(sc["evolution_5_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_6_num"])) pc.evolutionNumList[6] = System.Int32.Parse(sc["evolution_6_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_7_num"])) pc.evolutionNumList[7] = System.Int32.Parse(sc["evolution_7_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_8_num"])) pc.evolutionNumList[8] = System.Int32.Parse(sc["evolution_8_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_9_num"])) pc.evolutionNumList[9] = System.Int32.Parse(sc["evolution_9_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_10_num"])) pc.evolutionNumList[10] = System.Int32.Parse(sc["evolution_10_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_11_num"])) pc.evolutionNumList[11] = System.Int32.Parse(sc["evolution_11_num"]);
        if (!string.IsNullOrEmpty(sc["evolution_12_num"])) pc.evolutionNumList[12] = System.Int32.Parse(sc["evolution_12_num"]);
        return pc;
	}

    //获取到所有精灵等级为1的配置数据
    //并对其进行排序
    public List<PetConfig> GetAllPetFirstLevel()
    {
        // Collects every level-1 row outside groups 90 and above, then orders the rows by
        // group_id. List.Sort is not stable, so rows sharing a group_id come back in no fixed
        // order.
        List<PetConfig> FirstUpConfigList = new List<PetConfig>();
        foreach(KeyValuePair<uint, PetConfig> it in this.m_petConfigs)
        {
            if (it.Value.level == 1 && it.Value.group_id <90)//90组不显示
            {
                FirstUpConfigList.Add(it.Value);
            }
        }

        FirstUpConfigList.Sort(PetConfigSorter);
        return FirstUpConfigList;
    }
    
    /// <summary>
    /// Comparison for List.Sort: ascending group_id only, with no tie-break.
    /// </summary>
    private int PetConfigSorter(PetConfig left, PetConfig right)
    {
        return left.group_id.CompareTo(right.group_id);
    }

    /// <summary>
    /// Maps the table's numeric attribute code, 1 to 31, to its E_PROPERTY. 0, negatives and
    /// anything above 31 give NONE.
    /// </summary>
    private E_PROPERTY getPetAttrProp(int pval)//属性加成
    {
        switch(pval)
        {
            case 1://命中
                return E_PROPERTY.HIT;
            case 2://闪避
                return E_PROPERTY.DODGE;
            case 3://最大生命
                return E_PROPERTY.MAX_HP;
            case 4://最大魔法
                return E_PROPERTY.MAX_MP;
            case 5://格挡
                return E_PROPERTY.BLOCK;
            case 6://暴击
                return E_PROPERTY.CRI;
            case 7://暴击伤害
                return E_PROPERTY.CRI_ADD;
            case 8://掉落几率
                return E_PROPERTY.DROP_RATE;
            case 9://金币收获
                return E_PROPERTY.GOLD_ADD;
            case 10://攻击力
                return E_PROPERTY.ATK;
            case 11://防御力
                return E_PROPERTY.DEF;
            case 12://额外经验
                return E_PROPERTY.EXP_ADD;
            case 13://魔法恢复
                return E_PROPERTY.MP_RECOVER;
            case 14://攻击者魔法恢复
                return E_PROPERTY.ATK_MP_RECOVER;
            case 15://中毒
                return E_PROPERTY.POISON;
            case 16://烧伤
                return E_PROPERTY.BURN;
            case 17://冻结
                return E_PROPERTY.FREEZE;
            case 18://沉默
                return E_PROPERTY.SILENCE;
            case 19://眩晕
                return E_PROPERTY.DAZZLE;
            case 20://减速
                return E_PROPERTY.SLOW;
            case 21://眩晕抗性
                return E_PROPERTY.DAZZLE_PRE;
            case 22://冻结抗性
                return E_PROPERTY.FREEZE_PRE;
            case 23://减速抗性
                return E_PROPERTY.SLOW_PRE;
            case 24://沉默抗性
                return E_PROPERTY.SILENCE_PRE;
            case 25://中毒抗性
                return E_PROPERTY.POISON_PRE;
            case 26://烧伤抗性
                return E_PROPERTY.BURN_PRE;
            case 27://韧性
                return E_PROPERTY.TOUGH;
            case 28://宠物攻击
                return E_PROPERTY.PET_ATK;
            case 29://宠物生命
                return E_PROPERTY.PET_HP;
            case 30://宠物暴击
                return E_PROPERTY.PET_CRI;
            case 31://宠物减伤
                return E_PROPERTY.PET_DMG_REDUCE;


            default:
                return E_PROPERTY.NONE;
        }
    }
    
    /// <summary>
    /// Looks up by the composited soul id and returns null when it is absent.
    /// </summary>
    public PetSoulCompositeConfig GetPetSoulCompositeConfig(uint compositedSoul)
    {
        if (this.m_petSoulCompositeConfigs.ContainsKey(compositedSoul))
        {
            return this.m_petSoulCompositeConfigs[compositedSoul];
        }
        
        return null;
    }
    
    /// <summary>
    /// Each row overwrites any earlier row with the same composited_soul; a row with a blank key is
    /// stored under 0.
    /// </summary>
    public void InitSoulCompositeConfig() 
    {
        SingleContent[] mSC = CSVHelper.ReadConfigFromCSV(PET_SOUL_COMPOSITE_CONFIG, true);

        foreach(SingleContent it in mSC)
        {
            PetSoulCompositeConfig cfg = AnalyzePetSoulCompositeConfig(it);
            m_petSoulCompositeConfigs[cfg.composited_soul] = cfg;
        }

    }

    /// <summary>
    /// Always five fragment slots, soul_fragment_1 to soul_fragment_5, with 0 for blank cells.
    /// </summary>
    private PetSoulCompositeConfig AnalyzePetSoulCompositeConfig(SingleContent sc)
    {
        PetSoulCompositeConfig pc = new PetSoulCompositeConfig();
        pc.soul_fragment = new int[5];
        if (!string.IsNullOrEmpty(sc["composited_soul"])) pc.composited_soul = UInt32.Parse(sc["composited_soul"]);
        if (!string.IsNullOrEmpty(sc["soul_fragment_1"])) pc.soul_fragment[0] = Int32.Parse(sc["soul_fragment_1"]);
        if (!string.IsNullOrEmpty(sc["soul_fragment_2"])) pc.soul_fragment[1] = Int32.Parse(sc["soul_fragment_2"]);
        if (!string.IsNullOrEmpty(sc["soul_fragment_3"])) pc.soul_fragment[2] = Int32.Parse(sc["soul_fragment_3"]);
        if (!string.IsNullOrEmpty(sc["soul_fragment_4"])) pc.soul_fragment[3] = Int32.Parse(sc["soul_fragment_4"]);
        if (!string.IsNullOrEmpty(sc["soul_fragment_5"])) pc.soul_fragment[4] = Int32.Parse(sc["soul_fragment_5"]);
        if (!string.IsNullOrEmpty(sc["exchange_level"])) pc.exchange_level = UInt32.Parse(sc["exchange_level"]);
        return pc;
    }
    
    /// <summary>
    /// soulType is a slot position from 0 to 2, in first-appearance order, not the soul_type value
    /// from the table. Returns null for 3 or more, and also for a slot that no type filled.
    /// </summary>
    public PetSoulDrawConfig GetPetSoulDrawConfig(uint soulType)
    {
        int cnt = this.m_petSoulDrawList.Length;
        if ((int)soulType < cnt)
        {
            return this.m_petSoulDrawList[(int)soulType];
        }
        
        return null;
    }

    
    /// <summary>
    /// Keeps only the first row of each run of equal soul_type and stores these rows into the three
    /// slots in order. For example, rows with types 1,1,2,3 fill the slots with the first type-1
    /// row, the type-2 row and the type-3 row. prevType starts at 0, so leading rows whose
    /// soul_type is 0 are not stored.
    /// </summary>
    public void InitSoulDrawConfig() 
    {
        SingleContent[] mSC = CSVHelper.ReadConfigFromCSV(PET_SOUL_DRAW_CONFIG, true);

        int sum = mSC.Length;
        this.m_petSoulDrawList = new PetSoulDrawConfig[3];
        int arrIdx = 0;

        PetSoulDrawConfig cfg = null;
        uint prevType = 0;
        
        for (int i = 0; i < sum; ++i)
        {
            cfg = AnalyzePetSoulDrawConfig(mSC[i]);
            if (cfg.soul_type != prevType)
            {
                this.m_petSoulDrawList[arrIdx] = cfg;
                ++arrIdx;
                prevType = cfg.soul_type;
            }
        }
    }
    
    private PetSoulDrawConfig AnalyzePetSoulDrawConfig(SingleContent sc)
    {
        PetSoulDrawConfig pc = new PetSoulDrawConfig();
        if (!string.IsNullOrEmpty(sc["soul_type"])) pc.soul_type = UInt32.Parse(sc["soul_type"]);
        if (!string.IsNullOrEmpty(sc["level_require_of_start"])) pc.level_require_of_start = UInt32.Parse(sc["level_require_of_start"]);
        if (!string.IsNullOrEmpty(sc["draw_count"])) pc.draw_count = UInt32.Parse(sc["draw_count"]);
        if (!string.IsNullOrEmpty(sc["plunder_count"])) pc.plunder_count = UInt32.Parse(sc["plunder_count"]);
        return pc;
    }

    /// <summary>
    /// Stores every evolution row in file order; parsing each row also updates m_maxLevel.
    /// </summary>
    private void InitPetEvolutionConfig()
    {
        SingleContent[] mSC = CSVHelper.ReadConfigFromCSV(PET_EVOLUTION_CONFIG, true);
        
        this.m_petEvolutionCfgs = new PetEvolutionConfig[mSC.Length];

        int index = 0;
        foreach (var sc in mSC)
        {
            PetEvolutionConfig cfg = AnalyzePetEvolutionConfig(sc);
            this.m_petEvolutionCfgs[index] = cfg;
            index++;
        }
    }
    /// <summary>
    /// Treats the evolution table as group-major blocks of m_maxLevel rows starting at group 0.
    /// With m_maxLevel 6, group 2 level 3 gives index 2*6+3 = 15. When the index is past the end,
    /// groups 99, 98 and 97 map to the last, second-to-last and third-to-last rows, and any other
    /// group gets row 0.
    /// </summary>
    public PetEvolutionConfig getEvolutionConfig(uint groupId, uint level)
    {
        int size = this.m_petEvolutionCfgs.Length;
        uint lp = groupId*m_maxLevel + level;
        if (lp>=size)
        {
            if(groupId==99)
            {
                return this.m_petEvolutionCfgs[size-1];
            }
            else if(groupId==98)
            {
                return this.m_petEvolutionCfgs[size-2];
            }
            else if(groupId == 97)
            {
                return this.m_petEvolutionCfgs[size-3];
            }
            return this.m_petEvolutionCfgs[0];
        }
        return this.m_petEvolutionCfgs[lp];
    }


    /// <summary>
    /// Copies one evolution row. The three colour fields are multiplied by 1/255, so a channel
    /// written as 255 becomes 1.0 and one written as 51 becomes 0.2. The param field is kept
    /// unscaled.
    /// </summary>
    private PetEvolutionConfig AnalyzePetEvolutionConfig(SingleContent sc)
    {
        PetEvolutionConfig cfg = new PetEvolutionConfig();
        if(!string.IsNullOrEmpty(sc["group_id"])) cfg.group_id = Int32.Parse(sc["group_id"]);
        if (!string.IsNullOrEmpty(sc["petid_start"])) cfg.petid_start = Int32.Parse( sc["petid_start"]);
        if (!string.IsNullOrEmpty(sc["petid_end"])) cfg.petid_end = Int32.Parse(sc["petid_end"]);
        if (!string.IsNullOrEmpty(sc["evolution_level"])) cfg.evoluation_level = Int32.Parse(sc["evolution_level"]);
        if (!string.IsNullOrEmpty(sc["quality"])) cfg.quality = Int32.Parse(sc["quality"]);
        if (!string.IsNullOrEmpty(sc["hp_base"])) cfg.hp_base = float.Parse(sc["hp_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["damage_base"])) cfg.damage_base = float.Parse(sc["damage_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["skill_damage_base"])) cfg.skill_damage_base = float.Parse(sc["skill_damage_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["damage_reduction_rate_base"])) cfg.damage_reduction_rate_base = float.Parse(sc["damage_reduction_rate_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["hit_base"])) cfg.hit_base = float.Parse(sc["hit_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["dodge_base"])) cfg.dodge_base = float.Parse(sc["dodge_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["crit_rate_base"])) cfg.crit_rate_base = float.Parse(sc["crit_rate_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["crit_power_base"])) cfg.crit_power_base = float.Parse(sc["crit_power_base"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["hp_factor"])) cfg.hp_factor = float.Parse(sc["hp_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["damage_factor"])) cfg.damage_factor = float.Parse(sc["damage_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["skill_damage_factor"])) cfg.skill_damage_factor = float.Parse(sc["skill_damage_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["damage_reduction_rate_factor"])) cfg.damage_reduction_rate_factor = float.Parse(sc["damage_reduction_rate_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["hit_factor"])) cfg.hit_factor = float.Parse(sc["hit_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["dodge_factor"])) cfg.dodge_factor = float.Parse(sc["dodge_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["crit_rate_factor"])) cfg.crit_rate_factor = float.Parse(sc["crit_rate_factor"], CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(sc["crit_power_factor"])) cfg.crit_power_factor = float.Parse(sc["crit_power_factor"], CultureInfo.InvariantCulture);

        if( !string.IsNullOrEmpty( sc["Texture"])) cfg.FlowTexture = sc["Texture"];
        float colorTran = 1.0f/255.0f;
        if( !string.IsNullOrEmpty( sc["FlowColor"])) cfg.FlowColor = FlowLightConfigManager._ParseVec4Field(sc, "FlowColor")* colorTran;
       
        if( !string.IsNullOrEmpty( sc["BaseColor"])) cfg.BaseColor = FlowLightConfigManager._ParseVec4Field(sc, "BaseColor")*colorTran;
        if( !string.IsNullOrEmpty( sc["RimColor"])) cfg.RimColor = FlowLightConfigManager._ParseVec4Field(sc, "RimColor")*colorTran;
        if( !string.IsNullOrEmpty( sc["param"])) cfg.Param = FlowLightConfigManager._ParseVec4Field(sc, "param");

        // Only rows below group 50 set m_maxLevel, and each one overwrites the last, so the final
        // such row in the file decides it. A zero evolution_level there makes it 1, and that case
        // is logged.
        if(cfg.group_id < 50) 
        {
            m_maxLevel = (uint)cfg.evoluation_level + 1;
            if(m_maxLevel ==1)
            {
                Logger.Log("3333333333");
            }
        }
        return cfg;
    }

}
