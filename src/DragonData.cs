using UnityEngine;

/// <summary>
/// A pet of the player as the pet screen shows it: its config at its level and evolution, whether it
/// is unlocked and fighting, its properties and force.
/// </summary>
public class DragonData
{
    /// <summary>
    /// The evolution level no pet passes.
    /// </summary>
    public const uint MAX_EVOLUTION_LEVEL = 12;

    public static readonly Color ColorNoRank = new Color(0.3f, 0.3f, 0.3f, 1f);
    private static readonly Color[] ms_rankColors =
    {
        Color.white,
        new Color(0f, 1f, 0f, 1f),
        new Color(0f, 0.64f, 1f, 1f),
        new Color(0.78f, 0f, 1f, 1f),
        new Color(1f, 0.59f, 0f, 1f),
        new Color(1f, 0f, 0f, 1f),
    };

    /// <summary>
    /// The pet's place in the pet list.
    /// </summary>
    public int uiIndex;
    public PetConfig cfg;
    public PetEvolutionConfig evolutionCfg;
    public uint EvolutionLevel;
    public PetProperty property;
    public bool isLock;
    public bool battleActive;
    public int force;

    /// <summary>
    /// The colour of a rank (an evolution quality), from 1 white to 6 red.
    /// </summary>
    public static Color GetRankColor(uint rank)
    {
        return rank >= 1 && rank <= ms_rankColors.Length ? ms_rankColors[rank - 1] : ColorNoRank;
    }

    public Color GetEvolotionColor
    {
        get { return evolutionCfg != null ? GetRankColor((uint)evolutionCfg.quality) : ColorNoRank; }
    }

    /// <summary>
    /// How many of the pet's own item (its shards, which evolve it) the bag holds.
    /// </summary>
    public int OwnPetDanNum
    {
        get { return BagManager.Instance().getItemTotalNum(cfg.item_type); }
    }

    /// <summary>
    /// The shards the next evolution takes (0 past the table).
    /// </summary>
    public int EvolutionCost
    {
        get
        {
            int[] costs = cfg.evolutionNumList;
            return costs != null && EvolutionLevel < costs.Length ? costs[EvolutionLevel] : 0;
        }
    }

    /// <summary>
    /// A locked pet whose activation items the bag holds.
    /// </summary>
    public bool CanActive
    {
        get { return isLock && BagManager.Instance().getItemTotalNum(cfg.activate_item) >= cfg.activate_item_num; }
    }

    /// <summary>
    /// An unlocked pet below the evolution cap whose shards the bag holds.
    /// </summary>
    public bool CanEvolution
    {
        get { return !isLock && EvolutionLevel < MAX_EVOLUTION_LEVEL && OwnPetDanNum >= EvolutionCost; }
    }

    public UIAtlas iconHeadAtlas
    {
        get { return UIAtlasManager.Ins.GetAtlas(cfg.iconHeadAtlas); }
    }

    public string iconHeadName
    {
        get { return cfg.iconHeadName; }
    }

    public UIAtlas iconBodyAtlas
    {
        get { return UIAtlasManager.Ins.GetAtlas(cfg.iconBodyAtlas); }
    }

    public string iconBodyName
    {
        get { return cfg.iconBodyName; }
    }

    /// <summary>
    /// The pet as a battle slot holds it.
    /// </summary>
    public PetEquipItem PetEquipItem
    {
        get
        {
            PetEquipItem item = new PetEquipItem();
            item.cfg = cfg;
            item.uiIndex = uiIndex;
            return item;
        }
    }

    public string GetPetName()
    {
        return cfg.name;
    }

    public string GetLevelStr()
    {
        return "Lv" + cfg.level;
    }

    /// <summary>
    /// " +N" after the name, or nothing before the first evolution.
    /// </summary>
    public string GetEvolutionStr()
    {
        return EvolutionLevel > 0 ? " +" + EvolutionLevel : string.Empty;
    }

    /// <summary>
    /// The sprite of the pet's kind.
    /// </summary>
    public string GetPetTypeSpriteName()
    {
        return "chongwuleixing_" + cfg.petType;
    }

    /// <summary>
    /// Works the force out again from the properties (or, without them, from the config).
    /// </summary>
    public void UpdateForce()
    {
        force = (int)(property != null
            ? PowerCalculator.CalculatePower(EActorType.Pet, property, cfg.skillIdList)
            : PowerCalculator.calcuPetRawPower(cfg));
    }
}
