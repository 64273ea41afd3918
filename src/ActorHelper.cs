using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Making players (the hero, other players, their transformed variants), their shadows, and small
/// measures and lookups on actors.
/// </summary>
public static class ActorHelper
{
    private const string SHADOW_NAME = "Shadow";
    private const string LEVEL_EXP_CSV = "levelexp_mobile";

    /// <summary>
    /// Distance of a called-back pet behind its master.
    /// </summary>
    private const float PET_BEHIND_DISTANCE = 2.0f;

    private static Dictionary<int, int> ms_LevelExp;

    /// <summary>
    /// Makes the player's hero at pos: its job's model with a LocalPlayer, announced as created
    /// (the level's rules take it up) and then made the local player.
    /// </summary>
    public static void CreateLocalPlayer(uint uiID, Vector3 pos, Quaternion rot, string strName = "LocalPlayer")
    {
        JobConfig job = JobConfigManager.Instance().GetJobConfigFromCSV(MyPlayerInfo.Instance().JobID);
        LocalPlayer player = _CreatePlayer("LocalPlayer", strName, uiID, job, _JobActorConfig(job), pos, rot) as LocalPlayer;
        GamePlayEvent.Instance().PlayerCreated(player, true);
        ActorManager.Instance().LocalPlayer = player;
    }

    /// <summary>
    /// Makes another player at pos from its PlayerInfo: a RemotePlayer, or an AIRemotePlayer when
    /// strName says so; with cloneMaster it is that player's fighting clone.
    /// </summary>
    public static void CreateRemotePlayer(uint uiID, Vector3 pos, Quaternion rot, string strName = "RemotePlayer", Actor cloneMaster = null)
    {
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(cloneMaster != null ? cloneMaster.ID : uiID);
        JobConfig job = info != null ? JobConfigManager.Instance().GetJobConfigFromCSV(info.JobID) : null;
        RemotePlayer player = _CreatePlayer(strName == "AIRemotePlayer" ? strName : "RemotePlayer", strName, uiID, job, _JobActorConfig(job), pos, rot) as RemotePlayer;
        player.CloneMaster = cloneMaster;
        GamePlayEvent.Instance().PlayerCreated(player, false);
        ActorManager.Instance().AddRemotePlayer(player);
    }

    /// <summary>
    /// Makes a player's fighting pet (its config's model with a Pet) just behind its master, under the
    /// instance ID the map entry gave it.
    /// </summary>
    public static void CreatePet(uint uiID, PetOneData data, LocalPlayer master)
    {
        ActorConfig cfg = ActorConfigManager.Instance().GetActorConfig(data.cfg.actorCfgId);
        Pet pet = _CreatePlayer("Pet", data.cfg.name, uiID, null, cfg, GetPetNewPos(master), master.Rotation) as Pet;
        pet.PetCfg = data.cfg;
        pet.EvolutionCfg = PetConfigManager.Instance().getEvolutionConfig(data.cfg.group_id, data.evoLevel);
        pet.Master = master;
        ActorManager.Instance().AddPet(pet);
    }

    /// <summary>
    /// A player turns into a monster: its actor is made again in the monster's model, where it
    /// stood, and announced as a variant.
    /// </summary>
    public static void CreateShapeshifting(PlayerInfo info, int iMonsterCfgID, string strName)
    {
        MonsterConfig monsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(iMonsterCfgID);
        if (monsterCfg == null)
        {
            Logger.LogWarning("Failed to find monster config:" + iMonsterCfgID);
            return;
        }
        _Reshape(ActorManager.Instance().FindActor(info.ID), info.ID, strName,
            ActorConfigManager.Instance().GetActorConfig(monsterCfg.ActorCfgID), true);
    }

    /// <summary>
    /// The transformation ends: the actor is made again in its job's model.
    /// </summary>
    public static void EndActorShapeshifting(Actor actor, string strName)
    {
        _Reshape(actor, actor.ID, strName, _JobActorConfig(actor.JobCfg), false);
    }

    private static void _Reshape(Actor old, uint uiID, string strName, ActorConfig cfg, bool bVariant)
    {
        if (old == null)
        {
            return;
        }
        bool bLocal = old.PlayerType == EPlayerType.Local;
        Actor actor = _CreatePlayer(old.GetType().Name, strName, uiID, old.JobCfg, cfg, old.Position, old.Rotation);
        actor.ActorData.TeamID = old.ActorData.TeamID;
        actor.CloneMaster = old.CloneMaster;
        Object.DestroyImmediate(old.gameObject);
        if (bVariant)
        {
            GamePlayEvent.Instance().PlayerVariantCreated(actor, bLocal);
        }
        else
        {
            GamePlayEvent.Instance().PlayerCreated(actor, bLocal);
        }
        if (bLocal)
        {
            ActorManager.Instance().LocalPlayer = actor as LocalPlayer;
        }
        else
        {
            ActorManager.Instance().AddRemotePlayer(actor as RemotePlayer);
        }
    }

