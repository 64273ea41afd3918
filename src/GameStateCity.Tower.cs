using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoTable;

public partial class GameStateCity : GameStateBase
{
    void HandleOnPVECopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart)
    {
        LevelConfig lc = LevelConfigManager.Instance().GetLevelConfig((int)uiLevelCfgID);
        if (lc == null)
        { 
            return;
        }
        if (lc.Type != ELevelType.PVE || lc.RequestPlayerNum == 1)
        { 
            return;
        }

        Logger.Log("HandleOnCopyTeamRst " + rst.ToString());
        if (rst == ECopyTeamRstType.ECopyTeamTeamCreated || rst == ECopyTeamRstType.ECopyTeamTeamQueuing)
        { 
            m_bTeamReqSucceed = true;
            if (m_bMatchOrInvite == true)
            { 
                // 组队中的匹配要等全部队员加载完成后才能开始战斗
            }
            else
            { 
                if (bIsInvite == true && bIsAcceptInvite == false && rst == ECopyTeamRstType.ECopyTeamTeamQueuing)
                { 
                    // 发送组队邀请信息
                    GUIGlobalEvent.Instance().SetMatchTeamWaitTime((int)countdownOfCopyStart);
                    ChatData chatData = new ChatData();
                    chatData.context = System.String.Empty;
                    chatData.chatAdditionType = EChatAdditionTypeMobile.E_ADDITION_JOIN_COPY;
                    chatData.cci = new CliChatInfo();
                    chatData.cci.additionInfo1 = new CliChatInfo_JoinCopy
                    {
                        bigMapID = (uint)m_iBigMapID,
                        inviteType = m_iInviteType,
                        teamID = uiCopyTeamID
                    };
                    chatData.type = m_iInviteType == 0 ? E_ChatType.World : E_ChatType.Union;
                    GUIGlobalEventHandler.Instance().SendChatInfo(chatData);

                    m_uiInviteTeamID = uiCopyTeamID;
                    m_matchWaitTime = (int)countdownOfCopyStart;
                }
                if (bIsInvite == true && bIsAcceptInvite == true && rst == ECopyTeamRstType.ECopyTeamTeamQueuing)
                {
                    GUIGlobalEvent.Instance().SetMatchTeamWaitTime((int)countdownOfCopyStart);
                }
            }
        }
        else if (rst == ECopyTeamRstType.ECopyTeamTeamQuitSuc)
        { 
            GUIGlobalEvent.Instance().HideMatchMenu();
            if (bIsInvite == true)
            { 
                // 找到邀请聊天信息消失
                WorldMapConfig[] wmc = WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID((int)uiLevelCfgID);
                if (wmc != null)
                { 
                    GUIGlobalEvent.Instance().HideInveiteChat(wmc[0].BigWorldID, (int)uiCopyTeamID);
                }
            }
            m_bInMatch = false;
            m_fPVPMatchElapsed = 0.0f;
        }
        else if (rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedAlreadyCreated || 
            rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedTeamTypeDismatch || 
            rst == ECopyTeamRstType.ECopyTeamQuitTeamCopyTypeDismatch)
        {
            string strContent = StringTable.GetString(EStrCategory.OperationFeedback, (int) rst);
            if (strContent != null)
            {
                // 带退出组队的匹配
                ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(strContent);
            }
            GUIGlobalEvent.Instance().DisactiveCancelTMBtn();
        }
        else if (rst == ECopyTeamRstType.ECopyTeamAskForTeamTooFrequently)
        {
            /// 队长发起组队过于频繁，无法创建组队，需要提示
            if (m_bTeamReqSucceed == false)
            {
                _TeamMatchFailed(rst);
            }
        }
        else if (rst == ECopyTeamRstType.ECopyTeamQuitTeamFailedNotInTeam ||
              rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedNotInLatentTeam)
        {
            // 撤销组队也返回错误时，外面要补一次错误消息
            if (m_bTeamReqSucceed == false)
            {
                _TeamMatchFailed(rst);
            }
        }
        else
        {
            _TeamMatchFailed(rst);
            if (bIsInvite == true)
            {
                if (rst == ECopyTeamRstType.ECopyTeamAskForTeamInvalidCopyType || rst == ECopyTeamRstType.ECopyTeamReconnEnterFailed ||
                    rst == ECopyTeamRstType.ECopyTeamAskForTeamInvalidTeamId)
                { 
                   WorldMapConfig[] wmc = WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID((int)uiLevelCfgID);
                   if (wmc != null)
                   { 
                       GUIGlobalEvent.Instance().HideInveiteChat(wmc[0].BigWorldID, (int)uiCopyTeamID);
                   }
                }
            }
        }
    }
    void _TeamMatchFailed(ECopyTeamRstType rst)
    { 
        string strContent = StringTable.GetString( EStrCategory.OperationFeedback, ( int ) rst) ;
        if ( strContent != null)
        { 
            ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(strContent);
        }
        GUIGlobalEvent.Instance().HideMatchMenu();
        m_bInMatch = false;
        m_bTeamReqSucceed = false;
        m_bMatchSucceed = false;
        m_fTeamMatchElapsed = 0.0f;
    }
    void HandleOnPVEPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        if (ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive() == false)
        {
            return;
        }
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(uiPlayerID);
        if (info != null && bServer == true)
        {
            info.IsLeaved = true;
        }
    }

    void HandleOnPVECopyTeamInfoChg(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg)
    {
        if (ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        { // 副本 PVP 也会收到这个消息 
            return;
        }
        if (infoChg.infoType == (int)ECopyTeamInfoChgType.OP_ADD || infoChg.infoType == (int)ECopyTeamInfoChgType.OP_UPDATE)
        { // 增加或修改操作
            if (m_dictTeamate.ContainsKey(infoChg.roleName) == false)
            { // 显示队友
                m_dictTeamate[infoChg.roleName] = m_iPlayeyIdx;
                GUIGlobalEvent.Instance().MatchPlayerEnd(m_iPlayeyIdx++, infoChg.roleName, infoChg.roleLevel, (E_JOB_TYPE)infoChg.roleJob, m_bMatchOrInvite, null,
                    infoChg.roleOpenID,infoChg.roleUID);
            }
        }
        else if (infoChg.infoType == (int)ECopyTeamInfoChgType.OP_DEL)
        { // 删除操作
            if (m_dictTeamate.ContainsKey(infoChg.roleName))
            { // 显示队友
                GUIGlobalEvent.Instance().MatchPlayerEnd(m_dictTeamate[infoChg.roleName], null, infoChg.roleLevel, (E_JOB_TYPE)infoChg.roleJob, m_bMatchOrInvite, null,
                    infoChg.roleOpenID, infoChg.roleUID);
                m_dictTeamate.Remove(infoChg.roleName);
            }
        }
    }

    void HandleOnBeginRandomMatchTeam(int levelId)
    {
        NetworkProxy.SendEnterCopyRequest((uint)levelId, false, false, 0, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);
        m_iLevelID = levelId;
        m_bInMatch = true;
        m_bTeamReqSucceed = false;
        m_bMatchSucceed = false;
        m_fTeamMatchElapsed = 0;

        m_dictTeamate.Clear();
        m_iPlayeyIdx = 0;
        PlayerInfoManager.Instance().Clear();
    }

    void HandleOnPVEPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    { 
        if (ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive() == false)
        {
            return;
        }
        Logger.Log("Player Appear: " + info.playerID);
        PlayerInfo playerInfo = PlayerInfoManager.Instance().AddRemotePlayerInfo(info, 1.0f, petData);
        playerInfo.PetInstID = uiPetInstID;
    }

    void TeamMatchSucceed(int iLevelID)
    { 
        m_iToEnterLevelID = iLevelID;
        if (m_bInviteNPC == true)
        {
            m_fTeamMatchCounterDown = 0.1f;
        }
        else
        {
            m_fTeamMatchCounterDown = 6.0f;
        }
        
        m_bMatchSucceed = true;
        GUIGlobalEvent.Instance().DisactiveCancelTMBtn();
    }

    void Update_TeamMatch()
    { 
        if (ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive() == false)
        { 
            return;
        }
        if (m_fTeamMatchCounterDown > 0.0f)
        {
            m_fTeamMatchCounterDown -= Time.deltaTime;
            if (m_fTeamMatchCounterDown <= 0)
            {
                GameDirector.Instance().ChangeGameState(EGameState.Loading, m_iToEnterLevelID);
            }
        }
        else if (m_bInMatch)
        {
            m_fTeamMatchElapsed += Time.deltaTime;
            if ((m_bMatchOrInvite == true && m_fTeamMatchElapsed > 40) ||
                m_bMatchOrInvite == false && m_fTeamMatchElapsed > m_matchWaitTime)
            {
                GUIGlobalEvent.Instance().HideMatchMenu();
                m_bInMatch = false;
                m_bTeamReqSucceed = false;
                m_bMatchSucceed = false;
                m_fTeamMatchElapsed = 0.0f;
            }
            else if (m_fTeamMatchElapsed > 10 && m_bMatchOrInvite)
            {
                GUIGlobalEvent.Instance().DisactiveCancelTMBtn();
            }
        }
    }
    void OnExit_TeamMatch()
    {
        GUIGlobalEventHandler.Instance().OnBeginRandomMatchTeam -= HandleOnBeginRandomMatchTeam;
        GamePlayEvent.Instance().OnPlayerAppear -= HandleOnPVEPlayerAppear;
        GamePlayEvent.Instance().OnPlayerDisappear -= HandleOnPVEPlayerDisappear;
        GlobalEvent.Instance().OnCopyTeamInfoChg -= HandleOnPVECopyTeamInfoChg;
        GlobalEvent.Instance().OnCopyTeamRst -= HandleOnPVECopyTeamRst;
        GUIGlobalEventHandler.Instance().OnJionTeam -= HandleOnJionTeam;
        GUIGlobalEventHandler.Instance().OnSendInvitePlayer -= HandleOnSendInvitePlayer;
        GUIGlobalEventHandler.Instance().OnCancelMatchOrInvite -= HandleOnCancelMatchOrInvite;
        GUIGlobalEventHandler.Instance().OnInviteNPCPlayer -= HandleInviteNPCPlayer;
        m_fTeamMatchCounterDown = 0.0f;
        m_iToEnterLevelID = -1;
        m_bInMatch = false;
        m_fTeamMatchElapsed = 0;
    }
    
    void OnEnter_TopList()
    {

    }

    void OnExit_TopList()
    {

    }

 
    void OnEnter_Tower()
    {
        GlobalEvent.Instance().OnTowerInfoRes += HandleOnTowerInfoRes;
        GlobalEvent.Instance().OnLocalTowerInfoRes += HandleOnLocalTowerInfoRes;
        GlobalEvent.Instance().OnChallengeTowerRes += HandleOnChallengeTowerRes;
        GlobalEvent.Instance().OnCompleteFloorRes += HandleOnCompleteFloorRes;
        GlobalEvent.Instance().OnAddFullTowerEnergyRes += HandleOnAddFullTowerEnergyRes;
        
        GUIGlobalEventHandler.Instance().OnOpenTowerMenu += HandleOnOpenTowerMenu;
        GUIGlobalEventHandler.Instance().OnGetTowerPVEReward += HandleOnGetTowerPVEReward;
        GUIGlobalEventHandler.Instance().OnGetTowerPVPReward += HandleOnGetTowerPVPReward;
        GUIGlobalEventHandler.Instance().OnTowerStart += HandleOnTowerStart;
        GUIGlobalEventHandler.Instance().OnAddEnergyPoint += HandleOnAddEnergyPoint;
        GUIGlobalEventHandler.Instance().OnExitTowerMenu += HandleExitTowerMenu;
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuTower)
        {
            HandleOnOpenTowerMenu();
        }
    }

    void HandleOnAddFullTowerEnergyRes()
    {
        OccupantInfoInTower occupantInfo = _GetSelfOccupantInfo();
        if (occupantInfo == null)
        {
            Logger.LogError("Failed to buy Energy");
            return;
        }
        occupantInfo.pvpEnergyNum = 100;

        GUIGlobalEvent.Instance().RefreshTowerEnergyPoint(100, 100);
    }

    private OccupantInfoInTower _GetSelfOccupantInfo()
    {
        LocalTowerInfo localTowerInfo = TowerInfo.Instance().LocalTowerInfo;

        if (localTowerInfo.uiPVPOccupyFloor == 0)
        {
            return null;
        }

        return TowerInfo.Instance().OccupantInfo[localTowerInfo.uiPVPOccupyFloor];
    }

    void HandleOnAddEnergyPoint()
    {
        OccupantInfoInTower occupantInfo = _GetSelfOccupantInfo();
        if (occupantInfo == null || occupantInfo.pvpEnergyNum == Helper.TOWER_MAX_LAYER)
        {
            return;    // Without Pvp Floor
        }

        if (MyPlayerInfo.Instance().MyAssetProperty.totalCrystal >= 50)
        {
            ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL, StringTable.GetString(EStrCategory.LevelHint, 1201));
            ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = OnBuyEnergyPoint;
        }
        else
        {
			#if UNITY_IPHONE
			if(BundleHelper.IsChargeVisible())
			{
					ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL,StringTable.GetString(EStrCategory.Common, 10), 0, 0.0f, false, "CZ", "QX");
					ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = BundleHelper.AppleInAppPurchases;
			}
			#endif
        }
    }

    void OnBuyEnergyPoint()
    {
        NetworkProxy.SendAddFullTowerEnergyReq();
    }

    void HandleOnOpenTowerMenu()
    {
        MenuPlatform.Ins.CloseAndCacheMenus(false);
        ComponentSingleton<LoadingUI>.Ins.Show();
        ComponentSingleton<LoadingUI>.Ins.LoadingType = LoadingUI.E_LOADING_TYPE.UI;

        ComponentSingleton<TowerUI>.Ins.Show();
        NetworkProxy.SendGetTowerInfoReq();
        MyPlayerInfo mInfo = MyPlayerInfo.Instance();
        GUIGlobalEvent.Instance().RefreshCoin(mInfo.MyAssetProperty.gold);
        GUIGlobalEvent.Instance().RefreshBlueCrystal(mInfo.MyAssetProperty.blue_crystal);
        GUIGlobalEvent.Instance().RefreshRedCrystal(mInfo.MyAssetProperty.red_crystal);
    }


    void HandleExitTowerMenu()
    {
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() =>
        {
            ComponentSingleton<TowerUI>.Ins.Hide(true);
        }, false);
    }

    void HandleOnTowerStart(int layer)
    {
        if ( layer <= TowerInfo.Instance().LocalTowerInfo.uiPVEFloor && layer != TowerInfo.Instance().LocalTowerInfo.uiPVPOccupyFloor)
        {
            if (TowerInfo.Instance().LocalTowerInfo.uiPVPAlreadyGetRes > 0 && TowerInfo.Instance().LocalTowerInfo.uiPVPOccupyFloor > 0)
            {
                Helper.showOpMsg( (int)ErrorCodeManager.OperationID.TowerOccupyRewardNoZero);
                return;
            }
            NetworkProxy.SendChallengeTowerReq((uint)layer);
		}
		else if (layer == TowerInfo.Instance ().LocalTowerInfo.uiPVEFloor + 1) {
			NetworkProxy.SendReqTowerBattlePVE((uint)layer);
		} 
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuTower;
    }

    void HandleOnGetTowerPVPReward(int times)
    {
        NetworkProxy.SendGetTowerReword(false, times);
    }

    void HandleOnGetTowerPVEReward(int times)
    {
        NetworkProxy.SendGetTowerReword(true, times);
    }

    void HandleOnCompleteFloorRes(uint uiFloor)
    {
        TowerInfo.Instance().LocalTowerInfo.uiPVEFloor = uiFloor;
    }

    void HandleOnChallengeTowerRes(int iResult, uint uiFloor, RemotePlayerInfo opponent,float fOpponentEnergy, ulong uiWinnerID)
    {
        if (iResult == (int)ErrorCodeManager.OperationID.OperationSucceed)
        {
            if (opponent.roleUID == 0)
            {
                NetworkProxy.SendGetTowerInfoReq();
            }
            else
            {
                if (opponent.playerID == 0)
                {
                    opponent.playerID = MonsterSpawner.GenMonsterID();
                }
                PlayerInfoManager.Instance().AddRemotePlayerInfo(opponent, fOpponentEnergy);
                TowerInfo.Instance().PVPChallengeFloorID = uiFloor;
                ComponentSingleton<TowerUI>.Ins.Hide(true);

                Helper.AutoPVPFight(GamePlayConfig.TOWER_PVP_LEVEL, opponent.playerID, uiWinnerID == MyPlayerInfo.Instance().RoleID);
                GUIGlobalEvent.Instance().OnAutoPVPOverWantRefreshData += Tower_AutoPVPRefreshUIData;
            }
        }
        else if (iResult == (int)ErrorCodeManager.OperationID.AttackedIsTooProtect)
        {
            Helper.showOpMsg((int)ErrorCodeManager.OperationID.TowerOccupyProtected);
        }
        else
        {
            Helper.ShowOpFeedback(iResult);
        }
    }

   
    void Tower_AutoPVPRefreshUIData()
    { 
        GUIGlobalEvent.Instance().OnAutoPVPOverWantRefreshData -= Tower_AutoPVPRefreshUIData;
        HandleOnOpenTowerMenu();
        NetworkProxy.SendGetTowerInfoReq();
    }

    void HandleOnLocalTowerInfoRes(ref LocalTowerInfo localTowerInfo)
    {
        TowerInfo.Instance().LocalTowerInfo = localTowerInfo;
        GUIGlobalEvent.Instance().InitTowerLayers();
        _UpdatePVETowerUI();
    }

    void HandleOnTowerInfoRes(OccupantInfoInTower[] arrOccupantInfo, int result)
    {
        if (result == (int)ErrorCodeManager.OperationID.DisplayAreaFloorOutOfRange && ComponentSingleton<TowerUI>.Ins.IsShow)
        {
            Helper.showOpMsgWithOK( result, () => 
            {
                MenuPlatform.Ins.CloseAndCacheMenus(false);
                GUIHelper.OpenAndRefreshMainUI(false);
            });
            return;
        }
        TowerInfo.Instance().UpdateOccupantInfo(arrOccupantInfo);
        _UpdatePVPTowerUI(arrOccupantInfo[0].floor, arrOccupantInfo.Length);
    }

    void _UpdatePVETowerUI()
    {
        LocalTowerInfo localTowerInfo = TowerInfo.Instance().LocalTowerInfo;

        TowerFloorConfig oneKeyRewardTowerCfg = null;   // 一键领取通天塔层配置
        TowerFloorConfig occupiedTowerCfg = null;
        
         // PVE
        if (localTowerInfo.uiPVEFloor != 0 && localTowerInfo.uiPVEFloor <= Helper.TOWER_MAX_LAYER)      
        {
            int pveExpsNum = 0;
            int pveCoinNum = 0;
            if (localTowerInfo.uiPVEOneButtonRewardTowerFloor != 0)
            {
                TowerFloorConfig pveOneButtonRewardTowerFloor = TowerConfig.Instance().GetFloorConfig((int)localTowerInfo.uiPVEOneButtonRewardTowerFloor);
                pveCoinNum = pveOneButtonRewardTowerFloor.DailyRewardCoinBase;
                oneKeyRewardTowerCfg = pveOneButtonRewardTowerFloor;
            }
            int remainSeconds = (int)Helper.EndTimeToTimeSpanSeconds(localTowerInfo.uiPVERewardUpdateTime);
            if (remainSeconds > 0)
            { // 没有超过结束时间
                pveCoinNum = 0;
            }
            GUIGlobalEvent.Instance().RefreshTowerOwnPVEData((int)localTowerInfo.uiPVEOneButtonRewardTowerFloor,
                (int)localTowerInfo.uiLastPVEFloor,
                pveCoinNum,
                pveExpsNum);
        }
        else if (localTowerInfo.uiPVEFloor == 0)
        { // 没有闯过塔
            GUIGlobalEvent.Instance().RefreshTowerOwnPVEData(0,0,0,0);
        }
        
        // PVP
        if (localTowerInfo.uiPVPOccupyFloor != 0 && localTowerInfo.uiPVPOccupyFloor <= Helper.TOWER_MAX_LAYER)
        {
            TowerFloorConfig pvpOccupyTowerFloor = TowerConfig.Instance().GetFloorConfig((int)localTowerInfo.uiPVPOccupyFloor);
            occupiedTowerCfg = pvpOccupyTowerFloor;
            GUIGlobalEvent.Instance().RefreshTowerOwnPVPData((int)localTowerInfo.uiPVPOccupyFloor,
                Helper.EndTimeToTimeSpanSeconds(localTowerInfo.uiPVPOccupantRemainTime),
                (uint)localTowerInfo.iAvaiableChallengeTimes,
                Helper.EndTimeToTimeSpanSeconds(localTowerInfo.uiPVPProtectedTime),
                pvpOccupyTowerFloor.PVPRewardItem,
                (int)localTowerInfo.uiPVPAlreadyGetRes);
            OccupantInfoInTower occupantInfo = _GetSelfOccupantInfo();

            if (occupantInfo != null)
            {
                GUIGlobalEvent.Instance().RefreshTowerEnergyPoint((int)occupantInfo.pvpEnergyNum, 100);
            }
        }
        else if(localTowerInfo.uiPVPOccupyFloor == 0)
        {
            GUIGlobalEvent.Instance().RefreshTowerOwnPVPData(0, 0, (uint)localTowerInfo.iAvaiableChallengeTimes, 0, 0, 0);
        }

        GUIGlobalEvent.Instance().RefreshTowerVipBtns((int)VipManager.Instance().VipLevel, oneKeyRewardTowerCfg != null ? oneKeyRewardTowerCfg.PVE2xCost : 0,
            oneKeyRewardTowerCfg != null ? oneKeyRewardTowerCfg.PVE3xCost : 0);
    }

    void _UpdatePVPTowerUI(uint uiFromFloor, int iNum)
    {   
        if (uiFromFloor == 0 || uiFromFloor > Helper.TOWER_MAX_LAYER)
            return;
        LocalTowerInfo localTowerInfo = TowerInfo.Instance().LocalTowerInfo;
        OccupantInfoInTower[] arrOccupantInfo = TowerInfo.Instance().OccupantInfo;
        for (int i = 0; i < iNum; i++)
        {
            UITowerData towerData = new UITowerData();
            towerData.layer = (int)uiFromFloor + i;
            TowerFloorConfig floorCfg = TowerConfig.Instance().GetFloorConfig(towerData.layer);
            if (towerData.layer <= localTowerInfo.uiPVEFloor)
            {
                towerData.type = E_UI_TOWER_TYPE.Player ;
                if (arrOccupantInfo[towerData.layer] != null)
                {
                    towerData.pvpCoinPerHour = floorCfg.PVPRewardCoinPerHour;
                    towerData.rewardItemids = new int[] { floorCfg.PVPRewardItem };
                    towerData.force = (int)arrOccupantInfo[towerData.layer].playerFight;
                    towerData.name = arrOccupantInfo[towerData.layer].playerName;
                    towerData.roleId = arrOccupantInfo[towerData.layer].playerUID ;
                    towerData.level = (int)arrOccupantInfo[towerData.layer].playerLevel;
                    towerData.pL = (int)arrOccupantInfo[towerData.layer].pvpEnergyNum;
                    towerData.remainTime = Helper.EndTimeToTimeSpanSeconds(arrOccupantInfo[towerData.layer].remainTime);
                    towerData.protectTime = Helper.EndTimeToTimeSpanSeconds(arrOccupantInfo[towerData.layer].protectEndTime);

                    if (TowerInfo.Instance().LocalTowerInfo.uiPVPOccupyFloor == towerData.layer)
                    {
                        GUIGlobalEvent.Instance().RefreshTowerEnergyPoint(towerData.pL, 100);
                    }
                }
            }
            else
            {
                towerData.type = E_UI_TOWER_TYPE.Monster ;
                towerData.mainMonsterId = floorCfg.GetMainMonsterID();
                towerData.rewardItemids = floorCfg.PVERewardItems;
                towerData.pveRewordItemNums = floorCfg.PVERewardNums;
            }

            GUIGlobalEvent.Instance().RefreshTowerDatas(towerData);
        }
    }


    void OnExit_Tower()
    {
        GlobalEvent.Instance().OnTowerInfoRes -= HandleOnTowerInfoRes;
        GlobalEvent.Instance().OnLocalTowerInfoRes -= HandleOnLocalTowerInfoRes;
        GlobalEvent.Instance().OnChallengeTowerRes -= HandleOnChallengeTowerRes;
        GlobalEvent.Instance().OnCompleteFloorRes -= HandleOnCompleteFloorRes;
        GlobalEvent.Instance().OnAddFullTowerEnergyRes -= HandleOnAddFullTowerEnergyRes;
     
        GUIGlobalEventHandler.Instance().OnOpenTowerMenu -= HandleOnOpenTowerMenu;
        GUIGlobalEventHandler.Instance().OnGetTowerPVEReward -= HandleOnGetTowerPVEReward;
        GUIGlobalEventHandler.Instance().OnGetTowerPVPReward -= HandleOnGetTowerPVPReward;
        GUIGlobalEventHandler.Instance().OnTowerStart -= HandleOnTowerStart;
        GUIGlobalEventHandler.Instance().OnAddEnergyPoint -= HandleOnAddEnergyPoint;
        GUIGlobalEventHandler.Instance().OnExitTowerMenu -= HandleExitTowerMenu;
    }


    #region GameState_UnionBoss

    void OnEnter_UnionBoss()
    {
        GlobalEvent.Instance().OnUnionBossInfoRst += HandleOnUnionBossInfoRst; 
        GlobalEvent.Instance().OnUnionBossFightingRst += HandleOnUnionBossFightingRst; 
        GlobalEvent.Instance().OnUnionBossFightingBuffBuyRst += HandleOnUnionBossFightingBuffBuyRst;
        GlobalEvent.Instance().OnUnionBossKillRecord += HandleUnionBossKillFastestRecord;

        GUIGlobalEventHandler.Instance().OnRequestUnionBossMenu += HandleOnRequestUnionBossMenu;
        GUIGlobalEventHandler.Instance().OnOpenUnionBoss += HandleOnOpenUnionBoss;
        GUIGlobalEventHandler.Instance().OnApplyJoinUnionBossFight += HandleOnApplyJoinUnionBossFight;
        GUIGlobalEventHandler.Instance().OnUnionEnterBossFight += HandleOnUnionEnterBossFight;
    }

    void HandleOnUnionEnterBossFight(bool buff1, bool buff2)
    {
        if (m_UnionBossCfg == null)
        {
            Logger.LogWarning("Fatal error.");
            return;
        }
        NetworkProxy.SendUnionBossFightingReq((uint)m_UnionBossCfg.ID, (uint)m_UnionBossCfg.Cost);
       GameInfo.Instance().UnionBossID = m_UnionBossCfg.ID;
    }

    void HandleOnOpenUnionBoss(int id)
    {
        UnionBossConfig cfg = UnionBossConfigManager.Instance().GetUnionBossCfg(id);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find UnionBossConfig:" + id);
            return;
        }

        if (UnionManager.Instance().GetUnionMoney() >= cfg.Cost)
        {
            m_UnionBossCfg = cfg;
			GameInfo.Instance().UnionBossID=m_UnionBossCfg.ID;
            NetworkProxy.SendUnionBossFightingReq((uint)m_UnionBossCfg.ID, (uint)m_UnionBossCfg.Cost);
          
        }
        else
        {
            Helper.ShowOpFeedback((int)ErrorCodeManager.OperationID.NotEnoughUnionMoney);
        }
    }

    void HandleOnApplyJoinUnionBossFight()
    {
        if (m_UnionBossInfo == null || m_UnionBossInfo.currentFightingBossIndex == 0)
        {
            Logger.LogWarning("Failed to Apply Join Union Boss Fight.");
            return;
        }
		UnionBossConfig cfg = UnionBossConfigManager.Instance().GetUnionBossCfg((int)m_UnionBossInfo.currentFightingBossIndex);
		GameInfo.Instance().UnionBossID=cfg.ID;
        NetworkProxy.SendUnionBossFightingReq(m_UnionBossInfo.currentFightingBossIndex, 0);
    }

    void HandleOnRequestUnionBossMenu()
    {
        NetworkProxy.SendUnionBossInfoReq(UnionManager.Instance().GetUnionID());
    }

    void HandleOnUnionBossInfoRst(MobileUnionMemberBossFightInfo memberBossFightInfo, MobileUnionBossInfo unionBossInfo)
    {
        m_UnionBossInfo = unionBossInfo;
        m_MyBossFightInfo = memberBossFightInfo;

      

        UnionBossConfig cfg = UnionBossConfigManager.Instance().GetUnionBossCfg((int)unionBossInfo.currentFightingBossIndex);
        if (unionBossInfo.currentFightingBossIndex == 0 || !cfg.IsUnionBoss)
        {
            UnionMemberData.Union_Job job = UnionMemberData.Union_Job.NORMAL;
            if (UnionManager.Instance().isUnionCDR())
            {
                job = UnionMemberData.Union_Job.CDR;
            }
            if (UnionManager.Instance().isUnionVICE())
            {
                job = UnionMemberData.Union_Job. VICE;
            }
            List<UnionBossConfig> bossCfgList = UnionBossConfigManager.Instance().UnionBossList;
            UnionBossUI[] bossList = new UnionBossUI[bossCfgList.Count];
            for (int i = 0; i < bossCfgList.Count; ++i)
            {
                UnionBossConfig tmpCfg = bossCfgList[i];
                UnionBossUI tmpUi = new UnionBossUI();
                tmpUi.id = tmpCfg.ID;
                tmpUi.m_lock = tmpCfg.ID > (unionBossInfo.passedBossIndex+1);
                tmpUi.modlePath = tmpCfg.BossPrefab;
                tmpUi.scale = new Vector3(tmpCfg.UIScale, tmpCfg.UIScale, tmpCfg.UIScale);
                tmpUi.Yoffset = tmpCfg.YOffset;
                tmpUi.name = tmpCfg.Name;
                tmpUi.needCost = tmpCfg.Cost;
                tmpUi.recommondForce = tmpCfg.RecommendForce;
               
				tmpUi.bossID=tmpCfg.BossID;
                bossList[i] = tmpUi;
            }
            GUIGlobalEvent.Instance().SetUnionBossList(bossList, job, cfg == null ? true : cfg.IsUnionBoss);
            // Fastest Record Kill
			CGMobileUnionBossFastestKillInfoReq protocol = new CGMobileUnionBossFastestKillInfoReq();
			NetworkProxy.SendMsg(protocol);
        }
        else
        {
            UnionBossUI ui = new UnionBossUI();
            ui.id = cfg.ID;
            ui.m_lock = false;
            ui.modlePath = cfg.BossPrefab;
            ui.scale = new Vector3(cfg.UIScale, cfg.UIScale, cfg.UIScale);
            ui.name = cfg.Name;
            ui.needCost = cfg.Cost;
            ui.Yoffset = cfg.YOffset;

            GUIGlobalEvent.Instance().RefreshUnionBossFighting(ui, unionBossInfo.currentBossFightingLeftTime / 1000);
        }

        GUIGlobalEvent.Instance().RefreshUnionBossMenuInfo(UnionManager.Instance().GetUnionName(), (int)unionBossInfo.leftFightTimes, (int)(unionBossInfo.leftFightTimes + unionBossInfo.usedFightTimes), (int)UnionManager.Instance().GetUnionMoney());
    }
    #endregion
}
