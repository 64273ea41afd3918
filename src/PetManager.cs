using System.Collections.Generic;

/// <summary>
/// The player's pets as the server's pet info lists them, and which one fights (the active pet). The
/// pet screen is one of the common menus: the manager hands the pet info and the pet answers on to it
/// and sends its requests. The pet info's arrays are by soul type (low, middle, high): the souls, and
/// the fragments as bits (a soul takes one of each of its tier's fragments).
/// </summary>
public class PetManager : ICommonManager
{
    static PetManager ms_instance;

    /// <summary>
    /// The fragments of each soul tier; a fragment's number in all tiers runs on from the tier before.
    /// </summary>
    static readonly int[] SOUL_CHIPS = { 3, 4, 5 };
    static readonly int[] SOUL_CHIP_START = { 0, 3, 7 };

    DBPetInfo m_petInfo;
    List<PetRevengeData> m_revengeList = new List<PetRevengeData>();
    PetSoulPlunderTargetInfo[] m_plunderTargets;
    uint m_plunderSoulType;
    PetUI.EButtonType m_curTab;
    List<DragonData> m_evolutionOrder = new List<DragonData>();

    PetManager()
    {
        PlunderChip = -1;
        GlobalEvent.Instance().OnPetInfo += HandleOnPetInfo;
        GlobalEvent.Instance().OnPetLevelUpRst += HandleOnPetLevelUpRst;
        GlobalEvent.Instance().OnPetSoulCompositeRst += HandleOnPetSoulCompositeRst;
        GlobalEvent.Instance().OnPetBaseRst += HandleOnPetBaseRst;
        GlobalEvent.Instance().OnPetNewFighting += HandleOnPetNewFighting;
        GlobalEvent.Instance().OnPetSoulChangeNtf += HandleOnPetSoulChangeNtf;
        GlobalEvent.Instance().OnPetSoulDrawRst += HandleOnPetSoulDrawRst;
        GlobalEvent.Instance().OnPetSoulStartRst += HandleOnPetSoulStartRst;
        GlobalEvent.Instance().OnPetSoulPlunderMatchRst += HandleOnPetSoulPlunderMatchRst;
        GlobalEvent.Instance().OnPetSoulPlunderRst += HandleOnPetSoulPlunderRst;
        GlobalEvent.Instance().OnPeSoultQuickRobRst += HandleOnPetSoulQuickRobRst;
        GlobalEvent.Instance().OnPetRevengeList += HandleOnPetRevengeList;

        GUIGlobalEventHandler.Instance().OnPetLevelUpRequest += HandleOnPetLevelUpRequest;
        GUIGlobalEventHandler.Instance().OnPetEvolutionRequest += HandleOnPetEvolutionRequest;
        GUIGlobalEventHandler.Instance().OnRefreshLastPetEquipDatas += HandleOnRefreshLastPetEquipDatas;
        GUIGlobalEventHandler.Instance().OnPetShowEvolutionSort += HandleOnPetShowEvolutionSort;
        GUIGlobalEventHandler.Instance().OnLastOrNextPetDataReq += HandleOnLastOrNextPetDataReq;
        GUIGlobalEventHandler.Instance().OnNoticeLogicPetMenuChange += HandleOnNoticeLogicPetMenuChange;
        GUIGlobalEventHandler.Instance().OnRequestRefreshDragonSoulChip += HandleOnRequestRefreshDragonSoulChip;
        GUIGlobalEventHandler.Instance().OnRequestUnlockDragonSoulChip += HandleOnRequestUnlockDragonSoulChip;
        GUIGlobalEventHandler.Instance().OnRequestSynthesisDragonSoul += HandleOnRequestSynthesisDragonSoul;
        GUIGlobalEventHandler.Instance().OnRequestExtractDragonSoulChip += HandleOnRequestExtractDragonSoulChip;
        GUIGlobalEventHandler.Instance().OnRequestRobPlayers += HandleOnRequestRobPlayers;
        GUIGlobalEventHandler.Instance().OnRequestRobPlayer += HandleOnRequestRobPlayer;
        GUIGlobalEventHandler.Instance().OnRequestQuickRobPetSoul += HandleOnRequestQuickRobPetSoul;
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
        m_curTab = PetUI.EButtonType.Main;
        RefreshScreen();
    }

