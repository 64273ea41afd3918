/// <summary>
/// The player's pets as the server's pet info lists them, and which one fights (the active pet). The
/// pet screen is one of the common menus.
/// </summary>
public class PetManager : ICommonManager
{
    static PetManager ms_instance;

    DBPetInfo m_petInfo;

    PetManager()
    {
        GlobalEvent.Instance().OnPetInfo += HandleOnPetInfo;
        GlobalEvent.Instance().OnPetLevelUpRst += HandleOnPetLevelUpRst;
        GlobalEvent.Instance().OnPetSoulCompositeRst += HandleOnPetSoulCompositeRst;
    }

    public static PetManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new PetManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// The fighting pet, or null when none fights: the player's pet, which comes into the levels with him.
    /// </summary>
    public PetOneData ActivePet
    {
        get { return MyPlayerInfo.Instance().PetData; }
    }

    public void OnEnter()
    {
        ComponentSingleton<PetUI>.Ins.Show();
    }

    public void OnExit()
    {
        ComponentSingleton<PetUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        m_petInfo = null;
        MyPlayerInfo.Instance().PetData = null;
    }

    void HandleOnPetInfo(DBPetInfo petInfo)
    {
        m_petInfo = petInfo;
        resetActiveIndex();
    }

    /// <summary>
    /// A pet fed with souls (result 0) is its new row (the next level's when it levelled up) with its new
    /// experience; the pet screen shows it again. A refused feeding reaches the screen as null, which
    /// lets it ask again.
    /// </summary>
    void HandleOnPetLevelUpRst(uint petIndex, uint soulType, uint rst, uint newPetType, uint newSoul, uint newExp)
    {
        if (rst != 0 || m_petInfo == null || petIndex >= m_petInfo.pets.Length)
        {
            GUIGlobalEvent.Instance().PetLevelUpRst(null);
            return;
        }
        PetData pet = m_petInfo.pets[petIndex];
        pet.petType = newPetType;
        pet.exp = newExp;
        resetActiveIndex();
        DragonData data = genDragonData((int)petIndex, newPetType, pet.evolutionLevel, 0);
        data.battleActive = petIndex == m_petInfo.fightingPet;
        data.UpdateForce();
        GUIGlobalEvent.Instance().PetLevelUpRst(data);
    }

    /// <summary>
    /// Soul chips crafted into a soul (result 0) fly into it on the pet screen.
    /// </summary>
    void HandleOnPetSoulCompositeRst(uint rst, uint soulType)
    {
        GUIGlobalEvent.Instance().PetCompositeRst(rst == 0, (int)soulType);
    }

    /// <summary>
    /// Makes the active pet the one the server says fights again (after a fight that changed it).
    /// </summary>
    public void resetActiveIndex()
    {
        MyPlayerInfo.Instance().PetData = null;
        if (m_petInfo == null || m_petInfo.fightingPet >= m_petInfo.pets.Length)
        {
            return;
        }
        PetData pet = m_petInfo.pets[m_petInfo.fightingPet];
        if (pet == null || pet.petType == 0)
        {
            return;
        }
        PetOneData data = new PetOneData();
        data.id = pet.petType;
        data.uiIndex = (int)m_petInfo.fightingPet;
        data.cfg = PetConfigManager.Instance().GetPetConfig(pet.petType);
        data.evoLevel = pet.evolutionLevel;
        data.maxHp = pet.petMaxHp;
        data.currHp = pet.petMaxHp;
        MyPlayerInfo.Instance().PetData = data;
    }

    /// <summary>
    /// A pet's data at an evolution level (the evolution preview, a fed pet). The last argument is not
    /// read.
    /// </summary>
    public DragonData genDragonData(int uiIndex, uint cfgId, uint evolutionLevel, int reserve)
    {
        DragonData data = new DragonData();
        data.uiIndex = uiIndex;
        data.cfg = PetConfigManager.Instance().GetPetConfig(cfgId);
        data.EvolutionLevel = evolutionLevel;
        return data;
    }

    /// <summary>
    /// How often a day the player may plunder pet souls: the count of the highest soul draw tier
    /// whose level the player has reached.
    /// </summary>
    public static uint GetPlunderTotalTimes()
    {
        uint total = 0;
        int level = MyPlayerInfo.Instance().Level;
        for (uint i = 0; ; i++)
        {
            PetSoulDrawConfig cfg = PetConfigManager.Instance().GetPetSoulDrawConfig(i);
            if (cfg == null || cfg.level_require_of_start > level)
            {
                return total;
            }
            total = cfg.plunder_count;
        }
    }
}
