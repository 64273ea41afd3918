/*
 * Wraps one inventory item for the UI, pairing its static ItemConfig (Cfg) with the item message
 * itemMsgRef to answer gameplay checks and build display strings. refreshStones and
 * refreshAttaches unpack bit-packed message fields into GemSlots and Attaches, and most text
 * builders read those arrays, so both refresh calls must run after Cfg and itemMsgRef are set.
 * Attribute numbers pass through PropertyForShow, where scaleProperty yields rounded display
 * values and tuneProperty rounded real values, each with per-property rules. GetAttachAttrValues
 * also refills the cached maxAtt, maxAttPro and isMaxAttPro that GetAllAttachExplain and the
 * matching getters read. The item type, subtype, quality and property enums that config numbers
 * are cast into are declared alongside.
 */
using UnityEngine;
using System;

/// <summary>
/// 逻辑层接口
/// </summary>
public class UIItem : SimpleUIItem
{
    /// <summary>
    /// Named item ids for other code to compare against; changing a value changes which item every
    /// reference denotes.
    /// </summary>
    public const uint COINID = 65535;
    public const uint BLUECRTSTANID = 65534;
    public const uint REDCRYSTANID = 65529;
    public const uint SEENID = 65533;
    public const uint HONORID = 65532;
    public const uint EXPID = 65530;
    public const uint LOWPETSOUL = 12004;
    public const uint MIDDLEPETSOUL = 12005;
    public const uint HIGHPETSOUL = 12006;
    public const uint MAYASTONE = 12009;
    public const uint MEDALID = 65527;
    public const uint UNIONCONTRIBUTIONID = 65526;
    public const uint REVIVECOIN = 134;
    public const uint CONSTELLATIONFRAGMENT = 65528; // 星座制作的材料
    public const uint ACTIONPOINT = 12015;
    public const uint RAIDITEM = 12013;
    public const uint WINGSOULID = 12008;
    public const uint HORNID = 12011;
    public const uint ADDCOPYCOUNTKEY = 12044;
    public const uint SHENZHUJUANID = 12068;
    public const uint MINGYUNZHUANPANADDDICE = 12071;
    public const uint BLOODYCASTLE_WIPE = 12079;
    public const uint DEVIL_RAIDITEM = 12080;
    public const uint SACREDSEAL = 65524;

    public BagType bagType;
    /// <summary>
    /// ItemColorSprite reads this to pick a background; only BAG and EQUIP produce a sprite name,
    /// any other region yields an empty string.
    /// </summary>
    public E_ITEMOP_REGION_CSharp itemRegion;
    /// <summary>
    /// Per-attach marker strings, index-aligned with Attaches and rebuilt by GetAttachAttrValues;
    /// null until that method first runs.
    /// </summary>
    private string[] isMaxAttPro = null;
    /// <summary>
    /// Scaled maximum of the first non-percentage attach, or -1 when there is none; reset and
    /// recomputed on every GetAttachAttrValues call.
    /// </summary>
    private float maxAtt = -1;
    /// <summary>
    /// Same as maxAtt but for the first attach whose type falls in the isAttPro percentage range.
    /// </summary>
    private float maxAttPro = -1;

	public UIItem()
	{
		Index=-1;
        IsBind = false;
	}

    /// <summary>
    /// 物品类型
    /// </summary>
    public int Type
    {
        get;
        set;
    }

    /// <summary>
    /// 是否为绑定物品
    /// </summary>
    public bool IsBind
    {
        get;
        set;
    }

    /// <summary>
    /// 位置
    /// </summary>
    public int gridPos
    {
        get;
        set;
    }

    /// <summary>
    /// Filled by refreshStones with one entry per socket from the hole config; stays null until
    /// that runs for an item that has a hole config.
    /// </summary>
    public UIGemSlot[] GemSlots
    {
        get;
        set;
    }

    /// <summary>
    /// When built by AnalysisAttachs this always has five entries, with null where the packed entry
    /// was empty; null until refreshAttaches finds attach data.
    /// </summary>
    public ItemAttach[] Attaches
    {
        get;
        set;
    }

    public ItemInMsg_CSharp itemMsgRef
    {
        get;
        set;
    }
    /// <summary>
    /// 物品的冷却时间
    /// </summary>
    public float LockEndTime
    {
        get;
        set;
    }
    /// <summary>
    /// 物品被选中
    /// </summary>
    public bool UISelected
    {
        get;
        set;
    }

    public bool InGemslot
    {
        get;
        set;
    }

    /// <summary>
    /// Cached score; any value of zero or below is treated as not yet computed.
    /// </summary>
    private int m_evaluation
    {
        get;
        set;
    }

    /// <summary>
    /// Read lazily: a cached score of zero or below calls refreshEvaluation, which hands this item
    /// to BagManager.getEquipEvaluation, and whatever was stored through the setter is returned. A
    /// score that stays at zero therefore triggers that refresh on every read.
    /// </summary>
    public int Evaluation
    {
        get 
        {
            if (m_evaluation <= 0)
            {
                refreshEvaluation();
            }
            return m_evaluation;
        }
        set
        {
            m_evaluation = value;
        }
    }

    public void refreshEvaluation()
    {
        BagManager.Instance().getEquipEvaluation(this);
    }

    /// <summary>
    /// Items without a config are never treated as equipment; otherwise the answer is
    /// GUIHelper.IsEquip's.
    /// </summary>
    public bool isEquip()
    {
        if (Cfg == null)
        {
            return false;
        }
        else
        {
            return GUIHelper.IsEquip(Cfg);
        }
    }

