/*
 * Loads two tables, transform-monster skill rows and transform-monster info rows, into two lists
 * and answers lookups by a pair of keys. Intance creates the shared manager and calls
 * InitCSVConfig. That method reads the skill table through SkillConfig, then the monster table
 * through MonsterCfg. getTransSkillcfg matches on index and skill level, and
 * getTransMonsterinfoCfg matches on index and star level, each scanning its list in file order.
 * Both lookups need InitCSVConfig to have run, since the lists are null until then.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One skill-level row for a monster index. The three arrays are parallel: slot k holds the skill,
/// the upgrade item and the item count from the columns ending in k+1.
/// </summary>
public class TransSkillConfig
{
    public int monsterindex;
    public UInt32 TransMonsterId;
    public int skillLv;
    public UInt32[] SkillIDs;
    public UInt32[] SkillLvUpNeedItems;
    public UInt32[] NeedItemNums;

    public TransSkillConfig()
    {
        monsterindex = 0;
        TransMonsterId = 0;
        skillLv = 0;
        // Fixed at four slots to match the four numbered column groups. Slots whose cells are
        // blank stay 0.
        SkillIDs = new UInt32[4];
        SkillLvUpNeedItems = new UInt32[4];
        NeedItemNums = new UInt32[4];
    }
}

public class TransMonsterinfoConfig
{
    public int monsterindex;
    public UInt32 TransMonsterId;
    public string MonsterName;
    public string MonsterName2;
    public UInt32 StarLevel;
    public bool IsOpenFourSkill;
    public UInt32 LevelUpNeedItemId;
    public UInt32 NeedItemNum;
    public int AddAttackPer;
    public UInt32 IlluTransTime;
    public UInt32 IlluCDTime;
    public string combo_1;
    public string combo_2;

	/// <summary>
	/// Strings start empty rather than null, and MonsterCfg only overwrites them with non-empty
	/// cells, so the name and combo fields of a parsed row are never null.
	/// </summary>
	public TransMonsterinfoConfig()
	{
        monsterindex = 0;
        TransMonsterId = 0;
        MonsterName = string.Empty;
        MonsterName2 = string.Empty;
        StarLevel = 0;
        IsOpenFourSkill = false;
        LevelUpNeedItemId = 0;
        NeedItemNum = 0;
        AddAttackPer = 0;
        IlluTransTime = 0;
        IlluCDTime = 0;
        combo_1 = string.Empty;
        combo_2 = string.Empty;
	}
}

public class TransConfigManager
{
    private const string SKILLS_FILE = "trans_skill_info_mobile";
    private const string MOUSTERS_FILE = "trans_monster_info_mobile";

    /// <summary>
    /// Both lists are built only by InitCSVConfig and are null before it runs.
    /// </summary>
    protected List<TransSkillConfig> m_monsterSkillList;
    protected List<TransMonsterinfoConfig> monsterInfoList;

    /// <summary>
    /// Public, so a manager made this way has null lists until InitCSVConfig is called.
    /// </summary>
    public TransConfigManager()
	{
        
	}

    private static TransConfigManager _intance = null;
    /// <summary>
    /// The first call builds the manager and loads both tables. Later calls reuse it.
    /// </summary>
    public static TransConfigManager Intance()
    {
        if (_intance == null)
        {
            _intance = new TransConfigManager();
            _intance.InitCSVConfig();
        }
        return _intance;
    }

    public void InitCSVConfig()
    {
        SingleContent[] skills = CSVHelper.ReadConfigFromCSV(SKILLS_FILE, true);
        // A new list replaces the old one, so calling InitCSVConfig again reloads from the file
        // instead of appending.
        m_monsterSkillList = new List<TransSkillConfig>();
        TransSkillConfig config = null;
        for (int i = 0; i < skills.Length; i++)
        {
            config = SkillConfig(skills[i]);
            m_monsterSkillList.Add(config);
        }

        SingleContent[] monsters = CSVHelper.ReadConfigFromCSV(MOUSTERS_FILE, true);
        monsterInfoList = new List<TransMonsterinfoConfig>();
        for (int j = 0; j < monsters.Length;j++ )
        {
            monsterInfoList.Add(MonsterCfg(monsters[j]));
        }
    }

    /// <summary>
    /// Linear scan that returns the first row matching both keys, or null. StarLevel is unsigned,
    /// so both sides are compared as wider signed values and a negative starnum never matches.
    /// </summary>
    public TransMonsterinfoConfig getTransMonsterinfoCfg(int index, int starnum)
    {
        for (int i = 0; i < monsterInfoList.Count; i++)
        {
            if (monsterInfoList[i].monsterindex == index && monsterInfoList[i].StarLevel == starnum)
                return monsterInfoList[i];
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan as above. A row with a blank index or skill_lev cell holds 0 there and
    /// can match a query for 0.
    /// </summary>
    public TransSkillConfig getTransSkillcfg(int index, int skilllevel)
    {
        for (int i = 0; i < m_monsterSkillList.Count;i++ )
        {
            if (m_monsterSkillList[i].monsterindex == index && m_monsterSkillList[i].skillLv == skilllevel)
                return m_monsterSkillList[i];
        }
        return null;
    }

    #region AnalyzeConfig

    /// <summary>
    /// CSV配置解析
    /// </summary>
    /// <param name="sc"></param>
    private TransSkillConfig SkillConfig(SingleContent sc)
    {
        TransSkillConfig config = new TransSkillConfig();
        if (!string.IsNullOrEmpty(sc["index"]))
        {
            config.monsterindex = int.Parse(sc["index"]);
        }
        if (!string.IsNullOrEmpty(sc["monster_typeid"]))
        {
            // Unsigned columns go through uint.Parse, so a negative value such as "-1" throws an
            // overflow error and stops the load.
            config.TransMonsterId = uint.Parse(sc["monster_typeid"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_lev"]))
        {
            config.skillLv = int.Parse(sc["skill_lev"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_typeid_1"]))
        {
            config.SkillIDs[0] = uint.Parse(sc["skill_typeid_1"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_item_1"]))
        {
            config.SkillLvUpNeedItems[0] = uint.Parse(sc["skill_need_item_1"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_itemnum_1"]))
        {
            config.NeedItemNums[0] = uint.Parse(sc["skill_need_itemnum_1"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_typeid_2"]))
        {
            config.SkillIDs[1] = uint.Parse(sc["skill_typeid_2"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_item_2"]))
        {
            config.SkillLvUpNeedItems[1] = uint.Parse(sc["skill_need_item_2"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_itemnum_2"]))
        {
            config.NeedItemNums[1] = uint.Parse(sc["skill_need_itemnum_2"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_typeid_3"]))
        {
            config.SkillIDs[2] = uint.Parse(sc["skill_typeid_3"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_item_3"]))
        {
            config.SkillLvUpNeedItems[2] = uint.Parse(sc["skill_need_item_3"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_itemnum_3"]))
        {
            config.NeedItemNums[2] = uint.Parse(sc["skill_need_itemnum_3"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_typeid_4"]))
        {
            config.SkillIDs[3] = uint.Parse(sc["skill_typeid_4"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_item_4"]))
        {
            config.SkillLvUpNeedItems[3] = uint.Parse(sc["skill_need_item_4"]);
        }
        if (!string.IsNullOrEmpty(sc["skill_need_itemnum_4"]))
        {
            config.NeedItemNums[3] = uint.Parse(sc["skill_need_itemnum_4"]);
        }
        return config;
    }

    private TransMonsterinfoConfig MonsterCfg(SingleContent sc)
    {
        TransMonsterinfoConfig config = new TransMonsterinfoConfig();
        if (!string.IsNullOrEmpty(sc["index"]))
        {
            config.monsterindex = int.Parse(sc["index"]);
        }
        if (!string.IsNullOrEmpty(sc["monster_typeid"]))
        {
            config.TransMonsterId = uint.Parse(sc["monster_typeid"]);
        }
        if (!string.IsNullOrEmpty(sc["monster_name"]))
        {
            // Text cells are copied as they are. A blank cell keeps the empty string set by the
            // constructor.
            config.MonsterName = sc["monster_name"];
        }
        if (!string.IsNullOrEmpty(sc["name2"]))
        {
            config.MonsterName2 = sc["name2"];
        }
        if (!string.IsNullOrEmpty(sc["star_lev"]))
        {
            config.StarLevel = uint.Parse(sc["star_lev"]);
        }
        if (!string.IsNullOrEmpty(sc["is_4thskill_open"]))
        {
            // Any nonzero number turns the fourth skill on: "2" gives true, and only zero gives
            // false.
            config.IsOpenFourSkill = int.Parse(sc["is_4thskill_open"]) == 0 ? false : true;
        }
        if (!string.IsNullOrEmpty(sc["need_item_typeid"]))
        {
            config.LevelUpNeedItemId = uint.Parse(sc["need_item_typeid"]);
        }
        if (!string.IsNullOrEmpty(sc["need_item_num"]))
        {
            config.NeedItemNum = uint.Parse(sc["need_item_num"]);
        }
        if (!string.IsNullOrEmpty(sc["attack_add_per"]))
        {
            config.AddAttackPer = int.Parse(sc["attack_add_per"]);
        }
        if (!string.IsNullOrEmpty(sc["illu_last_time"]))
        {
            config.IlluTransTime = uint.Parse(sc["illu_last_time"]);
        }
        if (!string.IsNullOrEmpty(sc["illu_cd_time"]))
        {
            config.IlluCDTime = uint.Parse(sc["illu_cd_time"]);
        }
        if (!string.IsNullOrEmpty(sc["ComboSpritename_1"]))
        {
            config.combo_1 = sc["ComboSpritename_1"];
        }
        if (!string.IsNullOrEmpty(sc["ComboSpritename_2"]))
        {
            config.combo_2 = sc["ComboSpritename_2"];
        }
        return config;
    }

    #endregion
}
