/*
 * Builds display records for other players from remote player messages and stores them in a lazily
 * created singleton keyed by player ID. AddRemotePlayerInfo copies identity, level, equipment,
 * skills, wing and pet data into a CityRemotePlayerInfo. It tags the record from the relationship
 * value, adds it to the rich or friend list, and finally files it in the keyed store.
 * filterRemotePlayers later returns up to fifteen stored records, skipping one whose name equals
 * the local player's. Clear empties the store and both lists.
 */
using System;
using System.Collections.Generic;

public class CityRemotePlayerInfoManager
{
    private const int RICH_TOTAL = 2;
    private const int FRIEND_TOTAL = 3;
    /// <summary>
    /// Cap on how many records filterRemotePlayers returns.
    /// </summary>
    private const int NORMAL_TOTAL = 15;

    private static CityRemotePlayerInfoManager ms_Instance;

    TManager<uint, CityRemotePlayerInfo> m_PlayerInfo = TManager<uint, CityRemotePlayerInfo>.Instance();
    List<CityRemotePlayerInfo> m_richList = new List<CityRemotePlayerInfo>();
    List<CityRemotePlayerInfo> m_friendList = new List<CityRemotePlayerInfo>();

    private CityRemotePlayerInfoManager()
    {

    }

    public static CityRemotePlayerInfoManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new CityRemotePlayerInfoManager();
        }

        return ms_Instance;
    }

    public Dictionary<uint, CityRemotePlayerInfo> Dict
    {
        get
        {
            return m_PlayerInfo.Dict;
        }
    }

    /// <summary>
    /// A duplicate ID is ignored, so the first record stored for a player is kept. An ID of 0 is
    /// rejected before any field is copied.
    /// </summary>
    public void AddRemotePlayerInfo(RemotePlayerInfoForMC remote, int relationShip)
    {
        if (Dict.ContainsKey(remote.playerID))
        {
            return;
        }

        CityRemotePlayerInfo info = new CityRemotePlayerInfo();
        if (remote.playerID == 0)
        {
            return;
        }

        info.ID = remote.playerID;
        info.Name = remote.playerRoleName;
        info.Level = remote.playerRoleLevel;
        info.vipLv = remote.vip;
        info.RoleID = remote.roleUID;
        info.TitleId = remote.titleID;
        info.JobID = JobConfigManager.Instance().GetJobIDByJobType((E_JOB_TYPE)remote.playerRoleJob);
        info.TeamID = (int)remote.unionID;
        info.unionName = string.Empty;
        // The equipment array keeps the message's length and slot positions. A null slot in the
        // message stays null, and each copied item has its durability or count set to 1.
        ItemInMsg_CSharp[] lists = new ItemInMsg_CSharp[remote.playerEquip.Length];
        RemotePlayerEquipInfoForMC equip = null;
        ItemInMsg_CSharp item = null;
        for (int i = 0; i < lists.Length; ++i)
        {
            equip = remote.playerEquip[i];
            if (equip != null)
            {
                item = new ItemInMsg_CSharp();
                item.itemType = equip.itemType;
                item.itemLev = equip.itemLev;
                item.itemDurableOrNum = 1;
                lists[i] = item;
            }
        }
        info.Equips = lists;
        info.Skills = remote.playerEquipSkill;
        // relationShip is read as one enum value, so a record can be rich or a friend but never
        // both.
        ERemotePlayerRSInMC relationShipValue = (ERemotePlayerRSInMC)relationShip;
        info.isRich =  relationShipValue == ERemotePlayerRSInMC.EmotePlayerRSInMC_BigR;
        info.isFriend = relationShipValue == ERemotePlayerRSInMC.EmotePlayerRSInMC_Friend;
        // A wing record is built only for a positive wingType, and it is marked both shown and
        // activated.
        if (remote.wingType > 0)
        {
            info.wingData = new WingClientData();
            info.wingData.cfg = GuardianConfigManager.Instance().GetWingCFG(remote.wingType);
            info.wingData.refWingData = new WingData();
            info.wingData.refWingData.wingType = remote.wingType;
            info.wingData.refWingData.isShow = true;
            info.wingData.refWingData.isActivate = true;
        }
        if (info.isRich)
        {
            m_richList.Add(info);
        }
        if (info.isFriend)
        {
            m_friendList.Add(info);
        }
        // Properties are computed before the pet block because the pet's PetProperty is built from
        // info.Property.
        info.UpdateActorProperty();
        // A missing pet config or skill list logs a warning and returns before m_PlayerInfo.Add.
        // In that case the record is not stored under its ID, but any rich or friend list add
        // above has already happened.
        if (remote.playerPetInfo != null &&remote.playerPetInfo.petType != 0)
        {
            PetData petData = remote.playerPetInfo;
            info.PetData = new PetOneData();
            info.PetData.cfg = PetConfigManager.Instance().GetPetConfig(petData.petType);
            uint[] ids = null;
            if (info.PetData.cfg != null)
            {
                ids = info.PetData.cfg.skillIdList;
                if (ids == null)
                {
                    Logger.LogWarning("AddRemotePlayerInfo skillIdList is null petType:" + petData.petType);
                    return;
                }
            }
            else
            {
                Logger.LogWarning("AddRemotePlayerInfo no such PetType:" + petData.petType);
                return;
            }
            ReactSkillConfig skillCfg = null;
            // Exactly three slots are read from skillIdList, so it must hold at least three
            // entries. A zero ID leaves its slot null. For ids {5, 0, 9} the slots hold the config
            // for 5, null, and the config for 9.
            const int TOTAL = 3;
            ReactSkillConfig[] skillCfgList = new ReactSkillConfig[TOTAL];
            uint skillId = 0;
            for (int i = 0; i < TOTAL; i++)
            {
                skillId = ids[i];
                if (skillId == 0)
                {
                    continue;
                }
                skillCfg = SkillConfigManager.Instance().GetSkillConfig(skillId);
                skillCfgList[i] = skillCfg;
            }
            info.PetData.skillCfgList = skillCfgList;
            PetEvolutionConfig evCfg = PetConfigManager.Instance().getEvolutionConfig(info.PetData.cfg.group_id, info.PetData.evoLevel);
            info.PetData.property = new PetProperty(info.PetData.cfg, evCfg, info.Property);
        }
        m_PlayerInfo.Add(info.ID, info);
    }

    public CityRemotePlayerInfo GetPlayerInfo(uint uiID)
    {
        return m_PlayerInfo.Get(uiID);
    }


    /// <summary>
    /// Walks the stored records in dictionary order and skips any whose name equals the local
    /// player's. It stops once 15 are collected, so with 20 other players stored only the first 15
    /// enumerated are returned.
    /// </summary>
    public CityRemotePlayerInfo[] filterRemotePlayers()
    {
        List<CityRemotePlayerInfo> result = new List<CityRemotePlayerInfo>();
        Dictionary<uint, CityRemotePlayerInfo> remoteDict = Dict;
        MyPlayerInfo me = MyPlayerInfo.Instance();
        foreach (CityRemotePlayerInfo info in remoteDict.Values)
        {
            if (me.Name == info.Name)
            {
                continue;
            }
            result.Add(info);
            if (result.Count >= NORMAL_TOTAL)
            {
                break;
            }
        }
        Logger.Log("filterRemotePlayers cnt:" + result.Count);
        return result.ToArray();
    }

    public void updateRemotePlayerBillboard()
    {

    }

    /// <summary>
    /// Empties the keyed store and both relationship lists together.
    /// </summary>
    public void Clear()
    {
        m_PlayerInfo.Clear();
        m_friendList.Clear();
        m_richList.Clear();
    }

}