    public void OnExit()
    {
        ComponentSingleton<PetUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        m_petInfo = null;
        m_revengeList.Clear();
        m_plunderTargets = null;
        MyPlayerInfo.Instance().PetData = null;
    }

    void HandleOnPetInfo(DBPetInfo petInfo)
    {
        m_petInfo = petInfo;
        resetActiveIndex();
        RefreshScreen();
    }

    /// <summary>
    /// A pet fed with souls (result 0) is its new row (the next level's when it levelled up) with its new
    /// experience, and the souls of the kind fed are the answer's; the pet screen shows it again. A
    /// refused feeding reaches the screen as null, which lets it ask again.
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
        if (soulType < m_petInfo.petSoul.Length)
        {
            m_petInfo.petSoul[soulType] = newSoul;
        }
        resetActiveIndex();
        GUIGlobalEvent.Instance().PetLevelUpRst(GetPetData((int)petIndex));
        RefreshSouls();
    }

    /// <summary>
    /// Soul chips crafted into a soul (result 0) fly into it on the pet screen.
    /// </summary>
    void HandleOnPetSoulCompositeRst(uint rst, uint soulType)
    {
        GUIGlobalEvent.Instance().PetCompositeRst(rst == 0, (int)soulType);
    }

    /// <summary>
    /// An evolved pet shows at its new evolution level; a new fighting pet takes the first battle slot.
    /// Any answer shows the battle slots as the server keeps them (a refused change puts them back).
    /// </summary>
    void HandleOnPetBaseRst(uint operateType, uint petIndex, uint fightingIndex, uint rst, uint newEvolutionLevel)
    {
        if (m_petInfo == null)
        {
            return;
        }
        if (rst == 0 && operateType == (uint)CGMobilePetBaseReq.EOperateType.Evolution && petIndex < m_petInfo.pets.Length)
        {
            m_petInfo.pets[petIndex].evolutionLevel = newEvolutionLevel;
            resetActiveIndex();
            GUIGlobalEvent.Instance().PetEvolutionRst(GetPetData((int)petIndex));
        }
        else if (rst == 0 && operateType == (uint)CGMobilePetBaseReq.EOperateType.Fighting)
        {
            m_petInfo.fightingPet = fightingIndex;
            resetActiveIndex();
        }
        GUIGlobalEvent.Instance().RefreshPetBattleSlot(GetBattleList());
    }

    /// <summary>
    /// The player's own new fighting pet (the one of its kind among his pets) fights from now on.
    /// </summary>
    void HandleOnPetNewFighting(uint petDieFlag, PetData newPetData, uint petCurHp, uint playerPetId, uint petOwnerInsId)
    {
        if (m_petInfo == null || petOwnerInsId != MyPlayerInfo.Instance().ID)
        {
            return;
        }
        int index = System.Array.FindIndex(m_petInfo.pets, p => p.petType != 0 && p.petType == newPetData.petType);
        if (index >= 0)
        {
            m_petInfo.fightingPet = (uint)index;
            resetActiveIndex();
            GUIGlobalEvent.Instance().RefreshPetBattleSlot(GetBattleList());
        }
    }

    /// <summary>
    /// A soul kind's new souls and fragments; each fragment newly got is pointed out on the screen.
    /// </summary>
    void HandleOnPetSoulChangeNtf(uint soul, uint soulFragment, uint soulType)
    {
        if (m_petInfo == null || soulType >= SOUL_CHIPS.Length)
        {
            return;
        }
        uint got = soulFragment & ~m_petInfo.PetSoulFragments[soulType];
        m_petInfo.petSoul[soulType] = soul;
        m_petInfo.PetSoulFragments[soulType] = soulFragment;
        RefreshSouls();
        for (int i = 0; i < SOUL_CHIPS[soulType]; i++)
        {
            if ((got & (1u << i)) != 0)
            {
                GUIGlobalEvent.Instance().NoticeWhichSoulChipGet((E_DragonSoulType)soulType, i, 1);
            }
        }
    }

    void HandleOnPetSoulDrawRst(uint rst, uint soulType, uint leftDrawCount)
    {
        if (rst == 0 && m_petInfo != null)
        {
            m_petInfo.leftDrawCount = leftDrawCount;
            RefreshRobAndLotteryCount();
        }
    }

    /// <summary>
    /// The souls' work has begun: the tiers the player's level reaches open.
    /// </summary>
    void HandleOnPetSoulStartRst(uint rst, uint soulType)
    {
        if (rst == 0 && m_petInfo != null)
        {
            m_petInfo.isSoulStart = true;
            RefreshSouls();
        }
    }

    /// <summary>
    /// The players whose fragment of the soul kind may be plundered, by their place in the answer.
    /// </summary>
    void HandleOnPetSoulPlunderMatchRst(uint rst, PetSoulPlunderTargetInfo[] roleList, uint soulType)
    {
        if (rst != 0)
        {
            return;
        }
        m_plunderTargets = roleList;
        m_plunderSoulType = soulType;
        for (int i = 0; i < roleList.Length; i++)
        {
            PetSoulPlunderTargetInfo role = roleList[i];
            if (role.roleId == 0)
            {
                continue;
            }
            PetData pet = PetConfigManager.Instance().GetPetConfig(role.fightingPet) != null ? new PetData { petType = role.fightingPet } : null;
            GUIGlobalEvent.Instance().RefreshRobPlayerInfos(i, (int)role.roleId, role.roleName, (E_JOB_TYPE)role.roleClass, (int)role.roleLevel, 0,
                (E_DragonSoulType)soulType, GetSoulChipIndex(soulType, role.soulFragmentId), pet);
        }
    }

    /// <summary>
    /// The plunder is on: the plundered player is the one the pet soul level brings in, and the level
    /// leads back to the pet screen's souls. A refused plunder leaves the counts as they are.
    /// </summary>
    void HandleOnPetSoulPlunderRst(uint rst, uint roleIndex, uint soulType, RemotePlayerInfo remotePlayerInfo, byte leftCount, RobotRoleExtraAttr robotExtraAttr)
    {
        if (rst != 0 || m_petInfo == null)
        {
            return;
        }
        m_petInfo.plunderCount = GetPlunderTotalTimes() - leftCount;
        m_plunderSoulType = soulType;
        PetSoulPlunderTargetInfo target = m_plunderTargets != null && roleIndex < m_plunderTargets.Length ? m_plunderTargets[roleIndex] : null;
        PlunderChip = target != null ? GetSoulChipIndex(soulType, target.soulFragmentId) : -1;
        PlayerInfoManager.Instance().Clear();
        PlayerInfoManager.Instance().AddRemotePlayerInfo(remotePlayerInfo, 1.0f, target != null ? new PetData { petType = target.fightingPet } : null);
        Helper.m_sPetFightType = Helper.E_PET_FIGHT_TYPE.NORMAL;
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuPet;
        RefreshRobAndLotteryCount();
    }

    /// <summary>
    /// The quick plunder's answer carries nothing: the pet info is asked for again.
    /// </summary>
    void HandleOnPetSoulQuickRobRst(GCPetSoulQuickPlunderRst rst)
    {
        NetworkProxy.SendMsg(new CGMobilePetInfoReq(), false);
    }

    /// <summary>
    /// The revenge list comes in pages (the first starts it again); the revenge tab shows it whole.
    /// </summary>
    void HandleOnPetRevengeList(uint pageIndex, PetRevengeInfo[] revengeList, bool isLastPage)
    {
        if (pageIndex == 0)
        {
            m_revengeList.Clear();
        }
        foreach (PetRevengeInfo info in revengeList)
        {
            if (info.roleId != 0)
            {
                m_revengeList.Add(new PetRevengeData(info));
            }
        }
        if (isLastPage && m_curTab == PetUI.EButtonType.Revenge)
        {
            GUIGlobalEvent.Instance().InitPetRevengeList(m_revengeList);
        }
    }

    /// <summary>
    /// A feeding with no pet cannot go out: it is answered at once as refused, so the screen may ask again.
    /// </summary>
    void HandleOnPetLevelUpRequest(DragonData data, E_DragonSoulType soulType)
    {
        if (data == null)
        {
            GUIGlobalEvent.Instance().PetLevelUpRst(null);
            return;
        }
        NetworkProxy.SendMsg(new CGMobilePetLevelupReq { petIndex = (uint)data.uiIndex, soulType = (uint)soulType }, false);
    }

    void HandleOnPetEvolutionRequest(DragonData data)
    {
        SendPetBase(CGMobilePetBaseReq.EOperateType.Evolution, (uint)data.uiIndex, m_petInfo != null ? m_petInfo.fightingPet : 0);
    }

    /// <summary>
    /// The pet in the first battle slot is the one asked to fight (the pet info names one fighting pet).
    /// </summary>
    void HandleOnRefreshLastPetEquipDatas(PetEquipItem[] list)
    {
        PetEquipItem first = System.Array.Find(list, item => item != null);
        uint index = first != null ? (uint)first.uiIndex : (m_petInfo != null ? (uint)m_petInfo.pets.Length : 0);
        SendPetBase(CGMobilePetBaseReq.EOperateType.Fighting, index, index);
    }

    void SendPetBase(CGMobilePetBaseReq.EOperateType op, uint petIndex, uint fightingIndex)
    {
        NetworkProxy.SendMsg(new CGMobilePetBaseReq { operateType = (uint)op, petIndex = petIndex, fightingIndex = fightingIndex }, false);
    }

    /// <summary>
    /// The evolution panel's arrows go through the unlocked pets in the list's order (strongest first).
    /// </summary>
    void HandleOnPetShowEvolutionSort(DragonData data)
    {
        if (m_petInfo == null)
        {
            return;
        }
        m_evolutionOrder = GetPetList().FindAll(d => !d.isLock);
        m_evolutionOrder.Sort((a, b) => b.force.CompareTo(a.force));
    }

    void HandleOnLastOrNextPetDataReq(DragonData data, bool last)
    {
        int i = data != null ? m_evolutionOrder.FindIndex(d => d.uiIndex == data.uiIndex) : -1;
        int next = last ? i - 1 : i + 1;
        if (i >= 0 && next >= 0 && next < m_evolutionOrder.Count)
        {
            GUIGlobalEvent.Instance().LastOrNextPetDataRst(GetPetData(m_evolutionOrder[next].uiIndex));
        }
    }

    /// <summary>
    /// A tab shows what it needs of what the manager keeps: the pets' souls, the soul tiers, or the
    /// revenge list.
    /// </summary>
    void HandleOnNoticeLogicPetMenuChange(PetUI.EButtonType tab)
    {
        m_curTab = tab;
        if (tab == PetUI.EButtonType.Revenge)
        {
            GUIGlobalEvent.Instance().InitPetRevengeList(m_revengeList);
        }
        else
        {
            RefreshSouls();
        }
    }

    void HandleOnRequestRefreshDragonSoulChip()
    {
        NetworkProxy.SendMsg(new CGMobilePetInfoReq(), false);
    }

    void HandleOnRequestUnlockDragonSoulChip(E_DragonSoulType type)
    {
        NetworkProxy.SendMsg(new CGMobilePetSoulStartReq { soulType = (uint)type }, false);
    }

    void HandleOnRequestSynthesisDragonSoul(E_DragonSoulType type)
    {
        NetworkProxy.SendMsg(new CGMobilePetSoulCompositeReq { soulType = (uint)type }, false);
    }

    void HandleOnRequestExtractDragonSoulChip(E_DragonSoulType type)
    {
        NetworkProxy.SendMsg(new CGMobilePetSoulDrawReq { soulType = (uint)type }, false);
    }

    void HandleOnRequestRobPlayers(E_DragonSoulType type)
    {
        NetworkProxy.SendMsg(new CGMobilePetSoulPlunderMatchReq { soulType = (uint)type }, false);
    }

    void HandleOnRequestRobPlayer(int position)
    {
        NetworkProxy.SendMsg(new CGMobilePetSoulPlunderReq { roleIndex = (uint)position }, false);
    }

    void HandleOnRequestQuickRobPetSoul(E_DragonSoulType type)
    {
        NetworkProxy.SendMsg(new CGPetSoulQuickPlunderReq { soulType = (uint)type }, false);
    }

    /// <summary>
    /// The plundered fragment's number (in all tiers) while a plunder is on, else -1.
    /// </summary>
    public int PlunderChip { get; private set; }

    public E_DragonSoulType PlunderSoulType
    {
        get { return (E_DragonSoulType)m_plunderSoulType; }
    }

    /// <summary>
    /// The whole screen from the pet info: the pets (the ones the player lacks locked, after his own),
    /// the battle slots, the souls.
    /// </summary>
    void RefreshScreen()
    {
        if (m_petInfo == null)
        {
            return;
        }
        foreach (DragonData data in GetPetList())
        {
            GUIGlobalEvent.Instance().RefreshDragonMainInfo(data);
        }
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(null);
        GUIGlobalEvent.Instance().RefreshPetBattleSlot(GetBattleList());
        RefreshSouls();
    }

    List<DragonData> GetPetList()
    {
        List<DragonData> list = new List<DragonData>();
        for (int i = 0; i < m_petInfo.pets.Length; i++)
        {
            if (PetConfigManager.Instance().GetPetConfig(m_petInfo.pets[i].petType) != null)
            {
                list.Add(GetPetData(i));
            }
        }
        int index = m_petInfo.pets.Length;
        foreach (PetConfig cfg in PetConfigManager.Instance().GetAllPetFirstLevel())
        {
            if (!list.Exists(d => !d.isLock && d.cfg.group_id == cfg.group_id))
            {
                list.Add(genPetData(index++, cfg.id, 0, true));
            }
        }
        return list;
    }

    DragonData GetPetData(int index)
    {
        PetData pet = m_petInfo.pets[index];
        return genPetData(index, pet.petType, pet.evolutionLevel, false);
    }

    DragonData genPetData(int index, uint cfgId, uint evolutionLevel, bool isLock)
    {
        DragonData data = genDragonData(index, cfgId, evolutionLevel, 0);
        data.evolutionCfg = PetConfigManager.Instance().getEvolutionConfig(data.cfg.group_id, evolutionLevel);
        data.property = new PetProperty(data.cfg, data.evolutionCfg, MyPlayerInfo.Instance().Property);
        data.isLock = isLock;
        data.battleActive = !isLock && index == m_petInfo.fightingPet;
        data.UpdateForce();
        return data;
    }

    PetEquipItem[] GetBattleList()
    {
        PetEquipItem[] list = new PetEquipItem[3];
        if (ActivePet != null)
        {
            list[0] = GetPetData(ActivePet.uiIndex).PetEquipItem;
        }
        return list;
    }

    /// <summary>
    /// The souls, the soul tiers (open once the souls' work has begun and the player's level reaches
    /// theirs), their fragments, the plunder and draw counts and the screen's tips.
    /// </summary>
    void RefreshSouls()
    {
        if (m_petInfo == null)
        {
            return;
        }
        int[] souls = new int[SOUL_CHIPS.Length];
        int[][] chips = new int[SOUL_CHIPS.Length][];
        int[][] costs = new int[SOUL_CHIPS.Length][];
        bool craftable = false;
        for (uint t = 0; t < SOUL_CHIPS.Length; t++)
        {
            souls[t] = (int)m_petInfo.petSoul[t];
            PetSoulDrawConfig cfg = PetConfigManager.Instance().GetPetSoulDrawConfig(t);
            bool locked = cfg == null || !m_petInfo.isSoulStart || MyPlayerInfo.Instance().Level < cfg.level_require_of_start;
            GUIGlobalEvent.Instance().RefreshDragonSoulChipLockInfo((int)t, locked, cfg != null ? (int)cfg.level_require_of_start : 0, 0);
            chips[t] = new int[SOUL_CHIPS[t]];
            costs[t] = new int[SOUL_CHIPS[t]];
            for (int i = 0; i < SOUL_CHIPS[t]; i++)
            {
                chips[t][i] = (int)(m_petInfo.PetSoulFragments[t] >> i) & 1;
                costs[t][i] = 1;
            }
            craftable |= !locked && System.Array.TrueForAll(chips[t], c => c > 0);
        }
        GUIGlobalEvent.Instance().RefreshDragonSoul(souls);
        GUIGlobalEvent.Instance().RefreshDragonSoulChips(chips[0], costs[0], chips[1], costs[1], chips[2], costs[2]);
        RefreshRobAndLotteryCount();

        List<DragonData> pets = GetPetList();
        bool hasSoul = System.Array.Exists(souls, s => s > 0);
        GUIGlobalEvent.Instance().PetCanActiveTipOrEvolution(pets.Exists(d => d.CanActive || d.CanEvolution));
        GUIGlobalEvent.Instance().PetPieceTip(craftable);
        GUIGlobalEvent.Instance().PetUpgradeTip(hasSoul && pets.Exists(d => !d.isLock && d.cfg.nextId != 0));
    }

    /// <summary>
    /// The plunders left of the day's, and the free draws left of the day's (the same for each tier).
    /// </summary>
    void RefreshRobAndLotteryCount()
    {
        uint plunders = GetPlunderTotalTimes();
        PetSoulDrawConfig cfg = GetDrawConfigReached();
        int draws = cfg != null ? (int)cfg.draw_count : 0;
        int left = (int)m_petInfo.leftDrawCount;
        GUIGlobalEvent.Instance().RefreshRobAndLotteryCount(plunders > m_petInfo.plunderCount ? (int)(plunders - m_petInfo.plunderCount) : 0, (int)plunders,
            new int[] { left, left, left }, new int[] { draws, draws, draws });
    }

    /// <summary>
    /// A fragment's number in all tiers: its place among its soul's fragments (petSoulComposite_mobile,
    /// the souls 12004 to 12006) after the tiers before; -1 when the soul has no such fragment.
    /// </summary>
    static int GetSoulChipIndex(uint soulType, uint fragmentId)
    {
        PetSoulCompositeConfig cfg = PetConfigManager.Instance().GetPetSoulCompositeConfig(UIItem.LOWPETSOUL + soulType);
        int i = cfg != null ? System.Array.IndexOf(cfg.soul_fragment, (int)fragmentId) : -1;
        return i >= 0 && soulType < SOUL_CHIP_START.Length ? SOUL_CHIP_START[soulType] + i : -1;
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
        PetSoulDrawConfig cfg = GetDrawConfigReached();
        return cfg != null ? cfg.plunder_count : 0;
    }

    /// <summary>
    /// The highest soul draw tier whose level the player has reached (its draws and plunders are the
    /// day's), or null.
    /// </summary>
    static PetSoulDrawConfig GetDrawConfigReached()
    {
        PetSoulDrawConfig reached = null;
        for (uint i = 0; ; i++)
        {
            PetSoulDrawConfig cfg = PetConfigManager.Instance().GetPetSoulDrawConfig(i);
            if (cfg == null || cfg.level_require_of_start > MyPlayerInfo.Instance().Level)
            {
                return reached;
            }
            reached = cfg;
        }
    }
}