    private static ActorConfig _JobActorConfig(JobConfig job)
    {
        return job != null ? ActorConfigManager.Instance().GetActorConfig(job.ActorCfgID) : null;
    }

    /// <summary>
    /// The model of cfg (an empty object when it has none loaded) at pos with the actor class
    /// strClass on it.
    /// </summary>
    private static Actor _CreatePlayer(string strClass, string strName, uint uiID, JobConfig job, ActorConfig cfg, Vector3 pos, Quaternion rot)
    {
        Object pref = cfg != null ? PrefabCache.Instance().LoadPrefab(cfg.Prefab) : null;
        GameObject go = pref != null ? Object.Instantiate(pref, pos, rot) as GameObject : new GameObject();
        go.name = strName;
        go.transform.position = pos;
        go.transform.rotation = rot;
        Actor actor = go.AddComponent(strClass) as Actor;
        actor.ID = uiID;
        actor.JobCfg = job;
        actor.ActorCfg = cfg;
        return actor;
    }

    /// <summary>
    /// Slot 0 is the job's basic attack, then the player's skills from slot 1.
    /// </summary>
    public static void FillSkillSlots(ActorData data, JobConfig job, uint[] arrSkills)
    {
        if (job != null)
        {
            data.SkillSlots[0] = GamePlayConfig.GetNormalAktSkill(job.JobType);
        }
        for (int i = 0; arrSkills != null && i < arrSkills.Length && i + 1 < ActorData.SKILL_SLOT_NUM; ++i)
        {
            data.SkillSlots[i + 1] = arrSkills[i];
        }
    }

    /// <summary>
    /// The skill in the slot is affordable: its MP times the MP_CONSUME factor.
    /// </summary>
    public static bool HaveEnoughMp(Actor actor, int iSlotID)
    {
        ReactSkillConfig cfg = SkillConfigManager.Instance().GetSkillConfig(actor.ActorData.SkillSlots[iSlotID]);
        return cfg != null && actor.ActorData.MP >= cfg.MP * actor.GetFinalProperty(E_PROPERTY.MP_CONSUME);
    }

    /// <summary>
    /// Experience needed to pass the level, from the level table (Level, Exp); 0 for a level it
    /// lacks.
    /// </summary>
    public static int CalcLevelExp(int iLevel)
    {
        if (ms_LevelExp == null)
        {
            ms_LevelExp = new Dictionary<int, int>();
            foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(LEVEL_EXP_CSV))
            {
                ms_LevelExp[int.Parse(sc["Level"])] = int.Parse(sc["Exp"]);
            }
        }
        int iExp;
        ms_LevelExp.TryGetValue(iLevel, out iExp);
        return iExp;
    }

    /// <summary>
    /// The server's count of the player's fighting power, for the HUD.
    /// </summary>
    public static void RefreshServerPower(int iPower)
    {
        MyPlayerInfo.Instance().ServerPower = iPower;
        GUIGlobalEvent.Instance().RefreshFightForce(iPower);
    }

    /// <summary>
    /// The blob shadow under an actor (an empty object: the art is not loaded), a child of parent.
    /// </summary>
    public static GameObject CreateShadow(Transform parent)
    {
        GameObject shadow = new GameObject(SHADOW_NAME);
        shadow.transform.parent = parent;
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.localRotation = Quaternion.identity;
        return shadow;
    }

    public static void OpenShadow(Transform actor)
    {
        _ShowShadow(actor, true);
    }

    public static void RemoveShadow(Transform actor)
    {
        _ShowShadow(actor, false);
    }

    private static void _ShowShadow(Transform actor, bool bShow)
    {
        Transform shadow = FindChild(actor, SHADOW_NAME);
        if (shadow != null)
        {
            shadow.gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// The first descendant of t with that name, searched depth first; null when none.
    /// </summary>
    public static Transform FindChild(Transform t, string strName)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (child.name == strName)
            {
                return child;
            }
            Transform found = FindChild(child, strName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Where a called-back pet appears: just behind its master.
    /// </summary>
    public static Vector3 GetPetNewPos(LocalPlayer player)
    {
        return player.Position - player.Transform.forward * PET_BEHIND_DISTANCE;
    }

    /// <summary>
    /// Ground distance between two actors (height ignored).
    /// </summary>
    public static float SimpleDistance(Actor a, Actor b)
    {
        return SimpleVec3Distance(a.Position, b.Position);
    }

    public static float SimpleVec3Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        d.y = 0;
        return d.magnitude;
    }
}
