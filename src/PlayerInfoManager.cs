/*
 * Keeps one PlayerInfo per remote player ID in a TManager store, created or refreshed from the
 * server's RemotePlayerInfo. Each refresh sets the player's basic data, an optional wing, rebuilt
 * properties and an optional pet, whose stats depend on the player's properties. The singleton is
 * created lazily on the first Instance call, with no locking.
 */
using System.Collections.Generic;

/// <summary>
/// The other players of the current level, keyed by player ID, as the server makes them appear.
/// </summary>
public class PlayerInfoManager
{
    private static PlayerInfoManager ms_Instance;

    private TManager<uint, PlayerInfo> m_PlayerInfo = TManager<uint, PlayerInfo>.Instance();

    private PlayerInfoManager()
    {
    }

    public static PlayerInfoManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new PlayerInfoManager();
        }
        return ms_Instance;
    }

    public Dictionary<uint, PlayerInfo> Dict
    {
        get { return m_PlayerInfo.Dict; }
    }

    /// <summary>
    /// Records a player the server sent, or refreshes the record of one seen before (a player coming
    /// back is no longer left). fEnergy scales its properties; petData is its fighting pet, if any.
    /// </summary>
    public PlayerInfo AddRemotePlayerInfo(RemotePlayerInfo remote, float fEnergy = 1.0f, PetData petData = null)
    {
        // An existing record is updated in place, so references held elsewhere see the new values.
        // The fields set below overwrite what an earlier visit left in them.
        PlayerInfo info = m_PlayerInfo.Get(remote.playerID);
        if (info == null)
        {
            info = new PlayerInfo();
            m_PlayerInfo.Add(remote.playerID, info);
        }
        info.ID = remote.playerID;
        info.RoleID = remote.roleUID;
        info.Name = remote.playerRoleName;
        info.Level = remote.playerRoleLevel;
        info.JobType = (int)remote.playerRoleJob;
        info.JobID = JobConfigManager.Instance().GetJobIDByJobType((E_JOB_TYPE)remote.playerRoleJob);
        info.TeamID = (int)remote.playerTeamNum;
        info.Equips = remote.playerEquip;
        info.Skills = remote.playerEquipSkill;
        info.Fighting = (int)remote.playerFightNum;
        info.SacredRuinsGroupType = (ECrossBattleGroupType)remote.crossBattleGroupType;
        info.Entry = (int)remote.unionFightMemberIndex;
        // A roleUID of 0 marks the player as a robot.
        info.IsRobot = remote.roleUID == 0;
        info.IsLeaved = false;
        // wingData is cleared first, so a player who now has wingType 0 loses any wing from an
        // earlier visit.
        info.wingData = null;
        if (remote.wingType > 0)
        {
            info.wingData = new WingClientData();
            info.wingData.cfg = GuardianConfigManager.Instance().GetWingCFG(remote.wingType);
            info.wingData.refWingData = new WingData();
            info.wingData.refWingData.wingType = (ushort)remote.wingType;
            info.wingData.refWingData.isShow = true;
            info.wingData.refWingData.isActivate = true;
        }
        info.m_fEnergy = fEnergy;
        // Property is cleared before UpdateActorProperty so it is rebuilt from the new equips,
        // skills and energy. The pet built below reads info.Property, so this step must come
        // first.
        info.Property = null;
        info.UpdateActorProperty();

        info.PetData = null;
        // A petType of 0 means no pet. An unknown type logs a warning and leaves PetData null.
        if (petData != null && petData.petType != 0)
        {
            PetOneData pet = new PetOneData();
            pet.cfg = PetConfigManager.Instance().GetPetConfig(petData.petType);
            if (pet.cfg == null)
            {
                Logger.LogWarning("AddRemotePlayerInfo no such PetType:" + petData.petType);
            }
            else
            {
                pet.evoLevel = petData.evolutionLevel;
                // The pet starts at full health: currHp is set equal to the server's max HP.
                pet.maxHp = pet.currHp = petData.petMaxHp;
                // Skill slots with ID 0 stay null, which keeps skillCfgList aligned index for
                // index with cfg.skillIdList.
                ReactSkillConfig[] skillCfgList = new ReactSkillConfig[pet.cfg.skillIdList.Length];
                for (int i = 0; i < skillCfgList.Length; i++)
                {
                    if (pet.cfg.skillIdList[i] != 0)
                    {
                        skillCfgList[i] = SkillConfigManager.Instance().GetSkillConfig(pet.cfg.skillIdList[i]);
                    }
                }
                pet.skillCfgList = skillCfgList;
                PetEvolutionConfig evCfg = PetConfigManager.Instance().getEvolutionConfig(pet.cfg.group_id, pet.evoLevel);
                pet.property = new PetProperty(pet.cfg, evCfg, info.Property);
                info.PetData = pet;
            }
        }
        return info;
    }

    /// <summary>
    /// Returns null when no player with this ID has been recorded, as the null check in
    /// AddRemotePlayerInfo relies on.
    /// </summary>
    public PlayerInfo GetPlayerInfo(uint uiID)
    {
        return m_PlayerInfo.Get(uiID);
    }

    public void Clear()
    {
        // Drops every record at once; players not sent again afterwards are no longer found by
        // GetPlayerInfo.
        m_PlayerInfo.Clear();
    }
}
