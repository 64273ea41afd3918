/// <summary>
/// Id and description of each message whose handler carries [MessageHandlerDeco]; the id is the
/// Constants id the handler is switched on.
/// </summary>
public static class MapMessageType
{
    /// <summary>
    /// Each nested class pairs one id with one name, read as
    /// MapMessageType.Map_GCM_OBILE_UpdateQualityRes.Value and .Desc. Both fields are const, so
    /// their values are compiled into the code that reads them, and that code must be rebuilt when
    /// Constants changes.
    /// </summary>
    public static class Map_GCM_OBILE_UpdateQualityRes { public const ushort Value = Constants.GC_MOBILE_UPDATE_QUALITY_RES; public const string Desc = "GCUpdateQualityRes"; }
    /// <summary>
    /// Value is a const ushort, so each Constants id must be a constant that fits 0 to 65535. A
    /// constant int outside that range won't compile here.
    /// </summary>
    public static class Map_GCM_OBILE_UpdateMayaAttRes { public const ushort Value = Constants.GC_MOBILE_UPDATE_MAYAATT_RES; public const string Desc = "GCUpdateMayaAttRes"; }
    public static class Map_GCM_OBILE_SaveMayaAddAttRes { public const ushort Value = Constants.GC_MOBILE_SAVEMAYAADDATT_RES; public const string Desc = "GCSaveMayaAddAttRes"; }
    /// <summary>
    /// Desc is set by hand for each entry and need not follow the class name; this one is
    /// GCMobileUnionBossInfoRst.
    /// </summary>
    public static class Map_GCM_obile_UnionBossInfoRst { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSINFO_RST; public const string Desc = "GCMobileUnionBossInfoRst"; }
    public static class Map_GCM_obile_UnionBossFightingRst { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_RST; public const string Desc = "GCMobileUnionBossFightingRst"; }
    /// <summary>
    /// Class names are referenced exactly as written, spelling and case included, so renaming one
    /// breaks every reference to it. Changing a Desc breaks nothing at compile time.
    /// </summary>
    public static class Map_GCM_obile_UnionBossFightingBuffBuyRst { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_BUFFBUY_RST; public const string Desc = "GCMobileUnionBossFightingBuffBuyRst"; }
    public static class Map_GCM_obile_UnionBossFightingNewMonster { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWMONSTER_NTF; public const string Desc = "GCMobileUnionBossFightingNewMonster"; }
    public static class Map_GCM_obile_UnionBossFightingHPChg { public const ushort Value = Constants.GC_MOBILE_UNION_BOSS_FIGHTING_HP_CHG; public const string Desc = "GCMobileUnionBossFightingHPChg"; }
    public static class Map_GCM_obile_UnionBossFightingEnd { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_END_NTF; public const string Desc = "GCMobileUnionBossFightingEnd"; }
    public static class Map_GCM_obile_UnionBossFightingNewRank { public const ushort Value = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWRANK_NTF; public const string Desc = "GCMobileUnionBossFightingNewRank"; }
    /// <summary>
    /// Like every entry, this pairs its own Constants id with a Desc typed as a plain string.
    /// </summary>
    public static class Map_GCM_obile_KindomBossInfoRst { public const ushort Value = Constants.GC_MOBILE_KINGDOMBOSSINFO_RST; public const string Desc = "GCMobileKindomBossInfoRst"; }
    public static class Map_GCM_obile_UseBloodConditionRes { public const ushort Value = Constants.GC_MOBILE_USE_BLOODSLAUGHTER_CONRES; public const string Desc = "GCUseBloodConditionRes"; }
    public static class Map_GCM_obile_UseBloodBottleRes { public const ushort Value = Constants.GC_MOBILE_USE_BLOODSLAUGHTER_BOTTLERES; public const string Desc = "GCUseBloodBottleRes"; }
    public static class Map_GCM_obile_BuyMallGoodsRst { public const ushort Value = Constants.GC_MOBILE_BUY_MALL_GOODS_RST; public const string Desc = "GCMobileBuyMallGoodsRst"; }
    /// <summary>
    /// Desc can be much shorter than the class name: Map_GC_Mobile_Chat carries GCChat.
    /// </summary>
    public static class Map_GC_Mobile_Chat { public const ushort Value = Constants.GC_MOBILE_CHAT; public const string Desc = "GCChat"; }
    public static class Map_GCM_obile_EquipGatherBaseInfoRst { public const ushort Value = Constants.GC_EQUIPGATHER_BASEINFO_RST; public const string Desc = "GCMobileEquipGatherBaseInfoRst"; }
    public static class Map_GCM_obile_EquipGatherSelectSkillRst { public const ushort Value = Constants.GC_EQUIPGATHER_SELECTSKILL_RST; public const string Desc = "GCMobileEquipGatherSelectSkillRst"; }
    public static class Map_GCM_obile_EquipGatherExerciseRst { public const ushort Value = Constants.GC_EQUIPGATHER_EXERCISE_RST; public const string Desc = "GCMobileEquipGatherExerciseRst"; }
    public static class Map_GCM_obile_EquipGatherDataChangeNTF { public const ushort Value = Constants.GC_EQUIPGATHER_DATACHANGE_NTF; public const string Desc = "GCMobileEquipGatherDataChangeNtf"; }
    public static class Map_GCM_obile_EquipGatherEquipInfoRst { public const ushort Value = Constants.GC_EQUIPGATHER_EQUIPINFO_RST; public const string Desc = "GCMobileEquipGatherEquipInfoRst"; }
    public static class Map_GCM_obile_EquipGatherPickRewardRst { public const ushort Value = Constants.GC_EQUIPGATHER_PICK_REWARD_RST; public const string Desc = "GCMobileEquipGatherPickRewardRst"; }
    /// <summary>
    /// Each Value can come from a Constants name with any prefix; the id is whatever Constants
    /// holds, not something the class name implies.
    /// </summary>
    public static class Map_GC_Mobile_SendFeedBackRst { public const ushort Value = Constants.SG_SEND_FEEDBACK_RST_CMD; public const string Desc = "GCMobileSendFeedBackRst"; }
    /// <summary>
    /// Here Desc is the class name without its Map_ prefix, unlike the Desc values above.
    /// </summary>
    public static class Map_GC_Mobile_GetWorldBossListRst { public const ushort Value = Constants.GC_GET_WORLD_BOSS_LIST_RST; public const string Desc = "GC_Mobile_GetWorldBossListRst"; }
    public static class Map_GC_Mobile_JoinWorldBossFightRst { public const ushort Value = Constants.GC_JOIN_WORLD_BOSS_RST; public const string Desc = "GC_Mobile_JoinWorldBossFightRst"; }
    public static class Map_GC_Mobile_BossBuyBuffRst { public const ushort Value = Constants.GC_WORLD_BOSS_BUY_BUFF; public const string Desc = "GC_Mobile_BossBuyBuffRst"; }
    public static class Map_GC_Mobile_BuffListInBossFighting { public const ushort Value = Constants.GC_WORLD_BOSS_BUFF_INFO; public const string Desc = "GC_Mobile_BuffListInBossFighting"; }
    public static class Map_GC_Mobile_AskWorldBossQuestion { public const ushort Value = Constants.GC_WORLD_BOSS_QUESTION; public const string Desc = "GC_Mobile_AskWorldBossQuestion"; }
    public static class Map_GC_Mobile_WorldBossIssueSkill { public const ushort Value = Constants.GC_WORLD_BOSS_ISSUE_SKILL; public const string Desc = "GC_Mobile_WorldBossIssueSkill"; }
    public static class Map_GC_Mobile_WorldBossWhirl { public const ushort Value = Constants.GC_WORLD_BOSS_WHIRL; public const string Desc = "GC_Mobile_WorldBossWhirl"; }
    public static class Map_GC_Mobile_NoticeWorldBossPosInfo { public const ushort Value = Constants.GC_WORLD_BOSS_POS_INFO; public const string Desc = "GC_Mobile_NoticeWorldBossPosInfo"; }
    public static class Map_GCM_obile_BossFightSelfInfo { public const ushort Value = Constants.GC_WORLD_BOSS_FIGHT_SELF_INFO; public const string Desc = "GCMobileBossFightSelfInfo"; }
    public static class Map_GCM_obile_WorldBossFightingEnd { public const ushort Value = Constants.GC_WORLD_BOSS_FIGHTBOSS_END; public const string Desc = "GCMobileWorldBossFightingEnd"; }
    /// <summary>
    /// The class name, the Constants name and Desc are three separate spellings; only Value ties
    /// the entry to an id.
    /// </summary>
    public static class Map_GCM_OBILE_ClientSpaceRsp { public const ushort Value = Constants.CLIENT_SPACE_RST; public const string Desc = "GCClientSpaceRst"; }
    public static class Map_GC_Mobile_NoticeLockLogin { public const ushort Value = Constants.GC_NOTICE_LOCK_LOGIN; public const string Desc = "GCMobileNoticeLockLogin"; }
    public static class Map_GC_Mobile_BroadcastWorldBossStatus { public const ushort Value = Constants.GC_WORLD_BOSS_BROADCAST; public const string Desc = "GCBroadcastWorldBossStatus"; }
    public static class Map_GCMobile_PlayerKicked { public const ushort Value = Constants.GC_PLAYER_KICK; public const string Desc = "GCPlayerKicked"; }
    /// <summary>
    /// Value is taken from Constants as it stands; nothing here checks it against the other
    /// entries.
    /// </summary>
    public static class Map_GCM_obile_GeneralRewardNtf { public const ushort Value = Constants.GE_COMPLEXITEM_NOTI; public const string Desc = "GCMobileGeneralRewardNtf"; }
    /// <summary>
    /// Two entries would share an id only if Constants gave both of their names the same number;
    /// nothing in this class prevents it.
    /// </summary>
    public static class Map_GC_MOBILE_GlobalEventNtf { public const ushort Value = Constants.GE_GLOBALEVENT_NTF; public const string Desc = "GCMobileGlobalEventNtf"; }
    public static class Map_GC_MOBILE_PickGlobalRewardRst { public const ushort Value = Constants.GE_PICKGLOBAL_REWARD_RST; public const string Desc = "GCMobilePickGlobalRewardRst"; }
    public static class Map_GC_Mobile_SystemBroadcast { public const ushort Value = Constants.GC_SYSTEM_BROADCAST; public const string Desc = "GC_Mobile_SystemBroadcast"; }
    public static class Map_GC_Mobile_UseGoldenHandRst { public const ushort Value = Constants.GC_USE_SMASH_EGG_RST; public const string Desc = "GCUseGoldenHandRes"; }
    /// <summary>
    /// The entries from here to the rank entries below follow the same pattern: one Constants id
    /// and one hand-written Desc each.
    /// </summary>
    public static class Map_GCM_Obile_FightingRankListRst { public const ushort Value = Constants.GC_FIGHTING_RANK_LIST_RST; public const string Desc = "GCMobileFightingRankListRst"; }
    public static class Map_GCM_Obile_FightingTargetInfoRst { public const ushort Value = Constants.GC_FIGHTING_TARGET_INFO_RST; public const string Desc = "GCMobileFightingTargetInfoRst"; }
    public static class Map_GCM_Obile_LevelRankListRst { public const ushort Value = Constants.GC_MOBILE_LEVEL_RANK_LIST_RST; public const string Desc = "GCMobileLevelRankListRst"; }
    public static class Map_GCM_Obile_UnionRankListRst { public const ushort Value = Constants.GC_MOBILE_UNION_RANK_LIST_RST; public const string Desc = "GCMobileUnionRankListRst"; }
    /// <summary>
    /// Each rank entry has its own Constants id, so every rank reply can be told apart by its
    /// Value.
    /// </summary>
    public static class Map_GCM_Obile_NewRankListRst { public const ushort Value = Constants.GC_MOBILE_NEW_RANK_LIST_RST; public const string Desc = "GCMobileNewRankListRst"; }
    public static class Map_GCM_Obile_NewRankListSelfRankRst { public const ushort Value = Constants.GC_GET_SELF_RANK_DATA_RST; public const string Desc = "GCMobileNewRankListSelfRankRst"; }
    public static class Map_GCM_Obile_LevelRankListTargetInfoRst { public const ushort Value = Constants.GC_MOBILE_LEVEL_RANK_TARGET_INFO_RST; public const string Desc = "GCMobileLevelRankListTargetInfoRst"; }
    public static class Map_GCM_Obile_FightingSelfRankRst { public const ushort Value = Constants.GC_FIGHTING_SELF_RANK_RST; public const string Desc = "GCMobileFightingSelfRankRst"; }
    /// <summary>
    /// Desc strings aren't checked for uniqueness; only their text tells two entries apart.
    /// </summary>
    public static class Map_GCM_Obile_RegionEndRst { public const ushort Value = Constants.GC_REGION_END_RST; public const string Desc = "GCMobileRegionEndRst"; }
    /// <summary>
    /// These entries use the GCM_obile spelling in their class names, and Desc drops the Mobile
    /// part.
    /// </summary>
    public static class Map_GCM_obile_NewLogicCopyMonsters { public const ushort Value = Constants.GC_NEW_LOGIC_TRIGGER_MONSTERS; public const string Desc = "GCNewLogicCopyMonsters"; }
    public static class Map_GCM_obile_NewLogicSkillRst { public const ushort Value = Constants.GC_NEW_LOGIC_SKILL_RST; public const string Desc = "GCNewLogicSkillRst"; }
    public static class Map_GCM_obile_NewLogicBuffStart { public const ushort Value = Constants.GC_NEW_LOGIC_BUFF_START; public const string Desc = "GCNewLogicBuffStart"; }
    public static class Map_GCM_obile_NewLogicObjBuffs { public const ushort Value = Constants.GC_NEW_LOGIC_OBJ_BUFFS; public const string Desc = "GCNewLogicObjBuffs"; }
    /// <summary>
    /// Value is a plain ushort constant, so it can be used directly as a switch case label.
    /// </summary>
    public static class Map_GCM_obile_SrvNotify { public const ushort Value = Constants.GC_SRV_NOTIFY_CLI; public const string Desc = "GCMobileSrvNotify"; }
    public static class Map_GCM_obile_CopyProcDropMoneyExp { public const ushort Value = Constants.GC_COPY_PROC_DROPMONEY_EXP; public const string Desc = "GCCopyProcDropMoneyExp"; }
    /// <summary>
    /// Desc here reads GCPlayerSceneLoadedAck, while Value comes from
    /// Constants.CG_PLAYER_SCENE_LOADED_ACK; both are kept exactly as written.
    /// </summary>
    public static class Map_GCM_obile_PlayerSceneLoadedAck { public const ushort Value = Constants.CG_PLAYER_SCENE_LOADED_ACK; public const string Desc = "GCPlayerSceneLoadedAck"; }
    public static class Map_GCM_obile_PlayerQteRewardList { public const ushort Value = Constants.GC_PLAYER_QTE_REWARD_LIST; public const string Desc = "GCPlayerQteRewardList"; }
    /// <summary>
    /// A new message is added as one more nested class with the same two const fields, Value and
    /// Desc.
    /// </summary>
    public static class Map_GCM_obile_AddActionPointByCrystal { public const ushort Value = Constants.GC_ADD_ACTION_POINT_BY_CRYSTAL_RES; public const string Desc = "GCAddActionPointByCrystal"; }
}
