/*
 * Runs the client side of a two-team battle over a carried halidom. It spawns players at one of
 * two entry points by group, keeps the minimap, HUD indicators and head tags in step, and turns
 * server notices into scene objects and UI. OnEnter subscribes the handlers to game, global and
 * GUI events; OnExit removes them, clears the shared static item dictionary and resets the local
 * status. Player-status notices drive the gather and carry states and record the carrier in
 * curHalidomOwner, which Update and the move-sync handler use to drag the halidom's minimap marker
 * along. A local death runs a slowed-time coroutine and then asks the server for a free rebirth at
 * the team entry point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GamePolicySacredRuins : GamePolicyBase
{
   

    /// <summary>
    /// Id of the item named in the latest gather, place or carry notice, for any player rather than
    /// only the local one, and 0 after a cancel. It is sent as the halidom argument of the
    /// place-item request.
    /// </summary>
    private int currentHalidom;
    /// <summary>
    /// Place item the local player last asked to use. ResetSacredRuinsGatherableItemBtn plays its
    /// effect and sets it back to 0 when that item is found.
    /// </summary>
    private uint currentPlaceItem;
    /// <summary>
    /// Actor currently carrying the halidom, or null. It is set on transit status or when a carrier
    /// is spawned or transformed, and cleared when that same player reports any other status.
    /// </summary>
    private Actor curHalidomOwner;
    /// <summary>
    /// Dictionary ID of the most recently created halidom. It is also the key of the halidom's
    /// minimap marker, which is moved with the carrier and deleted on a CLEANUP notice.
    /// </summary>
    private uint curHalidomInitID;
    /// <summary>
    /// Seconds from death to the free rebirth request: 5 unless _ShowMainUI finds a sacred level
    /// config.
    /// </summary>
    private int relifeTime = 5;// 复活时间 

    /// <summary>
    /// Base speed written into every player's properties at creation; replaced only by a nonzero
    /// config speed.
    /// </summary>
    private float speed = 5.5f;

    public GamePolicySacredRuins(LevelConfig cfg) :
        base(cfg)
    {

    }

    /// <summary>
    /// Read from MyPlayerInfo on every access rather than cached, so it always reflects the current
    /// stored group.
    /// </summary>
    private ECrossBattleGroupType MyGroupType { 
        get{
            return MyPlayerInfo.Instance().SacredRuinsGroupType;
        }
    }

    //敌我区分
    private const int BlueTeamId = 1; //蓝方
    /// <summary>
    /// Team IDs are relative rather than colors. The local player and same-group players always get
    /// BlueTeamId and opposing players RedTeamId, and pet HUD colors follow that split.
    /// </summary>
    private const int RedTeamId = 2; //红方

    /// <summary>
    /// Arrow effect over my side's place item. It is created once and afterwards only toggled
    /// active.
    /// </summary>
    VFX m_placeItemVFX;

    /// <summary>
    /// Each handler subscribed here has a matching unsubscribe in OnExit; add or remove them in
    /// pairs so a finished battle stops receiving notices.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        GamePlayEvent.Instance().OnCrossBattleHalidomNoti += GamePolicySacredRuins_OnHalidomGatherHalidomInfo;
        GamePlayEvent.Instance().OnCrossBattlePlayerInfoNoti += GamePolicySacredRuins_OnRefreshPlayerInfo;
        GamePlayEvent.Instance().OnSacredRuinsPlaceItemInfoNoti += GamePolicySacredRuins_OnRefreshPlaceItemInfo;
        GamePlayEvent.Instance().OnSyncPlayerMove += HandleOnSyncPlayerMove;
	
        GlobalEvent.Instance().OnGCCrossBattleKillInfoNoti += GamePolicySacredRuins_OnGCCrossBattleInfoNoti;
        GlobalEvent.Instance().OnCrossBattleGroupInfoNoti += GamePolicySacredRuins_OnCrossBattleGroupInfoNoti;
        GlobalEvent.Instance().OnRebirthResult += GamePolicySacredRuins_RebirthResule;
        GlobalEvent.Instance().OnGCCrossBattleEndNoti+= HandleOnGCCrossBattleEndNoti;
        GlobalEvent.Instance().OnCrossBattlePlayerKillInfoNoti += HandleOnCrossBattlePlayerKillInfoNoti;
        GlobalEvent.Instance().OnGCCrossBattleEndPlayerInfoNoti += HandleOnGCCrossBattleEndPlayerInfoNoti;

        GUIGlobalEventHandler.Instance().OnStartCollectCrystalLandInBattleDelegate += GamePolicyScaredRuins_OnStartCollectHalidomDelegate;

    }

    protected override void _ShowMainUI()
    {
        ComponentSingleton<MainBattleUI>.Ins.Show();
        ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.SacredRuins);
        ComponentSingleton<BattleHUDUI>.Ins.Show();
        ComponentSingleton<NPCBillboardUI>.Ins.Show();

        GUIGlobalEvent.Instance().SetAutoBtnState(false, GameInfo.Instance().AutoFightType);

        // Negative remaining time is clamped before the uint cast, so -3 shows 0 instead of
        // wrapping to a huge value.
        uint nCountDown = GameInfo.Instance().LevelLeftTime > 0 ? (uint)GameInfo.Instance().LevelLeftTime : 0u;
        GUIGlobalEvent.Instance().ShowSacredRuinsLeftTime(nCountDown);
        // Scores start at 0:0 until the first group-info notice arrives.
        GUIGlobalEvent.Instance().HandleOnSacredRuinsShowScore(0, 0);

        // Only config 0 is read. Reborn time is always taken from it, but speed only when nonzero,
        // so a speed of 0 keeps the 5.5 default.
        SacredLevelConfig cfg = SacredLevelConfigManager.Instance().GetSacredLevelConfig(0);
        if (cfg!= null)
        {
            relifeTime = cfg.reborntime;
            if (cfg.speed  != 0) 
            {
                speed = cfg.speed;
            }
        }
    }

    /// <summary>
    /// Entries with the blue group type set the blue score and any other group type sets the red
    /// score. A group with no entry stays 0, and for duplicates the last entry wins; for example
    /// [{blue,120},{red,80}] shows 120:80.
    /// </summary>
    private void GamePolicySacredRuins_OnCrossBattleGroupInfoNoti(CrossBattleGroupChgInfo[] chgInfoList)
    {
        uint iBlueTeamScore = 0;
        uint iRedTeamScore = 0;

        for (int i = 0; i < chgInfoList.Length; i++) {
            CrossBattleGroupChgInfo msg = chgInfoList[i];
            if (msg.groupType == (byte)ECrossBattleGroupType.ECBGT_BLUE_TEAM)
            {
                iBlueTeamScore = msg.totalPoint;
            }
            else
            {
                iRedTeamScore = msg.totalPoint;
            }
        }
        GUIGlobalEvent.Instance().HandleOnSacredRuinsShowScore(iBlueTeamScore, iRedTeamScore); 
    }

    /// <summary>
    /// Kill counts for other roles are ignored; only the local role's count reaches the UI, cast
    /// from uint to int.
    /// </summary>
    private void HandleOnCrossBattlePlayerKillInfoNoti(ulong roleUID, uint killNum)
    {
        if (roleUID == MyPlayerInfo.Instance().RoleID)
        {
            GUIGlobalEvent.Instance().HandleOnSacredRuinsKillCount((int)killNum);
        }
    }

    /// <summary>
    /// Opens the statistics panel first, then passes the result and both reward lists to it.
    /// </summary>
    void HandleOnGCCrossBattleEndNoti(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards) 
    {
        ComponentSingleton<SacredRuinsBattleStatisticUI>.Ins.Show();
        GUIGlobalEvent.Instance().HandleOnSacredRuinsBattleStatistic(selfGroupResult, winRewards, loseRewards);      
    }

    void HandleOnGCCrossBattleEndPlayerInfoNoti(byte num, CrossBattleEndPlayerInfo[] players)
    {
        GUIGlobalEvent.Instance().HandleOnSacredRuinsEndPlayerInfoNoti(num, players);    
    }

    // Spawn
    public override void SpawnLoalPlayer()
    {
        // Entry index comes from the group: blue uses entry 0 and every other group uses entry 1.
        // It is stored on MyPlayerInfo because rebirth later moves the actor to
        // m_LevelConfig.Entry[info.Entry].
        MyPlayerInfo.Instance().Entry = MyGroupType == ECrossBattleGroupType.ECBGT_BLUE_TEAM ? 0 : 1;
        int iEntryID = MyPlayerInfo.Instance().Entry;
        Logger.Log("++++ Spawn local player Entry:" + iEntryID);
        ActorHelper.CreateLocalPlayer(
            MyPlayerInfo.Instance().ID,
            m_LevelConfig.Entry[iEntryID],
            Quaternion.AngleAxis(m_LevelConfig.EntryYaw[iEntryID], Vector3.up));
    }

    public override void SpawnRemotePlayers()
    {
        // Players flagged as left are skipped. The rest get the same blue-0/other-1 entry mapping,
        // and robots are created with the AI remote-player type.
        foreach (PlayerInfo player in PlayerInfoManager.Instance().Dict.Values)
        {
            if (player.IsLeaved)
            {
                Logger.Log("Player is leave:" + player.ID);
                continue;
            }

            Logger.Log("++++ Spawn remote player:" + player.ID + " Entry:" + player.SacredRuinsGroupType);
            player.Entry = player.SacredRuinsGroupType == ECrossBattleGroupType.ECBGT_BLUE_TEAM ? 0 : 1;
            ActorHelper.CreateRemotePlayer(
                player.ID,
                m_LevelConfig.Entry[player.Entry],
                Quaternion.AngleAxis(m_LevelConfig.EntryYaw[player.Entry], Vector3.up),
                player.IsRobot ? "AIRemotePlayer" : "RemotePlayer");
        }
    }

    /// <summary>
    /// The caller's team id is discarded: the local player is always BlueTeamId, the reference side
    /// for every relative team check here.
    /// </summary>
    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        iTeamID = BlueTeamId;
        base.OnLocalPlayerCreated(actor, iTeamID);

        PlayerInfo info = MyPlayerInfo.Instance();

        GUIGlobalEvent.Instance().SetAddSacredRuinsPlayerTag(actor.HeadTransform, info.SacredRuinsGroupType);

        // Applies the speed field as it stands now, so a config speed only takes effect if
        // _ShowMainUI has already run.
        info.Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.SPEED, speed);

        GUIGlobalEvent.Instance().HandleOnAddSacredRuinsMinMapPoint(actor.RoleID, 
            MainBattleUI.E_MinMapPointType.Self, actor.transform.localPosition.x, actor.transform.localPosition.z);

        // A local player who is already carrying when created becomes the halidom owner
        // immediately.
        if (info.SacredRuinsStatusType == ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
        {
            curHalidomOwner = actor;
        }
    }


    public override void OnRemotePlayerCreated(Actor actor, int iTeamID = -1)
    {
        // Actors created from a transformation first drop the PVP indicator registered under their
        // ID.
        if (actor.isBeFromTrans)
        {
            ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator(actor.ID);
        }
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(actor.ID);
        // Without player info the actor cannot be placed on a team, so it is destroyed and nothing
        // else runs.
        if (info == null)
        {
            Logger.LogError("Failed to find actor info:" + actor.ID);
            GameObject.Destroy(actor.gameObject);
            return;
        }

        // Same group as the local player maps to BlueTeamId, and any other group to RedTeamId.
        iTeamID = info.SacredRuinsGroupType == MyGroupType ? BlueTeamId : RedTeamId;
        
        // Non-clones get the full setup below. A clone instead copies its group from its master's
        // info (MyPlayerInfo for a local master) and takes the master's team ID, overriding the
        // value just computed.
        if (actor.CloneMaster == null)
        {
            base.OnRemotePlayerCreated(actor, iTeamID);



            //取消确认真复活
            ComponentSingleton<MSGBoxUI>.Ins.Hide(true);

            // Minimap dot color follows the relative team: blue for my side, red for the other.
            GUIGlobalEvent.Instance().HandleOnAddSacredRuinsMinMapPoint(actor.RoleID,
                iTeamID == BlueTeamId ? MainBattleUI.E_MinMapPointType.Blue : MainBattleUI.E_MinMapPointType.Red, 
                actor.transform.localPosition.x, actor.transform.localPosition.z);

            // A player already carrying gets the halidom indicator head and becomes the tracked
            // owner.
            if (info.SacredRuinsStatusType == ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
            {
                ComponentSingleton<BattleHUDUI>.Ins.ChangeIndicatorHead(actor.ID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.HALIDOM, actor.JobCfg.JobType);
                curHalidomOwner = actor;
            }
        }
        else
        {
            PlayerInfo cloneInfo = actor.CloneMaster.PlayerType == EPlayerType.Local ? MyPlayerInfo.Instance() : PlayerInfoManager.Instance().GetPlayerInfo(actor.CloneMaster.ID);
            info.SacredRuinsGroupType = cloneInfo.SacredRuinsGroupType;
            iTeamID = actor.CloneMaster.ActorData.TeamID;
            base.OnRemotePlayerCreated(actor, iTeamID);

        }
        // Speed and the group tag are applied to clones and non-clones alike.
        info.Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.SPEED, speed);
        GUIGlobalEvent.Instance().SetAddSacredRuinsPlayerTag(actor.HeadTransform, info.SacredRuinsGroupType);
    }

    /// <summary>
    /// The minimap point is removed only when the ID resolves to a remote player; base handling
    /// runs in every case.
    /// </summary>
    public override void HandleOnPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        RemotePlayer remotePlayer = ActorManager.Instance().GetRemotePlayer(uiPlayerID);
        if (remotePlayer != null)
        {
            GUIGlobalEvent.Instance().HandleOnDeleteSacredRuinsMinMapPoint(remotePlayer.RoleID);
        }

        base.HandleOnPlayerDisappear(uiPlayerID, bServer);
    }

    /// <summary>
    /// Variant of the local player: if MyPlayerInfo says it is carrying, ownership moves to the new
    /// actor so minimap tracking follows the variant.
    /// </summary>
    public override void OnPlayerVariantCreated(Actor actor, int iTeamID = -1)
    {
        base.OnPlayerVariantCreated(actor, iTeamID);

        PlayerInfo info = MyPlayerInfo.Instance();
        if (info != null
            && info.SacredRuinsStatusType == ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
        {
            curHalidomOwner = actor;
        }
    }

    public override void OnRemoteVarianteated(Actor actor, int iTeamID = -1)
    {
        // Clears the indicator under this ID before base runs, then re-tags the actor and, if it
        // is carrying, restores the halidom indicator head and ownership.
        ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator(actor.ID);
        base.OnRemoteVarianteated(actor, iTeamID);
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(actor.ID);
        GUIGlobalEvent.Instance().SetAddSacredRuinsPlayerTag(actor.HeadTransform, info.SacredRuinsGroupType);
        if (info.SacredRuinsStatusType == ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
        {
            ComponentSingleton<BattleHUDUI>.Ins.ChangeIndicatorHead(actor.ID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.HALIDOM, actor.JobCfg.JobType);
            curHalidomOwner = actor;
        }
    }

    public override void OnPlayerInited(Actor actor)
    {
        base.OnPlayerInited(actor);

        GamePolicyPVP.AddPVPArrow(actor);

        // Set after base initialization, so every player starts this mode with 100 rage whatever
        // base assigned.
        actor.ActorData.Rage = 100;
    }

    public override void OnPetInited(Actor actor)
    {
        // Pets without a master are removed at once. The rest take the master's team ID, so their
        // HUD color matches the master's side.
        Pet pet = actor as Pet;
        if(pet.Master == null)
        {
            ActorManager.Instance().RemovePet(pet.ID);
            return;
        }

        pet.ActorData.TeamID = pet.Master.ActorData.TeamID;
        _CreatePetHUD(pet);
    }

    /// <summary>
    /// Green for BlueTeamId, meaning the local player's side, and red otherwise; the pet config
    /// name is used as the label.
    /// </summary>
    static void _CreatePetHUD(Pet pet)
    {
        GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, pet.HeadTransform, pet.ID,
            (pet.ActorData.TeamID == BlueTeamId ? BattleHUDUI.E_HUDColor_Type.Green : BattleHUDUI.E_HUDColor_Type.Red),
            BattleHUDUI.E_HUDFrame_Type.Pet,
            pet.PetCfg.name);
    }

    /// <summary>
    /// Applies one player's status notice, storing the status on that player's info (MyPlayerInfo
    /// for the local actor), then branches on whether the notice names a target. With a target,
    /// gather and place start the Gather state, transit makes the player the carrier and removes
    /// the picked-up halidom, and normal cancels. Without a target, buttons and arrows are reset.
    /// Notices for actors that cannot be found are ignored.
    /// </summary>
    void GamePolicySacredRuins_OnRefreshPlayerInfo(CrossBattlePlayerInfo msg)
    {
        Debug.Log(" 角色信息更新： ID=" + msg.playerID + "状态：" + msg.playerStatus);

        //角色信息
        Actor player = ActorManager.Instance().FindActor(msg.playerID);
        if (player)
        {
            PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(player.ID);
            if (player.PlayerType == EPlayerType.Local)
			{
                info = MyPlayerInfo.Instance();
			}
            info.SacredRuinsStatusType = (ECrossBattlePlayerStatusType)msg.playerStatus;

            SacredRuinsGatherableItem item = null;
            if (msg.opTgtID != 0)
            {
                // Place-item notices name the item in opTgtID2, all others in opTgtID. For
                // example, status PLACE_ITEM with opTgtID 7 and opTgtID2 12 looks up item 12.
                uint itemID = msg.playerStatus == (int)ECrossBattlePlayerStatusType.ECBPST_PLACE_ITEM ? msg.opTgtID2 : msg.opTgtID;
                SacredRuinsGatherableItem.ms_dictGatherableItems.TryGetValue(itemID, out item);
                //正在采集
                if (msg.playerStatus == (byte)ECrossBattlePlayerStatusType.ECBPST_COLLECT_HALIDOM
                    || msg.playerStatus == (byte)ECrossBattlePlayerStatusType.ECBPST_PLACE_ITEM)
                {
                    currentHalidom = (int)itemID;
                    // opEndTime is divided by 1000, so 2500 becomes 2.5. When the item is not in
                    // the dictionary, the player's own position serves as the gather point.
                    player.ChangeState(EActorState.Gather, new ActorStateGather.GatherParam(itemID, msg.opEndTime / 1000f, item ? item.transform.position : player.transform.position));

                    // Only the local player sees the item's countdown, and their place-item arrow
                    // is hidden while gathering.
                    if (player.PlayerType == EPlayerType.Local)
                    {
                        if (item)
                        {
                            item.ShowGatherCountDown(msg.opEndTime / 1000f);
                        }
                        ShowSacredRuinsPlaceItemArrow(false);
                    }

                    // In Unity a lower avoidance priority is more important, so a gatherer at 40
                    // is steered around by agents at the 50 used in the other branches.
                    if (player.Locomotion != null && player.Locomotion.Agent != null)
                    {
                        player.Locomotion.Agent.avoidancePriority = 40;
                    }
                }
                //正在携带
                else if (msg.playerStatus == (byte)ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
                {
                    currentHalidom = (int)msg.opTgtID;
                    player.ChangeState(EActorState.Move, null);
                    curHalidomOwner = player;

                    // The halidom object is destroyed only if it is still registered and really is
                    // of halidom type, so place items are never removed here.
                    if (SacredRuinsGatherableItem.ms_dictGatherableItems.ContainsKey(msg.opTgtID) && item && item.type == SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.HALIDOM)
                    {
                        item.DestroyMe();
                    }

                    // For the local carrier, the pending place-item button is reset, the arrow to
                    // my place item appears, and BEGIN is raised locally through the kill-notice
                    // handler with empty names.
                    if (player.PlayerType == EPlayerType.Local)
                    {
                        ResetSacredRuinsGatherableItemBtn(currentPlaceItem);
                        ShowSacredRuinsPlaceItemArrow(true);

                        //broadcast 
                        GamePolicySacredRuins_OnGCCrossBattleInfoNoti("", (byte)HalidomRuleID.BEGIN, "");
                    }
                    else
                    {
						//指示箭头处理
                        ComponentSingleton<BattleHUDUI>.Ins.ChangeIndicatorHead(player.ID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.HALIDOM, player.JobCfg.JobType);
                    }

                    player.Locomotion.Agent.avoidancePriority = 50;

                    // A same-group carrier shows my place-item effect and raises tip 3; an
                    // opposing carrier raises tip 4.
                    if (info.SacredRuinsGroupType == MyGroupType)
                    {   
                        ShowSacredRuinsPlaceItemEffect(true);
                        GUIGlobalEvent.Instance().HandleOnSacredRuinsLeftTips(3);
                    }
                    else
                    {
                        GUIGlobalEvent.Instance().HandleOnSacredRuinsLeftTips(4);
                    }
                }
                //采集取消
                else if (msg.playerStatus == (byte)ECrossBattlePlayerStatusType.ECBPST_NORMAL)
                {
                    // Cancel clears currentHalidom and returns the player to Move. For the local
                    // player, the button of the item named in the notice is reset.
                    currentHalidom = 0;
                    player.ChangeState(EActorState.Move, null);
                    if (player.PlayerType == EPlayerType.Local)
                    {
                        ResetSacredRuinsGatherableItemBtn(itemID);
                        ShowSacredRuinsPlaceItemArrow(false);
                    }
                    else
                    {
                        ComponentSingleton<BattleHUDUI>.Ins.ChangeIndicatorHead(player.ID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.FRIEND, player.JobCfg.JobType);
                    }

                    if (player.Locomotion != null && player.Locomotion.Agent != null)
                    {
                        player.Locomotion.Agent.avoidancePriority = 50;
                    }
                }
            }
            else
            {
                // No target: the local player resets both the pending place-item and the current
                // halidom buttons, and remote players return to the FRIEND indicator.
                if (player.PlayerType == EPlayerType.Local)
                {
                    ResetSacredRuinsGatherableItemBtn(currentPlaceItem);
                    ResetSacredRuinsGatherableItemBtn((uint)currentHalidom);
                    ShowSacredRuinsPlaceItemArrow(false);
                }
                else
                {
                    ComponentSingleton<BattleHUDUI>.Ins.ChangeIndicatorHead(player.ID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.FRIEND, player.JobCfg.JobType);
                }

                //状态变更
                if (player.State == EActorState.Gather)
                {
                    player.ChangeState(EActorState.Move, null);
                }
                if (player.Locomotion != null && player.Locomotion.Agent != null)
                {
                    player.Locomotion.Agent.avoidancePriority = 50;
                }
            }

            // Any status other than transit releases ownership, but only when this player is the
            // recorded owner, so a notice about someone else never clears another carrier.
            if (msg.playerStatus != (int)ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
            {
                if (curHalidomOwner != null && player.RoleID == curHalidomOwner.RoleID)
                {
                    curHalidomOwner = null;
                }
            }
        }
    }

    /// <summary>
    /// Acts only when my group's place item exists; otherwise neither showing nor hiding does
    /// anything. The VFX is created at the item on first show, and later calls only toggle it.
    /// </summary>
    void ShowSacredRuinsPlaceItemEffect(bool isShow)
    {
        SacredRuinsGatherableItem item = GetSacredRuinsPlaceItem(MyGroupType);
        if (item != null)
        {
            if (isShow)
            {
                if (m_placeItemVFX)
                {
                    m_placeItemVFX.gameObject.SetActive(true);     
                }
                else
                {
                    m_placeItemVFX = BattleHelper.PlayVFX("Prefabs/VFX/common/jiantou_head", 9999, item.transform.position, Quaternion.identity);
                }
            }
            else
            {
                if (m_placeItemVFX)
                {
                    m_placeItemVFX.gameObject.SetActive(false);
                }
            }
        }
	
    }

    /// <summary>
    /// Adds or removes the HUD indicator keyed by my place item's ID; does nothing when that item
    /// is missing.
    /// </summary>
    void ShowSacredRuinsPlaceItemArrow(bool isShow)
    {
        SacredRuinsGatherableItem item = GetSacredRuinsPlaceItem(MyGroupType);
        if (item != null)
        {
            if (isShow)
            {
                ComponentSingleton<BattleHUDUI>.Ins.ShowPVPIndicator(Camera.main, item.ID, item.gameObject.transform, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.PLACE_ITEM, E_JOB_TYPE.WARRIOR, "");
            }
            else
            {
                ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator(item.ID);
            }
        }
    }

    /// <summary>
    /// Returns the first place item of the given group in dictionary enumeration order, or null if
    /// there is none; null entries are skipped.
    /// </summary>
    SacredRuinsGatherableItem GetSacredRuinsPlaceItem(ECrossBattleGroupType groupType)
    {
        foreach (SacredRuinsGatherableItem itemObj in SacredRuinsGatherableItem.ms_dictGatherableItems.Values)
        {
            if (itemObj != null
                && itemObj.type == SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.PLACE_ITEM
                && itemObj.SacredRuinsGroupType == groupType)
            {
                return itemObj;
            }
        }
        return null;
    }

    /// <summary>
    /// Hides and then shows the item's gather button to reset it. The effect and sound play only
    /// when this is the pending, nonzero place item and the local player is not carrying. An id
    /// missing from the dictionary changes nothing, including currentPlaceItem.
    /// </summary>
    void ResetSacredRuinsGatherableItemBtn(uint id)
    {
        SacredRuinsGatherableItem item = null;
        SacredRuinsGatherableItem.ms_dictGatherableItems.TryGetValue(id, out item);
        if (item)
        {
            item.ShowGatherButton(false);

            item.ShowGatherButton(true);
            if (currentPlaceItem != 0 && currentPlaceItem == id && MyPlayerInfo.Instance().SacredRuinsStatusType != ECrossBattlePlayerStatusType.ECBPST_TRANSIT)
            {
                Debug.Log("play GatherableItem Effect");
                item.PlayEffectAndSound();
            }
            currentPlaceItem = 0;
        }
    }

    void GamePolicySacredRuins_OnRefreshPlaceItemInfo(CrossBattlePlaceItemInfo[] placeItemInfos)
    {
        for (int i = 0; i < placeItemInfos.Length; i++)
        {
            CrossBattlePlaceItemInfo msg = placeItemInfos[i];
            Debug.Log("GamePolicySacredRuins_OnRefreshPlaceItemInfo ID" + msg.placeItemID);
            // Coordinates arrive as integers in hundredths, so intX 1250 gives x 12.5. Each place
            // item uses its own ID as both dictionary key and config id, and already-present IDs
            // are skipped by CreateGatherableItem.
            Vector3 vPos = new Vector3(msg.pos.intX * 0.01f, msg.pos.intY * 0.01f, msg.pos.intZ * 0.01f);
            CreateGatherableItem(
            msg.placeItemID,
            msg.placeItemID,
            vPos,
            SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.PLACE_ITEM,
            (ECrossBattleGroupType)msg.groupType,
            0);
        }
    }

    /// <summary>
    /// Status 0 or 2 creates the halidom, keeping the status so the collect request can choose
    /// GATHER or TAKEURNEXT, and hides my place-item effect. Status 1 or 3 destroys the registered
    /// object, and 3 also hides the effect. Other values are ignored.
    /// </summary>
    void GamePolicySacredRuins_OnHalidomGatherHalidomInfo(CrossBattleHalidomInfo info)
    {
        Debug.Log("圣物信息更新： ID=" + info.halidomID + "状态：" + info.halidomStatus);
        //出现
        if (info.halidomStatus == 0 || info.halidomStatus == 2)
        {
            ShowSacredRuinsPlaceItemEffect(false);
            Vector3 vPos = new Vector3(info.pos.intX * 0.01f, info.pos.intY * 0.01f, info.pos.intZ * 0.01f);
            CreateGatherableItem(
            info.halidomID,
            info.halidomItemID,
            vPos,
            SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.HALIDOM,
            MyGroupType,
            info.halidomStatus);
        }
        //消失 ID发送消息
        else if (info.halidomStatus == 1 || info.halidomStatus == 3)
        {
            if (SacredRuinsGatherableItem.ms_dictGatherableItems.ContainsKey(info.halidomID))
            {
                SacredRuinsGatherableItem item = SacredRuinsGatherableItem.ms_dictGatherableItems[info.halidomID];
                if (item)
                {
                    item.DestroyMe();
                }
            }
            if (info.halidomStatus == 3)
            {
                ShowSacredRuinsPlaceItemEffect(false);
            }
        }
    }

    //击杀消息
    void GamePolicySacredRuins_OnGCCrossBattleInfoNoti(string roleName, byte infoID, string roleName2)
    {
        // Also called locally with BEGIN and empty names; unknown infoIDs do nothing. The notice
        // is used as-is for ArgCount 0 or above 2. With 1 or 2 it is formatted with roleName and
        // then roleName2, e.g. "{0} and {1}" becomes "A and B".
        KillRuleConfig killRule = KillRuleConfigManager.Instance().GetKillRuleConfig(infoID);
        if (killRule != null)
        {
            string notice = killRule.Notice;
            if (killRule.ArgCount == 1)
            {
                notice = string.Format(killRule.Notice, roleName);
            }
            else if (killRule.ArgCount == 2)
            {
                notice = string.Format(killRule.Notice, roleName, roleName2);
            }
            GUIGlobalEvent.Instance().SetSacredRuinsHit(notice, killRule.Background, killRule.Voice);

            // The rule type, not infoID, picks the tip. CLEANUP also deletes the minimap marker of
            // the most recently created halidom.
            if (killRule.RuleType == (byte)HalidomRuleID.KILL)
            {
                GUIGlobalEvent.Instance().HandleOnSacredRuinsLeftTips(1);
            }
            else if (killRule.RuleType == (byte)HalidomRuleID.BEKILLED)
            {
                GUIGlobalEvent.Instance().HandleOnSacredRuinsLeftTips(2);
            }
            else if (killRule.RuleType == (byte)HalidomRuleID.CLEANUP)
            {
                GUIGlobalEvent.Instance().HandleOnSacredRuinsLeftTips(5);
                GUIGlobalEvent.Instance().HandleOnDeleteSacredRuinsMinMapPoint(curHalidomInitID);
            }
        }
    }

    /// <summary>
    /// ID keys the dictionary, minimap and indicator, while itemID selects the item config and its
    /// drop model. A duplicate ID, missing config or missing prefab returns without creating
    /// anything.
    /// </summary>
    void CreateGatherableItem(
        uint ID, 
        uint itemID, 
        Vector3 pos, 
        SacredRuinsGatherableItem.ESacredRuinsGatherableItemType type,
        ECrossBattleGroupType groupType,
        int status = 0)
    {
        if (SacredRuinsGatherableItem.ms_dictGatherableItems.ContainsKey(ID))
        {
            return;
        }

        ItemConfig ItemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(itemID);
        if (ItemCfg == null)
        {
            Logger.LogError("Failed to find TypeID:" + ID);
            return;
        }

        UnityEngine.Object prefab = PrefabCache.Instance().LoadPrefab(ItemCfg.drop_model);
        if (!prefab)
        {
            Logger.LogError("Failed to load prefab:" + ItemCfg.drop_model);
            return;
        }
        // Each spawned item gets a random yaw between 0 and 360 degrees around the up axis.
        GameObject obj = UnityEngine.Object.Instantiate(
            prefab,
            pos,
            Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.up)) as GameObject;

        // Any plain GatherableItem on the prefab is disabled, and a SacredRuinsGatherableItem is
        // reused or added and then filled with config, ID, status, type and group.
        GatherableItem gather = obj.GetComponent<GatherableItem>();
        if(gather)
        {
            gather.enabled = false;
        }

        SacredRuinsGatherableItem item = obj.GetComponent<SacredRuinsGatherableItem>();
        if(item == null)
        {
            item = obj.AddComponent<SacredRuinsGatherableItem>();
        }

        item.m_Config = ItemCfg;
        item.ID = ID;       
        item.m_status = status;
        item.type = type;
        item.SacredRuinsGroupType = groupType;
		
        // A halidom becomes the tracked curHalidomInitID and gets a minimap marker and a HUD
        // indicator under the same ID. Place items get a blue marker for the blue group and a red
        // marker for any other group.
        if (item.type == SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.HALIDOM)
        {   
            curHalidomInitID = ID;
            GUIGlobalEvent.Instance().HandleOnAddSacredRuinsMinMapPoint(item.ID, MainBattleUI.E_MinMapPointType.Halidom, pos.x, pos.z);

            ComponentSingleton<BattleHUDUI>.Ins.ShowPVPIndicator(Camera.main, ID, obj.transform, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.HALIDOM, E_JOB_TYPE.WARRIOR, "");
        }
        else if (type == SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.PLACE_ITEM)
        {
            if (groupType == ECrossBattleGroupType.ECBGT_BLUE_TEAM)
            {
                GUIGlobalEvent.Instance().HandleOnAddSacredRuinsMinMapPoint(item.ID, MainBattleUI.E_MinMapPointType.BluePlaceItem, pos.x, pos.z);
            }
            else 
            {
                GUIGlobalEvent.Instance().HandleOnAddSacredRuinsMinMapPoint(item.ID, MainBattleUI.E_MinMapPointType.RedPlaceItem,pos.x, pos.z);
            }
        }
    }

    void GamePolicyScaredRuins_OnStartCollectHalidomDelegate(Transform halidom)
    {
        // Ignored unless the local player is in the Move state, which also blocks new requests
        // while already gathering.
        if (ActorManager.Instance().LocalPlayer.State != EActorState.Move)
            return;

        SacredRuinsGatherableItem item = halidom.gameObject.GetComponent<SacredRuinsGatherableItem>();
        if (item)
        {
            Actor player = ActorManager.Instance().LocalPlayer;
            if (player)
            {
                //采集圣物
                if (item.type == SacredRuinsGatherableItem.ESacredRuinsGatherableItemType.HALIDOM)
                {
                    // Status 0 sends GATHER and status 2 sends TAKEURNEXT; any other status sends
                    // nothing.
                    if (item.m_status == 0)
                    {
                        NetworkProxy.SendGatherHaildomReq((int)CrossBattleHalidomOpType.GATHER, item.ID, 0);
                    }
                    else if (item.m_status == 2)
                    {
                        NetworkProxy.SendGatherHaildomReq((int)CrossBattleHalidomOpType.TAKEURNEXT, item.ID, 0);
                    }
                }
                //放机关
                else
                {
                    // Any non-halidom item sends PLACEITEM with currentHalidom and this item's ID,
                    // remembering the item in currentPlaceItem for the later button reset and
                    // effect.
                    currentPlaceItem = item.ID;
                    NetworkProxy.SendGatherHaildomReq((int)CrossBattleHalidomOpType.PLACEITEM, (uint)currentHalidom, item.ID);
                }
            }
        }
    }

    public override void OnActorDead(Actor actor)
    {
        // Pets of any dead actor are removed. Only a local death starts the HUD countdown (when
        // the HUD is shown), slows time to 0.33 and starts the rebirth coroutine on the level
        // object.
        ActorManager.Instance().RemovePetByMaster(actor);

        if (actor.PlayerType == EPlayerType.Local)
        {
			if( ComponentSingleton<BattleHUDUI>.Ins.IsShowAndActive() )
			{
				ComponentSingleton<BattleHUDUI>.Ins.HandleTimeCountDieInUnionManor(relifeTime);
			}
            Time.timeScale = 0.33f;
            _Level.Instance().StartCoroutine(OriginPointRelife());
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the first 1.5 s at scale 0.33 lasts about 4.5 real
    /// seconds before normal speed returns. The rest of relifeTime follows, clamped at 0: with
    /// relifeTime 5 that is 3.5 s, after which the free rebirth request is sent.
    /// </summary>
    IEnumerator OriginPointRelife()
    {
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 1f;

        float dealyTime = relifeTime - 1.5f > 0 ? relifeTime - 1.5f : 0f; 
        yield return new WaitForSeconds(dealyTime);
        NetworkProxy.SendRebirthRequest(ERebirthType.E_REBIRTH_FREE);
    }

    /// <summary>
    /// Acts only on an actor that is found, still dead, and has player info. Any NavMeshAgent is
    /// disabled while the actor is moved to its team entry point, then re-enabled.
    /// </summary>
    void GamePolicySacredRuins_RebirthResule(uint uiActorID, bool bCoin)
    {
        Actor actor = ActorManager.Instance().FindActor(uiActorID);

        if (actor != null && !actor.IsAlive)
        {
            PlayerInfo info = null;
            if (actor.PlayerType == EPlayerType.Local)
            {
                info = MyPlayerInfo.Instance();
            }
            else
            {
                info = PlayerInfoManager.Instance().GetPlayerInfo(actor.ID);
            }

            if (info != null)
            {
                actor.Relife(bCoin);
                actor.ChangeState(EActorState.Relife, null);
                NavMeshAgent agent = actor.gameObject.GetComponent<NavMeshAgent>();
                if (agent)
                {
                    agent.enabled = false;
                }
                actor.Position = m_LevelConfig.Entry[info.Entry];
                if (agent)
                {
                    agent.enabled = true;
                }
                GUISFXHelper.PlaySFX(E_SfxType.tianshi_shouhushou);
            }  
        }
    }

    /// <summary>
    /// Removes every handler added in OnEnter. The gatherable dictionary is static, so it is
    /// cleared here to keep this battle's items out of the next one; the carrier reference and the
    /// local status are reset as well.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        GamePlayEvent.Instance().OnCrossBattleHalidomNoti -= GamePolicySacredRuins_OnHalidomGatherHalidomInfo;
        GamePlayEvent.Instance().OnCrossBattlePlayerInfoNoti -= GamePolicySacredRuins_OnRefreshPlayerInfo;
        GamePlayEvent.Instance().OnSacredRuinsPlaceItemInfoNoti -= GamePolicySacredRuins_OnRefreshPlaceItemInfo;
        GlobalEvent.Instance().OnGCCrossBattleKillInfoNoti -= GamePolicySacredRuins_OnGCCrossBattleInfoNoti;
        GamePlayEvent.Instance().OnSyncPlayerMove -= HandleOnSyncPlayerMove;
        GlobalEvent.Instance().OnRebirthResult -= GamePolicySacredRuins_RebirthResule;
        GlobalEvent.Instance().OnGCCrossBattleEndNoti -= HandleOnGCCrossBattleEndNoti;
        GlobalEvent.Instance().OnGCCrossBattleEndPlayerInfoNoti -= HandleOnGCCrossBattleEndPlayerInfoNoti;
        GlobalEvent.Instance().OnCrossBattlePlayerKillInfoNoti -= HandleOnCrossBattlePlayerKillInfoNoti;

        GUIGlobalEventHandler.Instance().OnStartCollectCrystalLandInBattleDelegate -= GamePolicyScaredRuins_OnStartCollectHalidomDelegate;
        GlobalEvent.Instance().OnCrossBattleGroupInfoNoti -= GamePolicySacredRuins_OnCrossBattleGroupInfoNoti;

        SacredRuinsGatherableItem.ms_dictGatherableItems.Clear();

        curHalidomOwner = null;

        PlayerInfo info = MyPlayerInfo.Instance();
        if(info != null)
        {
            info.SacredRuinsStatusType = ECrossBattlePlayerStatusType.ECBPST_NORMAL;
        }

    }

    /// <summary>
    /// The local player is skipped because Update refreshes its marker every frame. For remote
    /// players the marker uses the actor's current transform rather than the pos argument, with an
    /// identity rotation. If that player is the carrier, the halidom marker moves with them.
    /// </summary>
    void HandleOnSyncPlayerMove(uint uiPlayerID, Vector3 pos, float fYaw, float fSpeed)
    {
        if (MyPlayerInfo.Instance().ID == uiPlayerID)
        {
            return;
        }

        Actor player = ActorManager.Instance().FindActor(uiPlayerID);
        if(player != null)
        {
            GUIGlobalEvent.Instance().HandleOnSacredRuinsMinMapUpdate(player.RoleID, player.transform.localPosition.x, player.transform.localPosition.z, Quaternion.AngleAxis(0f, Vector3.back));
            if (curHalidomOwner != null && curHalidomOwner == player)
            {
                GUIGlobalEvent.Instance().HandleOnSacredRuinsMinMapUpdate(curHalidomInitID, curHalidomOwner.transform.localPosition.x, curHalidomOwner.transform.localPosition.z, Quaternion.AngleAxis(0f, Vector3.back));
            }
        }
    }

    /// <summary>
    /// Every frame the local marker gets position and rotation. When the local player is the
    /// carrier, the halidom marker follows it; remote carriers are tracked in
    /// HandleOnSyncPlayerMove instead.
    /// </summary>
    public override void Update()
    {
        base.Update();

        Actor player = ActorManager.Instance().LocalPlayer;
        if (player != null)
        {
            GUIGlobalEvent.Instance().HandleOnSacredRuinsMinMapUpdate(player.RoleID, player.transform.localPosition.x, player.transform.localPosition.z, player.transform.localRotation);

        }
        if (curHalidomOwner != null && curHalidomOwner == player)
        {
            GUIGlobalEvent.Instance().HandleOnSacredRuinsMinMapUpdate(curHalidomInitID, curHalidomOwner.transform.localPosition.x, curHalidomOwner.transform.localPosition.z, Quaternion.AngleAxis(0f, Vector3.back));
        }
    }
}