    /// <summary>
    /// Weight of one attach, found by attach id inside the item's attach set; a missing config
    /// gives 0. For example an attach whose config type is MAX_HP weighs 4, and one of type
    /// GOLD_ADD weighs 2.
    /// </summary>
    private int GetPerAttacheEvaluateion(uint _attachID)
    {
        EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, _attachID);
        if (config == null)
        {
            return 0;
        }
        switch (config.type)
        {
            case E_PROPERTY.HIT:   
            case E_PROPERTY.DODGE: 
                {
                    return 3;  
                }
            case E_PROPERTY.MAX_HP:
                {
                    return 4;
                }
            case E_PROPERTY.MAX_MP:
                {
                    return 2; 
                }
            case E_PROPERTY.CRI: 
            case E_PROPERTY.CRI_ADD:
            case E_PROPERTY.BLOCK:
                {
                    return 3;  
                }
            case E_PROPERTY.DROP_RATE:
            case E_PROPERTY.GOLD_ADD:
            case E_PROPERTY.EXP_ADD:  
                {
                    return 2;  
                }
            case E_PROPERTY.ATK_ADD: 
            case E_PROPERTY.DEF_ADD: 
                {
                    return 4;   
                }
            case E_PROPERTY.MP_RECOVER:
            case E_PROPERTY.ATK_MP_RECOVER:
                {
                    return 2; 
                }
            case E_PROPERTY.POISON: 
            case E_PROPERTY.BURN:
            case E_PROPERTY.FREEZE:
            case E_PROPERTY.SILENCE:
            case E_PROPERTY.DAZZLE:
            case E_PROPERTY.SLOW:
            case E_PROPERTY.POISON_PRE:
            case E_PROPERTY.BURN_PRE:
            case E_PROPERTY.FREEZE_PRE:
            case E_PROPERTY.SILENCE_PRE:
            case E_PROPERTY.DAZZLE_PRE:
            case E_PROPERTY.SLOW_PRE:
            // The status-effect cases fall into the default branch, so they weigh 0 like any
            // property not listed.
            default:
                {
                    return 0;   
                }
        }

    }

    /// <summary>
    /// A class_limit of -1 lets every job use the item; otherwise it must equal the local player's
    /// JobType. Cfg must be non-null.
    /// </summary>
    public bool IsMyClass()
    {
        if (Cfg.class_limit == MyPlayerInfo.Instance().JobType || Cfg.class_limit == -1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Stackable only when the config's stack size is above 1; a stack of 0 or 1 counts as not
    /// stackable.
    /// </summary>
    public bool IsCanStack()
    {
        if (this.Cfg.stack > 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Bit 0 of itemFlags is the bind flag: flags 3 (binary 11) or 1 give bound, flags 2 gives
    /// unbound. itemMsgRef must be set first.
    /// </summary>
    public void checkBind()
    {
        this.IsBind = ((this.itemMsgRef.itemFlags & 1) == 1) ? true : false;
    }

    /// <summary>
    /// Reads bit 1 of itemFlags, since &gt;&gt; binds tighter than &amp;: flags 2 or 3 give true,
    /// flags 1 gives false.
    /// </summary>
    public bool IsAttach
    {
        get
        {
            return ((this.itemMsgRef.itemFlags >> 1 & 1) == 1) ? true : false;
        }
    }

    /// <summary>
    /// Returns the raw stones field of the message, the same field refreshStones unpacks into gem
    /// sockets.
    /// </summary>
    public uint EndLiftTime
    {
        get
        {
            return itemMsgRef.stones;
        }
    }

    /// <summary>
    /// Rebuilds GemSlots from the packed stones field, one byte per socket with socket 0 in the
    /// lowest byte. When no hole config exists for the item id, GemSlots is left as it was.
    /// </summary>
    public void refreshStones()
    {
        EquipHoleConfig cfghole = EquipConfigManager.Instance().GetEquipHoleConfigFromCSV(Cfg.id);
        if (cfghole == null)
        {
            return;
        }
        // Allocated only when still null; later calls overwrite the existing entries in place with
        // fresh UIGemSlot objects.
        if (GemSlots == null)
        {
            GemSlots = new UIGemSlot[cfghole.maxHole];
        }
        UIGemSlot gemSlot = null;

        // As an int the top byte's bit 7 becomes the sign bit, and >> on int copies it; the masks
        // applied below discard those copied bits, so the decoded flag and id are unaffected.
        int iStones = (int)itemMsgRef.stones;
        for (int i = 0; i < cfghole.maxHole; i++)
        {
            gemSlot = new UIGemSlot();
            // Bit 7 of socket i's byte is the unlock flag and the low 7 bits are the gem id. For
            // example stones 0x85 gives socket 0 unlocked with gem id 5, and 0x0300 gives socket 1
            // locked with gem id 3.
            gemSlot.UnLock = ((iStones >> (i * 8 + 7)) & 1) == 1 ? true : false ;
            gemSlot.GemID = (uint)(iStones >> (i * 8) & 127);
            // The config lookup runs for every socket; GetGemDetailExplain later skips slots whose
            // lookup produced no config.
            gemSlot.cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(gemSlot.GemID);
            GemSlots[i] = gemSlot;
        }
    }

    /// <summary>
    /// When the message or its attach array is missing, Attaches keeps whatever it held before.
    /// </summary>
    public void refreshAttaches()
    {
        if (itemMsgRef != null && itemMsgRef.itemAttach != null)
        {
            this.Attaches = UIItem.AnalysisAttachs(itemMsgRef, this.Cfg);
        }
    }

    /// <summary>
    /// The job limit is checked before the level limit, so an item failing both shows only the job
    /// hint. class_limit -1 passes every job, and level must be at least level_limit, e.g. level 40
    /// fails a limit of 45.
    /// </summary>
    public bool JobCanEquip(int jobID, int level, bool needHintBox = false)
    {
        if (jobID != this.Cfg.class_limit && this.Cfg.class_limit != -1)
        {
            if (needHintBox)
            {
                Helper.ShowOpHint(1001012, new object[0]);
            }
            return false;
        }
        if (level < this.Cfg.level_limit)
        {
            if (needHintBox)
            {
                Helper.ShowOpHint(1001013, new object[0]);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// True while real time since startup is still below LockEndTime.
    /// </summary>
    public bool checkIsLock()
    {
        return Time.realtimeSinceStartup < this.LockEndTime;
    }

    /// <summary>
    /// destroy_type 0 forbids selling whatever the price; otherwise a sell_price above 0 is
    /// required.
    /// </summary>
    public bool CanSell
    {
        get
        {
            if (this.Cfg.destroy_type == 0u)
            {
                return false;
            }
            return (this.Cfg.sell_price > 0u) ? true : false;
        }
    }
    /// <summary>
    /// Uses the same destroy_type gate as CanSell, then only weapons, armour and accessories
    /// qualify.
    /// </summary>
    public bool CanDecompose
    {
        get
        {
            if (this.Cfg.destroy_type == 0u)
            {
                return false;
            }
            switch ((E_ITEM_TYPE)this.Cfg.type)
            {
                case E_ITEM_TYPE.WEAPON:
                case E_ITEM_TYPE.EQUIP:
                case E_ITEM_TYPE.ACCESSORY:
                    return true;
                default:
                    return false;
            }
        }
    }
    /// <summary>
    /// Price times Count computed in uint arithmetic, then cast to int; e.g. sell_price 50 with
    /// Count 3 gives 150.
    /// </summary>
    public int SellValue
    {
        get
        {
            return (int)(this.Cfg.sell_price * (uint)this.Count);
        }
    }

    public void ClearSelected()
    {
        this.UISelected = false;
    }

    /// <summary>
    /// Level 7 and above, or types other than 1 to 3 (WEAPON, EQUIP, ACCESSORY), give false, as
    /// does quality above 2 (Blue and up). For an item of the player's own job it is true only if
    /// the same equip slot already holds an item whose Evaluation is at least this one's; items for
    /// other jobs pass on type and quality alone.
    /// </summary>
    public bool IsUnderPurpleItem()
    {
        if (this.Level >= 7)
        {
            return false;
        }
        if (this.Cfg.type == 2u || this.Cfg.type == 3u || this.Cfg.type == 1u)
        {
            if (this.Cfg.quality > 2u)
            {
                return false;
            }
            if (this.Cfg.class_limit == MyPlayerInfo.Instance().JobType)
            {
                // Compared with the item currently in the same equip slot; an empty slot makes the
                // result false.
                UIItem equipByPos = BagManager.Instance().getEquipByPos(this.EquipSlot);
                if (equipByPos == null)
                {
                    return false;
                }
                if (equipByPos.Evaluation < this.Evaluation)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Value first, then title, joined by one space.
    /// </summary>
    public string GetAllBasicAttributeInfo()
    {
        string basicAttributeInfo = string.Empty;
        basicAttributeInfo = GetBasicAttributeValue() + " " + GetBasicAttributeTitle();
        return basicAttributeInfo;
    }

    /// <summary>
    /// For accessories with a linked skill, the value has the form skill part, underscore, core
    /// value, and the title is a template with {0} and {1}; the two halves fill that template. If
    /// the value does not split into exactly two parts the result stays empty. Accessories without
    /// a skill and all other items get title, space, value.
    /// </summary>
    public string GetAccessoryAttributeInfo()
    {
        string basicAttributeInfo = string.Empty;
        if (Cfg.type == (uint)E_ITEM_TYPE.ACCESSORY && Cfg.effectedSkillID != 0)
        {
            string attr = GetBasicAttributeValue();
            if (attr.Contains("_"))
            {
                string[] attrs = attr.Split('_');
                if (attrs != null && attrs.Length == 2)
                {
                    basicAttributeInfo = string.Format(GetBasicAttributeTitle(), attrs[0], attrs[1]);
                }
            }
        }
        else
        {
            basicAttributeInfo = GetBasicAttributeTitle()+" "+GetBasicAttributeValue();
        }
        return basicAttributeInfo;
    }

    /// <summary>
    /// Uses the same split but keeps only the core-value half and prefixes the core property name,
    /// dropping the skill text. For example a skill value 12 with core 30 gives the core property
    /// name followed by 30; items without a skill use the whole value string.
    /// </summary>
    public string GetAccessoryBasicAttrInfoNotShowSkillInfo()
    {
        string basicAttributeInfo = GetBasicAttributeValue();
        if (Cfg.type == (uint)E_ITEM_TYPE.ACCESSORY && Cfg.effectedSkillID != 0)
        {
            basicAttributeInfo = GetBasicAttributeValue();
            if (basicAttributeInfo.Contains("_"))
            {
                string[] attrs = basicAttributeInfo.Split('_');
                if (attrs != null && attrs.Length == 2)
                {
                    basicAttributeInfo =attrs[1];
                }
            }
        }
       

        return convertCoreProp(Cfg.core_type) + " " + basicAttributeInfo;
    }

    /// <summary>
    /// 取得物品的基本属性
    /// </summary>
    public string GetBasicAttributeTitle()
    {
        return GetBasicExplain((E_ITEM_TYPE)Cfg.type);
    }

    /// <summary>
    /// Accessories show their raw core_value, prefixed by a table string, effectedSkillVal and an
    /// underscore when a skill is linked. Gems show effect_value scaled under GEM rules. Other
    /// items multiply core_value by (1 + base_attr_add) from the level-up row for quality,
    /// level_limit and Level - 1, truncating; e.g. core 100 with base_attr_add 0.25 gives 125.
    /// Without a row the raw core_value is shown.
    /// </summary>
    public string GetBasicAttributeValue()
    {
        if (Cfg.type == (uint)E_ITEM_TYPE.ACCESSORY)
        {
            String str=string.Empty;
            if (Cfg.effectedSkillID != 0)
            {
                str = GUIHelper.ParseStringTable(1050002) + Cfg.effectedSkillVal.ToString() + "_";
            }

            str += Cfg.core_value.ToString();
            return str;
        }

        // This row is fetched for every non-accessory, including gems, whose branch below does not
        // use it.
        EquipLevelupConfig config = EquipConfigManager.Instance().getLevelupConfig(Cfg.quality, Cfg.level_limit, (uint)(Level - 1));
        int coreValue = 0;
        if (Cfg.type == (uint)(E_ITEM_TYPE.GEM))
        {
            E_PROPERTY att = EquipConfigManager.Instance().changeAttachAttrTypeToProp(Cfg.effect);
            float attvalue = PropertyForShow.scaleProperty(Cfg.effect_value, E_PropertyScaleType.GEM, (uint)att);
            coreValue = (int)(attvalue);
        }
        else if (config != null)
        {
            int basevalue = Cfg != null ? Cfg.core_value : 0;
            coreValue = (int)(basevalue * (1 + config.base_attr_add)); 
        }
        else
        {
            coreValue = Cfg != null ? Cfg.core_value : 0;
        }
        return coreValue.ToString();
    }

    /// <summary>
    /// Maps a gem subtype to the property it raises; NULL and unknown subtypes give NONE.
    /// </summary>
    private E_PROPERTY effectToProperty(E_ITEM_GEM_SUBTYPE type)
    {
        switch (type)
        {
            case E_ITEM_GEM_SUBTYPE.HIT:
                return E_PROPERTY.HIT;
            case E_ITEM_GEM_SUBTYPE.DODGE:
                return E_PROPERTY.DODGE;
            case E_ITEM_GEM_SUBTYPE.HP:
                return E_PROPERTY.MAX_HP;
            case E_ITEM_GEM_SUBTYPE.MP:
                return E_PROPERTY.MAX_MP;
            case E_ITEM_GEM_SUBTYPE.CRIT:
                return E_PROPERTY.CRI;
            case E_ITEM_GEM_SUBTYPE.CRIT_ADD:
                return E_PROPERTY.CRI_ADD;
            case E_ITEM_GEM_SUBTYPE.ATK:
                return E_PROPERTY.ATK;
            case E_ITEM_GEM_SUBTYPE.DEF:
                return E_PROPERTY.DEF;
            default:
                return E_PROPERTY.NONE;
        }
    }

    /// <summary>
    /// Returns the label shown beside the core value. For accessories with a linked skill it
    /// returns a format template whose {0} takes the skill text and {1} the core value, which
    /// GetAccessoryAttributeInfo fills.
    /// </summary>
    private string GetBasicExplain(E_ITEM_TYPE type)
    {
        switch (type)
        {
            case E_ITEM_TYPE.WEAPON:
            case E_ITEM_TYPE.EQUIP:
                return convertCoreProp(Cfg.core_type);
            case E_ITEM_TYPE.WING:
                return GUIHelper.ParseStringTable(1050003);//"飞行速度";
            case E_ITEM_TYPE.ACCESSORY:
                string haveALIASE = string.Empty;
                if (Cfg.effectedSkillID != 0)
                {
                    ReactSkillConfig SkillCfg = SkillConfigManager.Instance().GetSkillConfig(Cfg.effectedSkillID);
                    haveALIASE = string.Format("“{0}”", GUIHelper.GetSkillName(SkillCfg.Name)) + "\n{0}\n" + convertCoreProp(Cfg.core_type) + " {1}";
                }
                else
                {
                    haveALIASE =  convertCoreProp(Cfg.core_type);
                }
                return haveALIASE;

            case E_ITEM_TYPE.GEM:
                return GetGemSubExplain();
            case E_ITEM_TYPE.RESOURCE:
                return GUIHelper.ParseStringTable(1050004);
            case E_ITEM_TYPE.QUEST:
                return GUIHelper.ParseStringTable(1050005);
            case E_ITEM_TYPE.MISC:
                return string.Empty;
            case E_ITEM_TYPE.NULL:
                return GUIHelper.ParseStringTable(1050006);
            case E_ITEM_TYPE.ELECOMS:
                return GUIHelper.ParseStringTable(1050007); //电商物品
            default:
                return string.Empty;
        }
    }

    private string convertCoreProp( E_PROPERTY coreType)
    {
        return GUIHelper.ConvertRealProperty(coreType);
    }

    /// <summary>
    /// 取得所有附加属性的信息字符串
    /// </summary>
    public string GetAllAttachExplain()
    {
        string allAttachValue = string.Empty;
        if (Attaches == null)
        {
            allAttachValue = GUIHelper.ParseStringTable(1001017);
        }
        else
        {
            string[] attachTitles = GetAttachAttrTitles();
            string[] attachValues = GetAttachAttrValues();
            // A newline goes before every line except the first written one, so null attaches
            // leave no blank lines.
            bool frist = false;
            for (int i = 0; i < Attaches.Length; i++)
            {
                if (Attaches[i] == null)
                {
                    continue;
                }
                if (frist) allAttachValue += "\n"; else frist = true;
                switch (LocalizationRectiflerBase.CurLocaliztionType)
                {
                    case E_LocalizationType.Korean:
                        allAttachValue += attachTitles[i];
                        allAttachValue = allAttachValue + attachValues[i] + "  ";
                        break;
                    default:
                        allAttachValue = allAttachValue + attachValues[i] + "  ";
                        allAttachValue += attachTitles[i];
                        break;
                }
                if (isMaxAttPro != null)
                {
                    allAttachValue += isMaxAttPro[i];
                }
            }
            // -1 means no attach of that kind was found, so its max line is left out.
            if (maxAttPro != -1)
            {
                allAttachValue += GUIHelper.ParseStringTable(1050008) + maxAttPro.ToString() + ")";
            }
            if (maxAtt != -1)
            {
                allAttachValue += GUIHelper.ParseStringTable(1050009) + maxAtt.ToString() + ")";
            }
        }
        return allAttachValue;
    }

    /// <summary>
    /// 取得装备附加属性的最大值
    /// </summary>
    public string[] GetAttachLimitValues()
    {
        if (Attaches.Length > 0)
        {
            string[] limitValues = new string[Attaches.Length];
            for (int i = 0; i < Attaches.Length; i++)
            {
                if (Attaches[i] == null)
                {
                    continue;
                }
                EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(this.Cfg.attach_attr_set_id, Attaches[i].attachID);
                int valueMax = config.upper_limit + config.add_upper_limit * this.itemMsgRef.itemLev;
                limitValues[i] = GUIHelper.SetQulityAttrColor(valueMax.ToString(), (int)config.quality);
            }
            return limitValues;
        }
        return null;
    }

    /// <summary>
    /// 取得装备上所有附加属性名，以‘\n’间隔
    /// </summary>
    public string GetAllAttachAttrTitles()
    {
        string value = string.Empty;
        if (GetAttachAttrTitles() != null)
        {
            int len = GetAttachAttrTitles().Length;
            if (len > 0)
            {
                for (int i = 0; i < len; i++)
                {
                    value += GetAttachAttrTitles()[i];
                    if (i != len - 1)
                        value += "\n";
                }
            }
        }
        return value;
    }


    /// <summary>
    /// One coloured property name per slot, index-aligned with Attaches; null attaches and attaches
    /// without a config leave null entries. Returns null when there are no attaches.
    /// </summary>
    public string[] GetAttachAttrTitles()
    {
        if (Attaches != null && Attaches.Length > 0)
        {
            string[] titles = new string[Attaches.Length];
            for (int i = 0; i < Attaches.Length; i++)
            {
                if (Attaches[i] == null)
                {
                    continue;
                }
                EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(this.Cfg.attach_attr_set_id, Attaches[i].attachID);
                if (config != null)
                    titles[i] = GUIHelper.SetQulityAttrColor(GUIHelper.ConvertProperty((int)config.type, false), (int)config.quality);
            }
            return titles;
        }
        return null;
    }

    /// <summary>
    /// Values cached by the last GetAttachAttrValues call; -1 before any call or when no matching
    /// attach existed.
    /// </summary>
    public float AttMax
    {
        get
        {
            return maxAtt;
        }
    }

    public float AttProMax
    {
        get
        {
            return maxAttPro;
        }
    }
    public string[] IsMaxAttProStrs
    {
        get
        {
            return isMaxAttPro;
        }
    }

    /// <summary>
    /// Builds '+value' strings index-aligned with Attaches and, as a side effect, resets and
    /// refills the max caches. The first non-percentage attach sets maxAtt and the first percentage
    /// attach sets maxAttPro, each from config.init_max scaled under REFINE rules with the attach
    /// quality and the item's attach_level.
    /// </summary>
    public string[] GetAttachAttrValues()
    {

        if (Attaches != null && Attaches.Length > 0)
        {
            ItemAttach attach = null;
            maxAtt = -1;
            maxAttPro = -1;
            string[] Values = new string[Attaches.Length];
            isMaxAttPro = new string[Attaches.Length];
            for (int i = 0; i < Attaches.Length; i++)
            {
                attach = Attaches[i];
                if (attach == null)
                {
                    continue;
                }
                EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, attach.attachID);
                if (maxAtt == -1 && !isAttPro(config.type))
                {
                    float _init_max = config.init_max;
                    maxAtt = (int)PropertyForShow.scaleProperty(_init_max, E_PropertyScaleType.REFINE, (uint)attach.attachType, config.quality, Cfg.attach_level);
                }
                if (maxAttPro == -1 && isAttPro(config.type))
                {
                    float _init_max = config.init_max;
                    maxAttPro = (int)PropertyForShow.scaleProperty(_init_max, E_PropertyScaleType.REFINE, (uint)attach.attachType, config.quality, Cfg.attach_level);
                }

                float zoomValue = PropertyZoomIn(Cfg, itemMsgRef, attach);
                // Exact float equality works here because both values come out of scaleProperty,
                // which rounds to whole numbers.
                isMaxAttPro[i] = zoomValue == maxAtt ? "(Max)" : string.Empty;
                if (!string.IsNullOrEmpty(isMaxAttPro[i]))
                {
                    isMaxAttPro[i] = GUIHelper.SetQulityAttrColor(isMaxAttPro[i], (int)config.quality);
                }
                // The shown number is the rounded display value cast to int with a '+' in front,
                // e.g. '+32'.
                Values[i] = GUIHelper.SetQulityAttrColor("+" + ((int)zoomValue).ToString(), (int)config.quality);
            }
            return Values;
        }
        return null;
    }

    /// <summary>
    /// Percentage properties are those whose E_PROPERTY value lies in the inclusive range
    /// MIN_HP_RATIO to DROP_RATE, so the enum's ordering decides membership.
    /// </summary>
    private bool isAttPro(E_PROPERTY atttype)
    {
        if ((int)atttype >= (int)E_PROPERTY.MIN_HP_RATIO && (int)atttype <= (int)E_PROPERTY.DROP_RATE)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 取得物品的类型
    /// </summary>
    public string GetTypeExplain()
    {
        switch ((E_ITEM_TYPE)Cfg.type)
        {
            case E_ITEM_TYPE.WEAPON:
                return GUIHelper.ParseStringTable(1050010);
            case E_ITEM_TYPE.EQUIP:
                return GetArmorSubExplain();
            case E_ITEM_TYPE.ACCESSORY:
                return GetAccessorySubExplain();
            case E_ITEM_TYPE.WING:
                return GetWingSubExplain();
            case E_ITEM_TYPE.GEM:
                return GUIHelper.ParseStringTable(1050011);//"宝石";
            case E_ITEM_TYPE.MISC:
                return GUIHelper.ParseStringTable(1050012);
            case E_ITEM_TYPE.QUEST:
                return GUIHelper.ParseStringTable(1050013);//"任务";
            case E_ITEM_TYPE.RESOURCE:
                return GUIHelper.ParseStringTable(1050004);
            case E_ITEM_TYPE.ELECOMS:
                return GUIHelper.ParseStringTable(1050007);//"电商"; //电商物品
            default:
                return "????";
        }
    }

    /// <summary>
    /// Each subtype helper casts Cfg.sub_type into the enum for one item type and falls back to
    /// '????'; the same number means different subtypes per type, so the caller must already know
    /// the item type.
    /// </summary>
    private string GetWeaponSubExplain()
    {
        switch ((E_WEAPON_SUBTYPE)Cfg.sub_type)
        {
            case E_WEAPON_SUBTYPE.SWORD:
                return GUIHelper.ParseStringTable(1050014);//"剑";
            case E_WEAPON_SUBTYPE.STAVES:
                return GUIHelper.ParseStringTable(1050015);//"杖";
            case E_WEAPON_SUBTYPE.BOWS:
                return GUIHelper.ParseStringTable(1050016);//"弓";
            default:
                return "????";
        }
    }

    /// <summary>
    /// Misc subtypes; unknown values give '????'.
    /// </summary>
    private string GetMicsSubExplain()
    {
        switch ((E_ITEM_MISC_SUBTYPE)Cfg.sub_type)
        {
            case E_ITEM_MISC_SUBTYPE.BLESS:
                return GUIHelper.ParseStringTable(1050017);//"祝福类道具";
            case E_ITEM_MISC_SUBTYPE.GIFT:
                return GUIHelper.ParseStringTable(1050018);//"礼品类道具";
            case E_ITEM_MISC_SUBTYPE.POTION:
                return GUIHelper.ParseStringTable(1050019);//"恢复类药水";
            case E_ITEM_MISC_SUBTYPE.SOUL:
                return GUIHelper.ParseStringTable(1050020);//"宠物魂晶";
            case E_ITEM_MISC_SUBTYPE.SPEAKER:
                return GUIHelper.ParseStringTable(1050021);//"扬声器";
            case E_ITEM_MISC_SUBTYPE.STIVE:
                return GUIHelper.ParseStringTable(1050022);//"活力类药水";
            case E_ITEM_MISC_SUBTYPE.GODCASTMATERIAL:
                return GUIHelper.ParseStringTable(1050023);
            case E_ITEM_MISC_SUBTYPE.PUNCHER:
                return GUIHelper.ParseStringTable(1050024);//"装备打孔器";
            default:
                return "????";
        }
    }

    /// <summary>
    /// Resource subtypes; unknown values give '????'.
    /// </summary>
    private string GetResSubExplain()
    {
        switch ((E_ITEM_RES_SUBTYPE)Cfg.sub_type)
        {
            case E_ITEM_RES_SUBTYPE.BLUE_CRYSTAL:
                return GUIHelper.ParseStringTable(1050025);//"蓝色水晶";
            case E_ITEM_RES_SUBTYPE.FAME:
                return GUIHelper.ParseStringTable(1050026);//"声望";
            case E_ITEM_RES_SUBTYPE.GOLD:
                return GUIHelper.ParseStringTable(1050027);//"金钱";
            case E_ITEM_RES_SUBTYPE.HONOR:
                return GUIHelper.ParseStringTable(1050028);//"荣誉";
            case E_ITEM_RES_SUBTYPE.KNOWLEDGE:
                return GUIHelper.ParseStringTable(1050029);
            case E_ITEM_RES_SUBTYPE.RED_CRYSTAL:
                return GUIHelper.ParseStringTable(1050030);//"红色水晶";
            case E_ITEM_RES_SUBTYPE.Medal:
                return GUIHelper.ParseStringTable(1050031);//"勋章";
            default:
                return "????";
        }
    }

    private string GetArmorSubExplain()
    {
        switch ((E_ARMOR_SUBTYPE)Cfg.sub_type)
        {
            case E_ARMOR_SUBTYPE.CHEST:
                return GUIHelper.ParseStringTable(1050032);//"胸甲";
            case E_ARMOR_SUBTYPE.GLOVE:
                return GUIHelper.ParseStringTable(1050033);//"护腕";
            case E_ARMOR_SUBTYPE.HELMET:
                return GUIHelper.ParseStringTable(1050034);//"头盔";
            case E_ARMOR_SUBTYPE.SHOE:
                return GUIHelper.ParseStringTable(1050035);//"鞋子";
            default:
                return "????";
        }
    }

    private string GetAccessorySubExplain()
    {
        switch ((E_ACCESSORY_SUBTYPE)Cfg.sub_type)
        {
            case E_ACCESSORY_SUBTYPE.NECK:
                return GUIHelper.ParseStringTable(1050036);//"项链";
            case E_ACCESSORY_SUBTYPE.RING:
                return GUIHelper.ParseStringTable(1050037);//"指环";
            default:
                return "????";
        }
    }

    private string GetWingSubExplain()
    {
        switch ((E_WING_SUBTYPE)Cfg.sub_type)
        {
            case E_WING_SUBTYPE.DEVIL:
                return GUIHelper.ParseStringTable(1050038);//"魔族系";
            case E_WING_SUBTYPE.INSECT:
                return GUIHelper.ParseStringTable(1050039);//"昆虫系";
            case E_WING_SUBTYPE.ANGEL:
                return GUIHelper.ParseStringTable(1050040);//"天使系";
            default:
                return "????";
        }
    }

    /// <summary>
    /// Reached through GetBasicExplain, where it serves as the basic-attribute title for gems.
    /// </summary>
    private string GetGemSubExplain()
    {
        switch ((E_ITEM_GEM_SUBTYPE)Cfg.sub_type)
        {
            case E_ITEM_GEM_SUBTYPE.ATK:
                return GUIHelper.ParseStringTable(1050041);
            case E_ITEM_GEM_SUBTYPE.CRIT:
                return GUIHelper.ParseStringTable(1050042);
            case E_ITEM_GEM_SUBTYPE.CRIT_ADD:
                return GUIHelper.ParseStringTable(1050043);
            case E_ITEM_GEM_SUBTYPE.DEF:
                return GUIHelper.ParseStringTable(1050044);
            case E_ITEM_GEM_SUBTYPE.DODGE:
                return GUIHelper.ParseStringTable(1050045);
            case E_ITEM_GEM_SUBTYPE.HIT:
                return GUIHelper.ParseStringTable(1050046);
            case E_ITEM_GEM_SUBTYPE.HP:
                return GUIHelper.ParseStringTable(1050047);
            case E_ITEM_GEM_SUBTYPE.MP:
                return GUIHelper.ParseStringTable(1050048);
            default:
                return "????";
        }
    }

    /// <summary>
    /// Returns the same intro text as GetItemExplain.
    /// </summary>
    public string GetDescribe()
    {
        return Cfg.intro;
    }

    /// <summary>
    /// White, Red and any unlisted quality return an empty tag.
    /// </summary>
    private string GetEquipQulityTag()
    {
        switch ((E_UI_ITEMS_QUALITY)Cfg.quality)
        {
            case E_UI_ITEMS_QUALITY.Green:
                return GUIHelper.ParseStringTable(1050049);//"<精制>";
            case E_UI_ITEMS_QUALITY.Blue:
                return GUIHelper.ParseStringTable(1050050);//"<稀有>";
            case E_UI_ITEMS_QUALITY.Purple:
                return GUIHelper.ParseStringTable(1050051);//"<传奇>";
            case E_UI_ITEMS_QUALITY.Gold:
                return GUIHelper.ParseStringTable(1050052);//"<史诗>";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 取得物品的说明
    /// </summary>
    public string GetItemExplain()
    {
        return Cfg.intro;
    }
 
    /// <summary>
    /// 取得物品使用的职业说明
    /// </summary>
    public string GetJob()
    {
        string ret = string.Empty;
        switch ((E_JOB_TYPE)Cfg.class_limit)
        {
            case E_JOB_TYPE.ARCHER:
                ret = GUIHelper.ParseStringTable(1050053);//"<射手>";
                break;
            case E_JOB_TYPE.WARRIOR:
                ret = GUIHelper.ParseStringTable(1050054);//"<战士>";
                break;
            case E_JOB_TYPE.MAGICIAN:
                ret = GUIHelper.ParseStringTable(1050055);//"<魔导师>";
                break;
            case E_JOB_TYPE.CIKE:
                ret = GUIHelper.ParseStringTable(1050056);//"<刺客>";
                break;
            default:
                ret = string.Empty;
                break;
        }
        return ret;
    }

    /// <summary>
    /// Static variant of GetGemSubExplain that takes the subtype directly, with its own table
    /// entries and '???' fallback; every call is logged.
    /// </summary>
    public static string GetGemTypeStr(uint gemType)
    {
        Logger.Log("GetGemTypeStr" + gemType);
        switch ((E_ITEM_GEM_SUBTYPE)gemType)
        {
            case E_ITEM_GEM_SUBTYPE.ATK:
                return GUIHelper.ParseStringTable(1050057);
            case E_ITEM_GEM_SUBTYPE.CRIT:
                return GUIHelper.ParseStringTable(1050058);
            case E_ITEM_GEM_SUBTYPE.CRIT_ADD:
                return GUIHelper.ParseStringTable(1050059);
            case E_ITEM_GEM_SUBTYPE.DEF:
                return GUIHelper.ParseStringTable(1050060);
            case E_ITEM_GEM_SUBTYPE.DODGE:
                return GUIHelper.ParseStringTable(1050061);
            case E_ITEM_GEM_SUBTYPE.HIT:
                return GUIHelper.ParseStringTable(1050062);
            case E_ITEM_GEM_SUBTYPE.HP:
                return GUIHelper.ParseStringTable(1050063);
            case E_ITEM_GEM_SUBTYPE.MP:
                return GUIHelper.ParseStringTable(1050064);
            default:
                return "???";
        }
    }

    /// <summary>
    /// One 'name: value' line per non-null attach, using real values from PropertyReal rather than
    /// display values, with the whole line coloured by the attach quality.
    /// </summary>
    public string GetDetailAttachProperty()
    {
        string value = string.Empty;
        if (Attaches != null && Attaches.Length > 0)
        {
            bool frist = false;
            for (int i = 0; i < Attaches.Length; i++)
            {
                ItemAttach ath = Attaches[i];
                if (ath == null)
                {
                    continue;
                }
                string valueTemp = string.Empty;
                if (frist)
                {
                    valueTemp += "\n";
                }
                else
                {
                    frist = true;
                }
                valueTemp += GUIHelper.ConvertProperty((int)ath.attachType, false) + ": ";
                valueTemp += GUIHelper.ConvertRealShowValue(ath.attachType, PropertyReal(Cfg, itemMsgRef, ath));
                EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, ath.attachID);
                valueTemp = GUIHelper.SetQulityAttrColor(valueTemp, (int)config.quality);
                value += valueTemp;
            }
        }
        return value;
    }

    /// <summary>
    /// Lists only unlocked sockets whose gem has a config, as 'name: value'. The gem's effect is
    /// mapped through effectToProperty and then passed to tuneProperty with quality and level 0.
    /// </summary>
    public string GetGemDetailExplain()
    {
        string value = string.Empty;
        if (GemSlots == null)
        {
            return value;
        }
        if (GemSlots.Length > 0)
        {
            bool frist = true;
            for (int i = 0; i < GemSlots.Length; i++)
            {
                UIGemSlot slot = GemSlots[i];
                if (!slot.UnLock)
                {
                    continue;
                }
                if (slot.cfg == null)
                {
                    continue;
                }
                if (!frist)
                {
                    value += "\n";
                }
                else
                {
                    frist = false;
                }
                value += slot.cfg.name + ": ";
                E_PROPERTY att = effectToProperty((E_ITEM_GEM_SUBTYPE)slot.cfg.effect);
                float attvalue = PropertyForShow.tuneProperty(slot.cfg.effect_value, E_PropertyScaleType.GEM, (uint)att, 0, 0);
                value += GUIHelper.ConvertRealShowValue(att, attvalue);
            }
        }
        return value;
    }

    /// <summary>
    /// Decodes five packed ushort entries: high byte is the attach id, low byte the value, e.g.
    /// 0x0A1E gives id 10 and value 30. Zero entries and entries with id 0 stay null, so the result
    /// always has length 5 with gaps; itemAttach must hold at least five entries. A missing config
    /// keeps the attach with a default attachType and logs a warning.
    /// </summary>
    public static ItemAttach[] AnalysisAttachs(ItemInMsg_CSharp itemMsgRef, ItemConfig Cfg)
    {

        ItemAttach[] result = new ItemAttach[5];
        for (int i = 0; i < 5; i++)
        {
            ushort temp = itemMsgRef.itemAttach[i];
            if (temp != 0)
            {
                ItemAttach ath = new ItemAttach();
                ath.attachID = (uint)(temp >> 8);
                ath.attachValue = (temp & 255u);
                if (ath.attachID != 0u)
                {
                    EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, ath.attachID);
                    if (config != null)
                    {
                        ath.attachType = config.type;
                    }
                    else
                    {
                        Logger.LogWarning("EquipAttachAttrSetConfig can not find , setid :" + Cfg.attach_attr_set_id + ", attachID :" + ath.attachID);
                    }
                    result[i] = ath;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 装备显示缩放
    /// </summary>
    public static float PropertyZoomIn(ItemConfig Cfg, ItemInMsg_CSharp itemMsgRef, ItemAttach ath)
    {
        // Display value: the raw attach value run through scaleProperty with REFINE rules, the
        // attach config's quality and the item's attach_level.
        EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, ath.attachID);
        float value = PropertyForShow.scaleProperty(ath.attachValue, E_PropertyScaleType.REFINE, (uint)ath.attachType, config.quality, Cfg.attach_level);
        return value;
    }

    /// <summary>
    /// 真实物品属性
    /// </summary>
    public static float PropertyReal(ItemConfig Cfg, ItemInMsg_CSharp itemMsgRef, ItemAttach ath)
    {
        // Same inputs as PropertyZoomIn but through tuneProperty, which keeps the listed
        // properties unscaled and divides all others by 1000.
        EquipAttachAttrSetConfig config = EquipConfigManager.Instance().GetAttachAttrConfigFromCSV(Cfg.attach_attr_set_id, ath.attachID);
        float value = PropertyForShow.tuneProperty(ath.attachValue, E_PropertyScaleType.REFINE, (uint)ath.attachType, config.quality, Cfg.attach_level);
        return value;
    }

    /// <summary>
    /// 物品槽的颜色
    /// </summary>
    public string ItemColorSprite
    {
        // Bag items use the middle background. Equipped accessories use the small one, weapons and
        // non-glove armour the middle one, gloves the big one; any other region or type gives an
        // empty string.
        get
        {
            string str = string.Empty;
            if (itemRegion == E_ITEMOP_REGION_CSharp.BAG)
            {
                str = GetItemMiddleBG();
            }
            else if (itemRegion == E_ITEMOP_REGION_CSharp.EQUIP)
            {
                if (Cfg.type == (uint)E_ITEM_TYPE.ACCESSORY)
                {
                    str = GetItemSmallBG();
                }
                else if (Cfg.type == (uint)E_ITEM_TYPE.WEAPON)
                {
                    str = GetItemMiddleBG();
                }
                else if (Cfg.type == (uint)E_ITEM_TYPE.EQUIP)
                {
                    if (Cfg.sub_type == (uint)E_ARMOR_SUBTYPE.GLOVE)
                    {
                        str = GetItemBigBG();
                    }
                    else
                    {
                        str = GetItemMiddleBG();
                    }
                }
            }
            return str;
        }
    }

    /// <summary>
    /// Builds a temporary UIItem only to reuse ItemColorSprite for a bare config and region.
    /// </summary>
    public static string GetItemColorSprite(ItemConfig cfg, E_ITEMOP_REGION_CSharp _iremRegion)
    {
        UIItem item = new UIItem();
        item.Cfg = cfg;
        item.itemRegion = _iremRegion;
        return item.ItemColorSprite;
    }

    public string GetItemSmallBG()
    {
        return GetItemMiddleQualityBG(Cfg.quality);
    }

    public string GetItemMiddleBG()
    {
        return GetItemMiddleQualityBG(Cfg.quality);
    }

    /// <summary>
    /// Qualities outside White to Gold, including Red and 0, fall back to the default-case sprite.
    /// </summary>
    public static string GetItemMiddleQualityBG(uint quality)
    {
        switch ((E_UI_ITEMS_QUALITY)quality)
        {
            case E_UI_ITEMS_QUALITY.White:
                return "zhuangbeidi1hese";
            case E_UI_ITEMS_QUALITY.Green:
                return "zhuangbeidi1lvse";
            case E_UI_ITEMS_QUALITY.Blue:
                return "zhuangbeidi1lanse";
            case E_UI_ITEMS_QUALITY.Purple:
                return "zhuangbeidi1";
            case E_UI_ITEMS_QUALITY.Gold:
                return "zhuangbeidi1huangse";
            default:
                return "itemdi_64";
        }
    }

    /// <summary>
    /// Unlike the middle variant, unknown qualities return an empty name.
    /// </summary>
    public string GetItemBigBG()
    {
        switch ((E_UI_ITEMS_QUALITY)Cfg.quality)
        {
            case E_UI_ITEMS_QUALITY.White:
                return "zhuangbeidi3hese";
            case E_UI_ITEMS_QUALITY.Green:
                return "zhuangbeidilvse";
            case E_UI_ITEMS_QUALITY.Blue:
                return "zhuangbeidi3lanse";
            case E_UI_ITEMS_QUALITY.Purple:
                return "zhuangbeidi3zise";
            case E_UI_ITEMS_QUALITY.Gold:
                return "zhuangbeidi3huangse";
            default:
                return string.Empty;
        }
    }

}

/// <summary>
/// COUNT equals 4, the number of values before it, rather than a region of its own.
/// </summary>
public enum E_ITEMOP_REGION_CSharp
{
    IDLE,
    EQUIP,
    BAG,
    STORAGE,
    COUNT
}

/// <summary>
/// Numbered from 0, so Cfg.type 1, 2 and 3 are WEAPON, EQUIP and ACCESSORY, the values
/// IsUnderPurpleItem tests literally.
/// </summary>
public enum E_ITEM_TYPE  : uint
{
    NULL,
    WEAPON,
    EQUIP,
    ACCESSORY,
    WING,
    GEM,
    RESOURCE,
    QUEST,
    MISC,
    ELECOMS,
    COUNT
}

/// <summary>
/// The subtype enums all start with NULL at 0 and are read from the same Cfg.sub_type field, so a
/// number's meaning depends on the item type.
/// </summary>
public enum E_WEAPON_SUBTYPE
{
    NULL,
    SWORD,
    STAVES,
    BOWS
}

public enum E_ARMOR_SUBTYPE
{
    NULL,
    CHEST,
    GLOVE,
    HELMET,
    SHOE
}

public enum E_ACCESSORY_SUBTYPE
{
    NULL,
    NECK,
    RING
}

public enum E_WING_SUBTYPE
{
    NULL,
    DEVIL,
    INSECT,
    ANGEL
}

public enum E_ITEM_GEM_SUBTYPE
{
    NULL,
    ATK,
    CRIT,
    CRIT_ADD,
    DEF,
    DODGE,
    HIT,
    HP,
    MP
}

public enum E_ITEM_RES_SUBTYPE
{
    NULL,
    BLUE_CRYSTAL,
    FAME,
    GOLD,
    HONOR,
    KNOWLEDGE,
    RED_CRYSTAL,
    //勋章
    Medal
}

public enum E_ITEM_MISC_SUBTYPE
{
    NULL,
    BLESS,
    GIFT,
    POTION,
    SOUL,
    SPEAKER,
    STIVE,
    GODCASTMATERIAL,
    PUNCHER
}

public enum E_ELEMENT_SUBTYPE
{
    NULL,
    SPIRIT,
    ENTRUST,
    BUILDING,
    ERINGACTION
}

/// <summary>
/// Starts at 1, so quality 2 is Green and 3 is Blue; a quality of 0 matches no member and reaches
/// the default branches.
/// </summary>
public enum E_UI_ITEMS_QUALITY
{
    White = 1,
    Green,
    Blue,
    Purple,
    Gold,
    Red
}

public enum eImportantItemType {
	NULL,         //null
	AWEEN_EGG   =20004,
	TMAP       =20005,
	BMAP       =20006,     //BMAP
	NEST_MAP   =20007,     //窝地图
	NEST_MAP_2 =20008,     //窝地图
	CASE000    =20009,
	CASE001    =20010,
	CASE002    =20011,
	CASE003    =20024,
	NEW_YEAR_WIFE=20272,
	NEW_BOX_0	=20276,
	NEW_BOX_1	=20277,
	NEW_BOX_2	=20278,
	NEW_BOX_3	=20279,
	NEW_BOX_4	=20280,
	NEW_BOX_5	=20281,
};

/// <summary>
/// Explicit values leave gaps at 27 to 29 and at 42 to 43, so the values are not contiguous.
/// </summary>
public enum AttachedPropertyDefine
{
	PROPERTY_HIT =1, //命中
	PROPERTY_DODGE=2, //回避
	PROPERTY_MAX_HP=3, //生命上限
	PROPERTY_MAX_MP=4,//法力上限
	PROPERTY_CRI=5, //暴击率  已经没有
	PROPERTY_CRI_ADD=6, //暴击伤害
	PROPERTY_BLOCK=7, //格挡
	PROPERTY_DROP_RATE=8,   //掉落几率增加
	PROPERTY_GOLD_ADD=9, //金币掉落加倍
	PROPERTY_EXP_ADD=10,	//经验掉落加倍
	PROPERTY_ATK_ADD=11, //攻击力增加
	PROPERTY_DEF_ADD=12, //防御力增加
	PROPERTY_MP_RECOVER=13, //法力自然回复
	PROPERTY_ATK_MP_RECOVER=14, //使用技能回复法力值
	PROPERTY_POISON=15, //中毒
	PROPERTY_BURN=16, //燃烧
	PROPERTY_FREEZE=17,//冰冻
	PROPERTY_SILENCE=18,//沉默
	PROPERTY_DAZZLE=19, //眩晕
	PROPERTY_SLOW=20,//缓慢
	PROPERTY_POISON_PRE=21,//中毒
	PROPERTY_BURN_PRE=22,//燃烧
	PROPERTY_FREEZE_PRE=23,//冰冻
	PROPERTY_SILENCE_PRE=24,//沉默
	PROPERTY_DAZZLE_PRE=25,//眩晕
	PROPERTY_SLOW_PRE=26,//缓慢
	PROPERTY_MIN_HP_RATIO=30,//生命恢复(百分比)
	PROPERTY_MIN_MP_RATIO=31,//法力恢复(百分比)
	PROPERTY_HIT_RATIO=32, //命中(百分比)
	PROPERTY_DODGE_RATIO=33,  //回避(百分比)
	PROPERTY_MAX_HP_RATIO=34,//生命上限(百分比)
	PROPERTY_MAX_MP_RATIO=35,//法力上限(百分比)
	PROPERTY_CRI_ADD_RATIO=36,//暴击伤害(百分比)
	PROPERTY_CRI_RATIO=37, //暴击率(百分比) 已经没有
	PROPERTY_ATK_RATIO=38,//攻击力(百分比)
	PROPERTY_DEF_RATIO =39,//防御力(百分比)
	PROPERTY_BLOCK_RATIO=40,//格挡(百分比)
	PROPERTY_DROP_RATIO=41,  //掉落几率(百分比)
	PROPERTY_QUALITY_NUM =44
};

/// <summary>
/// scaleProperty produces display values and tuneProperty real values; both finish with
/// Mathf.Round, which rounds halves to the even neighbour.
/// </summary>
public class PropertyForShow
{
    /// <summary>
    /// 装备显示缩放
    /// </summary>
    public static float scaleProperty(float value, E_PropertyScaleType scaleType, uint att, uint quality = 0, uint level = 0)
    {
        float tarvalue = value;
        switch ((E_PROPERTY)att)
        {
            case E_PROPERTY.HIT:	//命中
            case E_PROPERTY.DODGE://回避
            case E_PROPERTY.MAX_HP:
            case E_PROPERTY.MAX_MP://魔法力
            case E_PROPERTY.POISON:
            case E_PROPERTY.BURN:
            case E_PROPERTY.FREEZE:
            case E_PROPERTY.SILENCE:
            case E_PROPERTY.DAZZLE:
            case E_PROPERTY.SLOW:
            case E_PROPERTY.POISON_PRE:
            case E_PROPERTY.BURN_PRE:
            case E_PROPERTY.FREEZE_PRE:
            case E_PROPERTY.SILENCE_PRE:
            case E_PROPERTY.DAZZLE_PRE:
            case E_PROPERTY.SLOW_PRE:
                //判断影响范围
                switch ((PROPERTY_ATTACHMENT_SCALE)ItemConfigManager.Instance().GetPropertyAttachmentScale(quality))
                {
                    case PROPERTY_ATTACHMENT_SCALE.SCALE_TEN_TWENTY://10～20%
                        tarvalue *= (10 + level) * 0.01f;
                        break;
                    case PROPERTY_ATTACHMENT_SCALE.SCALE_TEN_FORTY://10～40%
                        tarvalue *= (10 + level * 3) * 0.01f;
                        break;
                    case PROPERTY_ATTACHMENT_SCALE.SCALE_TEN_FIFTH://10~150%
                        tarvalue *= (10 + level * 14) * 0.01f;
                        break;
                    case PROPERTY_ATTACHMENT_SCALE.SCALE_TEN_NINETY://10~90%
                        tarvalue *= (10 + level * 8) * 0.01f;
                        break;
                    case PROPERTY_ATTACHMENT_SCALE.SCALE_TEN_SEVENTH://10%-70%
                        tarvalue *= (10 + level * 6) * 0.01f;
                        break;

                }
                break;
            case E_PROPERTY.CRI:    // 暴击率
                // For example 2500 becomes 2.5, which Mathf.Round turns into 2.
                tarvalue = tarvalue / 1000.0f;
                break;
        }
        return Mathf.Round(tarvalue);
    }

    /// <summary>
    /// 附魔物品展示
    /// </summary>
    public static float tuneProperty(float value, E_PropertyScaleType scaleType, uint att, uint quality = 0, uint level = 0)
    {
        float tarvalue = value;
        switch ((E_PROPERTY)att)
        {
            case E_PROPERTY.HIT:	//命中
            case E_PROPERTY.DODGE://回避
            case E_PROPERTY.MAX_HP:
            case E_PROPERTY.MAX_MP://魔法力
            case E_PROPERTY.POISON:
            case E_PROPERTY.BURN:
            case E_PROPERTY.FREEZE:
            case E_PROPERTY.SILENCE:
            case E_PROPERTY.DAZZLE:
            case E_PROPERTY.SLOW:
            case E_PROPERTY.POISON_PRE:
            case E_PROPERTY.BURN_PRE:
            case E_PROPERTY.FREEZE_PRE:
            case E_PROPERTY.SILENCE_PRE:
            case E_PROPERTY.DAZZLE_PRE:
            case E_PROPERTY.SLOW_PRE:
                break;
            case E_PROPERTY.CRI:    // 暴击率
            default:
                tarvalue = tarvalue / 1000.0f;
                break;
        }
        return Mathf.Round(tarvalue);
    }
}
