/*
 * Decodes server replies and notifications for artifacts, the blood castle, mining, online
 * rewards, login, roles, map entry, movement, combat, AI control, level events and the UDP
 * endpoint, and passes their fields to game state or event singletons. Every handler follows one
 * pattern: build an empty message object, fill it with FromByteArray over the slice of the receive
 * buffer starting at the given offset with the given length, then convert fields and forward them.
 * Handlers for success-coded replies forward only on success and otherwise show the error code
 * through Helper.showOpMsg. Network positions, speeds, angles and times arrive as scaled integers
 * and are turned into Unity units, degrees and seconds here.
 */
using UnityEngine;

/// MsgHandlers.cs
/// msg handlers

public partial class MsgHandlers
{

    private static void OnMobileGetArtifactInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGetArtifactInfoRst msg = new GCMobileGetArtifactInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().MobileGetArtifactInfoRst(msg.artifactInfo);
        // The event fires before m_CurArtifact is replaced, so a listener that reads MyPlayerInfo
        // during the event still sees the previous artifact.
        MyPlayerInfo.Instance().m_CurArtifact = msg.artifactInfo;
    }
    private static void OnMobileElemenBagRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileElemenBagRst msg = new GCMobileElemenBagRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // The begin and end flags and the valid count are forwarded unchanged, so any joining of a
        // bag sent over several messages is left to the event's listeners.
        GlobalEvent.Instance().MobileElemenBagRst(msg.isBegin, msg.isEnd, msg.validEleNum, msg.elementList);
    }
    private static void OnMobileArtifactUpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileArtifactUpRst msg = new GCMobileArtifactUpRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // The same success test is used by the five artifact handlers that follow: only
        // EC_Artifact_Success raises the event, and any other code, including unknown ones, goes
        // to Helper.showOpMsg and raises nothing.
        if (msg.errorCode == (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success)
            GlobalEvent.Instance().MobileArtifactUpRst(msg.newArtifactID);
        else
            Helper.showOpMsg(msg.errorCode);
    }
    private static void OnMobileArtifactRankUpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileArtifactRankUpRst msg = new GCMobileArtifactRankUpRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        if (msg.errorCode == (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success)
            GlobalEvent.Instance().MobileArtifactRankUpRst(msg.newArtifactRank);
        else
            Helper.showOpMsg(msg.errorCode);
    }
    private static void OnMobileArtifactSignetEquipElementRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileArtifactSignetEquipElementRst msg = new GCMobileArtifactSignetEquipElementRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        if (msg.errorCode == (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success)
            GlobalEvent.Instance().MobileArtifactSignetEquipElementRst(msg.fromGrid, msg.toGrid, msg.signetInfo, msg.isUnEquip);
        else
            Helper.showOpMsg(msg.errorCode);
    }
    private static void OnMobileArtifactSignetAddExpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileArtifactSignetAddExpRst msg = new GCMobileArtifactSignetAddExpRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        if (msg.errorCode == (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success)
            GlobalEvent.Instance().MobileArtifactSignetAddExpRst(msg.curSingetInfo);
        else
            Helper.showOpMsg(msg.errorCode);
    }
    private static void OnMobileArtifactSignetCompoundRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileArtifactSignetCompoundRst msg = new GCMobileArtifactSignetCompoundRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        if (msg.errorCode == (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success)
            GlobalEvent.Instance().MobileArtifactSignetCompoundRst(msg.isSuccess);
        else
            Helper.showOpMsg(msg.errorCode);
    }

	public static bool OnGetBloodyCastleInfoRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCGetBloodyCastleInfoRst getMsg = new GCGetBloodyCastleInfoRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodCastleInfoRst(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleStartMatchRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleStartMatchRst msg = new GCBloodyCastleStartMatchRst();
		msg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodCastleStartMatch();
		return true;
	}
	
	public static bool OnBloodyCastleMatchResultRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleMatchResultRst getMsg = new GCBloodyCastleMatchResultRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodyCastleMatchResult(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleCancelMatchRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleCancelMatchRst msg = new GCBloodyCastleCancelMatchRst();
		msg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		// The unsigned error code is cast to int, so a value above int.MaxValue arrives as a
		// negative number.
		GlobalEvent.Instance().BloodCastleCanceMatch((int)msg.errorCode);
		
		return true;
	}
	
	public static bool OnBloodyCastleRewardRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleRewardRst getMsg = new GCBloodyCastleRewardRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodyCastleRewardRst(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleCoffinRewardRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleCoffinRewardRst getMsg = new GCBloodyCastleCoffinRewardRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodCasstleCoffinRewardRst(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleCoffinHurtInfoRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleCoffinHurtInfoRst getMsg = new GCBloodyCastleCoffinHurtInfoRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodyCastleCoffinHurtInfoRst(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleAcquaredExpRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleAcquaredExpRst getMsg = new GCBloodyCastleAcquaredExpRst();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodCasstleAcquaredExpRst(getMsg);
		
		return true;
	}
	
	public static bool OnBloodyCastleTimeOutNoti(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCBloodyCastleTimeoutNoti getMsg = new GCBloodyCastleTimeoutNoti();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().BloodyCastleEndTime(getMsg.timeoutTimestamp);
		
		return true;
	}
	
	public static bool OnBloodyAddTeamByInviteRst(MComm inMcomm,byte[] msgBuff,int msgBuffOffset,int msgLen)
	{
		GCBloodyCastleAddFromInviterRst msg = new GCBloodyCastleAddFromInviterRst();
		msg.FromByteArray(msgBuff, msgBuffOffset, msgLen);
		GlobalEvent.Instance().BloodyCastleAddTeamByInvite(msg);
		return true;
	}

	public static bool OnGCStartScoopMineRes(MComm inMComm , byte[] msgBuf , int msgBufOffset , int msgLen)
	{
		GCStartScoopMineRes getMsg = new GCStartScoopMineRes();
		getMsg.FromByteArray(msgBuf,msgBufOffset,msgLen);
		// Only the arrival of the reply matters here; none of its decoded fields are forwarded.
		GlobalEvent.Instance().StartScoopMine();
		return true;
	}

	public static bool OnGCScoopMineSysRes(MComm inMComm , byte[] msgBuf , int msgBufOffset , int msgLen)
	{
		GCScoopMineSysRes getMsg = new GCScoopMineSysRes();
		getMsg.FromByteArray(msgBuf,msgBufOffset,msgLen);
		GlobalEvent.Instance().MineinfoUpdate(getMsg);
		return true;
	}
	
	public static bool OnGCGetMineRewarRes(MComm inMComm , byte[] msgBuf , int msgBufOffset , int msgLen)
	{
		GCGetMineRewardRes getMsg = new GCGetMineRewardRes();
		getMsg.FromByteArray(msgBuf,msgBufOffset,msgLen);
		// The GUI callback runs before the global event, so the rank UI is notified before
		// listeners of GetMineRewardRes see the new mine status.
		GUIGlobalEvent.Instance().GetMineRankCallBack();
		// The raw status number is cast to CurMineStatus without a range check, so a value with no
		// named member still reaches the event.
		GlobalEvent.Instance().GetMineRewardRes((CurMineStatus)getMsg.curMineStatus);
		return true;
	}

	public static bool OnGCUseScoopMineBuffRes(MComm inMComm , byte[] msgBuf , int msgBufOffset , int msgLen)
	{
		GCUseScoopMineBuffRes msg = new GCUseScoopMineBuffRes();
		msg.FromByteArray(msgBuf,msgBufOffset,msgLen);

		switch (msg.rstCode)
		{
		case (uint)EScoopMineRst.E_ScoopMine_NotEnough_Crystal:
			
			break;
			
		case (uint)EScoopMineRst.E_ScoopMine_Success:
			
			break;

		case (uint)EScoopMineRst.E_ScoopIng_SysError:
			
			break;
		}
		// The scoop-mine view is refreshed after every reply, whatever the result code.
		GUIGlobalEventHandler.Instance().updateScoopMineInfo();
		return true;
	}

	public static bool OnGCQueryOnlineReward(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCMobileQueryOnlineRewardStateRst getMsg = new GCMobileQueryOnlineRewardStateRst();
		
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		// leftTime is cast to int, so values above int.MaxValue would turn negative.
		GlobalEvent.Instance().RefreshOnlineTime(getMsg.step, (int)getMsg.leftTime);

		return true;
	}

	public static bool OnGCGetOnlineRewardRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCMobileGetOnlineRewardRst getMsg = new GCMobileGetOnlineRewardRst();
			
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

		GlobalEvent.Instance().GetOnliineRewardsRst(getMsg.errCode, getMsg.newStep,  (int)getMsg.newLeftTime);
			
		return true;
	}
	

	public static bool OnGCGainItemDispNoti(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
			GCGainItemDispNoti getMsg = new GCGainItemDispNoti();
			
			getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
			
			GUIGlobalEvent.Instance().GainItemDispNoti(getMsg.gainReason, getMsg.itemNum, getMsg.gainedItems);
		
			return true;
	}


	public static bool OnGCGainItemDispNotiInBag(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCGainItemDispNotiInBag getMsg = new GCGainItemDispNotiInBag();
		
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().GainItemDIspNotiInBag(getMsg.gainedItems);
		
		return true;
	}

	public static bool OnGCTimeAdjust(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCTimeAdjust getMsg  = new GCTimeAdjust();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		// The adjust ID is only shown as text through the connection object; no game state
		// changes.
		inMComm.TmpSetGuiText( "GCTimeAdjust rcved, adjustID : " + getMsg.adjustID.ToString() );
		return true;
	}
	

	public static bool OnGCOnlineRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCOnlineRst onlineRstMsg = new GCOnlineRst();
		onlineRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		Logger.Log( "GCOnlineRst rcved, playerID:" + onlineRstMsg.onlineRst.ToString() );

		GlobalEvent.Instance().OnlineRst(onlineRstMsg.onlineRst, onlineRstMsg.timeZone);
		
		return true;
	}

	public static bool OnGCServerGroupInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCServerGroupInfo getMsg = new GCServerGroupInfo();
		
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		Logger.Log( "OnGCServerGroupInfo rcved, groupID:" + getMsg.groupID.ToString() );
		
		// The group ID is stored as int, so a value above int.MaxValue becomes negative.
		GameInfo.Instance().SERVER_GROUP_ID = (int)getMsg.groupID;
		
		return true;
	}

	public static bool OnGCRoleList(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCRoleList roleListRstMsg = new GCRoleList();
		roleListRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

		GlobalEvent.Instance().RoleListRst(roleListRstMsg.roleNum, roleListRstMsg.roleList);
		
		return true;
	}
	
	public static bool OnGCCreateRoleRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCCreateRoleRst createRoleRstMsg = new GCCreateRoleRst();
		createRoleRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		// The job, name, database ID and result are forwarded as received, whatever the result.
		GlobalEvent.Instance().CreateRoleRst(createRoleRstMsg.createJob, createRoleRstMsg.createRoleName, createRoleRstMsg.roleDBID,
			createRoleRstMsg.createRst );
		
		return true;
	}
	
	public static bool OnGCDelRoleRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCDelRoleRst delRoleRstMsg = new GCDelRoleRst();
		delRoleRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		Logger.Log( "GCDelRoleRst rcved, playerID:" + delRoleRstMsg.roleDBID.ToString() );
		
		GlobalEvent.Instance().DelRoleRst(delRoleRstMsg.delRst, delRoleRstMsg.roleDBID);
		
		return true;
	}
	
	static public bool OnGCSelectRoleRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCRoleSelectRst selectRoleRstMsg = new GCRoleSelectRst();
		selectRoleRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		Logger.Log( "GCRoleSelectRst rcved, playerID:" + selectRoleRstMsg.roleID );
		
		GlobalEvent.Instance().RoleSelectRst(selectRoleRstMsg.selectRst, selectRoleRstMsg.roleID);
		
		return true;
	}

	static public bool OnGCRoleSelectEquips(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCRoleSelectEquips selectEquipsMsg = new GCRoleSelectEquips();
		selectEquipsMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		Logger.Log( "GCRoleSelectEquips rcved, playerID:" + selectEquipsMsg.roleUID );

		GlobalEvent.Instance().RoleSelectEquips(selectEquipsMsg.roleUID, selectEquipsMsg.playerEquips, selectEquipsMsg.wingType);

		return true;
	}

	public static bool OnGCEnterMap(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCEnterMap getMsg = new GCEnterMap();
		getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

		Logger.Log( "GCEnterMap rcved, playerID:" );

		// The player ID must be set first, because the pet handling and the EnterMap listeners
		// read MyPlayerInfo.
		MyPlayerInfo.Instance().SetID(getMsg.playerID);
		Pet myPet = ActorManager.Instance().GetPet(MyPlayerInfo.Instance().PetInstID);
		// IsServerControl is read here before it is overwritten below, so the pet is re-keyed only
		// when the previous map was client controlled; the pet is removed, given its new ID and
		// added again so the actor manager finds it under the server's new pet ID.
		if (myPet && !GameInfo.Instance().IsServerControl)
		{
			ActorManager.Instance().RemovePet(MyPlayerInfo.Instance().PetInstID, false);
			myPet.ID = getMsg.playerPetId;
			ActorManager.Instance().AddPet(myPet);
		}
        // The stored pet ID is updated in every case, even when no pet object was found to re-key.
        MyPlayerInfo.Instance().PetInstID = getMsg.playerPetId;

		// The control and solo flags are set before the EnterMap event so listeners loading the
		// map see the new mode.
		GameInfo.Instance().IsServerControl = getMsg.isSrvLogic;
		GameInfo.Instance().IsSolo = getMsg.isSrvSolo;

		GlobalEvent.Instance().EnterMap(getMsg.mapID, getMsg.pos);

        return true;
    }

    public static bool OnGCRoleDetailInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCRoleDetailInfo roleDetailInfoMsg = new GCRoleDetailInfo();
        roleDetailInfoMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        Logger.Log("++++ OnGCRoleDetailInfo rcved, Entry:" + roleDetailInfoMsg.detailRoleInfo.unionFightMemerIndex);

        GlobalEvent.Instance().RoleDetailInfoRcved(roleDetailInfoMsg.roleID, roleDetailInfoMsg.detailRoleInfo);
		// localPvpInfo is stored before InGroupPvpInfoRcved fires, so listeners reading GameInfo
		// during that event already see the new value.
		GameInfo.Instance().localPvpInfo = roleDetailInfoMsg.inGroupPvpInfo;
		GlobalEvent.Instance().InGroupPvpInfoRcved(roleDetailInfoMsg.inGroupPvpInfo);
		
		// The raw number is cast to ECrossBattleGroupType without a range check.
		MyPlayerInfo.Instance().SacredRuinsGroupType = (ECrossBattleGroupType)roleDetailInfoMsg.crossBattleGroupType;
		Debug.Log("自己的阵营"+MyPlayerInfo.Instance().SacredRuinsGroupType);
		return true;
    }

    public static bool OnTestMsg1(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        TestMsg1 msg = new TestMsg1();
        msg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        return true;
    }

    public static bool OnTestMsg2(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        TestMsg2 msg = new TestMsg2();
        msg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        return true;
    }
    
    public static bool OnGCMobileLoginRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileLoginRst loginRstMsg = new GCMobileLoginRst();
        loginRstMsg.FromByteArray( msgBuf, msgBufOffset, msgLen );

        GlobalEvent.Instance().LoginSucceeded(loginRstMsg.playerID);

        Logger.Log( "login rst rcved : " + loginRstMsg.playerID.ToString() );

        return true;
    }

	private static void OnGCRegisterAccountRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCRegisterAccountRst registerAccountRstMsg = new GCRegisterAccountRst();
		registerAccountRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		GlobalEvent.Instance().RegisterAccountRst(registerAccountRstMsg);
	}

	public static void OnGCAlterAccountRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCAlterAccountRst m = new GCAlterAccountRst();
		m.FromByteArray( msgBuf, msgBufOffset, msgLen );
		// On success the new account and password go to listeners; on failure they get false and
		// empty strings, and the code is also shown to the user.
		if (m.rstCode == (uint)GameCmd.EmErrorCodeId.EC_Accont_Success) {
			GlobalEvent.Instance().AlterAccountRst(true, m.newAccount, m.newPasswd);
		} else {
			GlobalEvent.Instance().AlterAccountRst(false, string.Empty, string.Empty);
			Helper.showOpMsg(m.rstCode);
		}
	}
	
    private static void OnAcquireActiveCode_CMD(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileAcquireActiveCode msg = new GCMobileAcquireActiveCode();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().LoginAcquireActiveCode(msg.reserved_data);
    }

    private static void OnVerifyActiveCodeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileVerifyActiveCodeRst msg = new GCMobileVerifyActiveCodeRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().LoginVerifyActiveCode(msg.response_code);
    }
    
    public static bool OnGCMobilePlayerInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobilePlayerInfo getMsg = new GCMobilePlayerInfo();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Positions come as integers in hundredths of a unit, so a vecX of 1250 becomes 12.5.
        Vector3 aheadPos = new Vector3(getMsg.curPos.vecX * 0.01f, getMsg.curPos.vecY * 0.01f, getMsg.curPos.vecZ * 0.01f);

        // The direction maps 0..65535 onto 0..360 degrees, with 65535 giving exactly 360; for
        // example 16384 gives 16384 / 65535 * 360, about 90.001 degrees.
        float aheadDir = getMsg.moveInfo.direction / 65535.0f * 360.0f;

        GlobalEvent.Instance().PlayerEnter(getMsg.playerID, 1, aheadPos, aheadDir);

        Logger.Log( "player info rcved : " + getMsg.playerID.ToString() + " " + getMsg._playerAccount );

		return true;
    }
    
    public static bool OnGCMobilePlayerLeave(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobilePlayerLeave getMsg = new GCMobilePlayerLeave();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PlayerLeave(getMsg.playerID);
   
        Logger.Log( "player leave : " + getMsg.playerID.ToString() );

        return true;
    }

    public static void OnGCUpdatePlayerFightNum(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCUpdatePlayerFightNum fightNumMsg = new GCUpdatePlayerFightNum();
        fightNumMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		// The server's fight number is applied through ActorHelper before the event, so listeners
		// see the refreshed power.
		ActorHelper.RefreshServerPower(fightNumMsg.curDisplayFightNum);
        GlobalEvent.Instance().UpdatePlayerFightNum(fightNumMsg.curDisplayFightNum);
    }

    public static void OnGCMobileGetActionPointUpdateTime(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileGetActionPointUpdateTime getMsg = new GCMobileGetActionPointUpdateTime();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().GetActionPointUpdateTime(getMsg.nextAddOnePointTime, getMsg.nextAddSixtyPointTime);
    }

    public static bool OnGCMobileCopyTeamRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyTeamRst teamRstMsg = new GCMobileCopyTeamRst();
        teamRstMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // rstType is cast to ECopyTeamRstType without a range check, and the countdown is passed
        // in the server's units.
        GlobalEvent.Instance().CopyTeamRst((ECopyTeamRstType)teamRstMsg.rstType, teamRstMsg.copyTypeID, teamRstMsg.copyTeamID,
            teamRstMsg.isInviteMode, teamRstMsg.isAcceptInvite, teamRstMsg.countdownOfCopyStart);

        return true;
    }

    public static bool OnCopyTeamInfoChg(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyTeamInfoChg getMsg = new GCMobileCopyTeamInfoChg();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().CopyTeamInfoChg(getMsg.copyTypeID, getMsg.copyTeamID, getMsg.copyTeamInfoChg);
       
        return true;
    }

    public static bool OnCopyFightTimeLimit(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyCopyFightTimeLimit getMsg = new GCMobileCopyCopyFightTimeLimit();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
        //back value is in second 
		GlobalEvent.Instance().CopyFightTimeLimit(getMsg.timeLimit * 0.001f, getMsg.copyLeftTime * 0.001f);
		
		return true;
    }

    public static bool OnCopyFightTimeOut(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyCopyFightTimeOut getMsg = new GCMobileCopyCopyFightTimeOut();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GamePlayEvent.Instance().CopyFightTimeOut();
       
        return true;
    }

    public static bool OnPlayerAppear(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCPlayerAppear getMsg = new GCPlayerAppear();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        Logger.Log("+++ OnPlayerAppear Entry:" + getMsg.playerInfo.unionFightMemberIndex);

		// Only the first pet entry is used; an empty playerPetInfo array throws
		// IndexOutOfRangeException here.
		GamePlayEvent.Instance().PlayerAppear(getMsg.playerInfo, getMsg.playerPetInfo[0], getMsg.playerPetId);

        return true;
    }

    public static bool OnPlayerDisappear(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCPlayerDisappear getMsg = new GCPlayerDisappear();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GamePlayEvent.Instance().PlayerDisappear(getMsg.playerID, true);

        return true;
    }

    public static bool OnGCMobileMoveInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileMoveInfo getMsg = new GCMobileMoveInfo();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The same scaling as player info applies: hundredths of a unit for position and 65535
        // steps for a full turn.
        Vector3 aimPos = new Vector3(getMsg.moveInfo.stPt.vecX * 0.01f, getMsg.moveInfo.stPt.vecY * 0.01f, getMsg.moveInfo.stPt.vecZ * 0.01f);
	
        float aimDir = getMsg.moveInfo.direction / 65535.0f * 360.0f;
		// Speed is also in hundredths, so 350 becomes 3.5 units.
		float speed = getMsg.moveInfo.speed * 0.01f;

        GamePlayEvent.Instance().SyncPlayerMove(getMsg.playerID, aimPos, aimDir, speed);

        return true;
    }

    public static void OnGCMobileCopyMoveInfoCheck(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyMoveInfoCheckReq getMsg = new GCMobileCopyMoveInfoCheckReq();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GamePlayEvent.Instance().CopyMoveInfoCheckRstHandler(getMsg.startPos, getMsg.endPos, getMsg.toCheckPlayerID, getMsg.toCheckIndex);
    }

    public static bool OnGCMobileAttackInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileAttackInfo getMsg = new GCMobileAttackInfo();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The attack message is decoded and logged only; no event is raised for it.
        Logger.Log( "player attack info rcved : " + getMsg.playerID.ToString() );
      
        return true;
    }

    public static bool OnGCMobileUseSkill(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileUseSkill getMsg = new GCMobileUseSkill();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The skill's target position and direction use the same fixed-point scaling as movement.
        Vector3 targetPos = new Vector3(getMsg.moveInfo.stPt.vecX * 0.01f, getMsg.moveInfo.stPt.vecY * 0.01f, getMsg.moveInfo.stPt.vecZ * 0.01f);
        float targetDir = getMsg.moveInfo.direction / 65535.0f * 360.0f;

        GamePlayEvent.Instance().SyncUseSkill(getMsg.actorID, getMsg.skillID, getMsg.sectionID, targetPos, targetDir);

       return true;
    }

    public static bool OnGCMobileHurtInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileHurtInfo getMsg = new GCMobileHurtInfo();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        float hitDir = getMsg.hurtInfo.hitDirection / 65535.0f * 360.0f;
		uint atkID = getMsg.attackerID;
		// A hit from a shadow clone is credited to the clone's master; if no master actor is found
		// the clone's own ID is kept.
		if(getMsg.isShadowEffect)
		{
			Actor masterActor = ActorManager.Instance().FindActorByCloneMaster(atkID);
			if (masterActor != null)
			{
				atkID = masterActor.ID;
			}
		}
        // Only hits on the local player update the local HP store, with 0 passed as the third
        // value, before the hurt event fires.
        if (getMsg.hurtInfo.defenderID == MyPlayerInfo.Instance().ID)
        {
            Helper.SetLocalPlayerMpHp(getMsg.hurtInfo.defenderID, getMsg.hurtInfo.leftHp, 0);
        }

        GamePlayEvent.Instance().SyncHurtInfo(atkID, getMsg.hurtInfo.defenderID, getMsg.hurtInfo.damage, getMsg.hurtInfo.leftHp,
            getMsg.hurtInfo.hitState, hitDir, getMsg.hurtInfo.infoFlag);

       return true;
    }

    public static bool OnGCMobileHurtInfoArray(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileHurtInfoArray getMsg = new GCMobileHurtInfoArray();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        for (int i = 0; i < getMsg.arrHurtInfo.Length; ++i)
        {
            MobileHurtInfo singleHurtInfo = getMsg.arrHurtInfo[i];

            // Entries with both zero damage and zero defender are skipped as empty; a zero-damage
            // hit on a real defender is still forwarded.
            if (singleHurtInfo.damage == 0 && singleHurtInfo.defenderID == 0)
                continue;

            float hitDir = singleHurtInfo.hitDirection / 65535.0f * 360.0f;
            // Unlike the single hurt handler, every entry is credited to the message's attacker
            // without the shadow-clone lookup, and the local HP store is not updated here.
            GamePlayEvent.Instance().SyncHurtInfo(getMsg.attackerID, singleHurtInfo.defenderID, singleHurtInfo.damage, singleHurtInfo.leftHp,
                singleHurtInfo.hitState, hitDir, singleHurtInfo.infoFlag);
        }

       return true;
    }

    public static bool OnGCMobileAICtrler(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileAICtrler getMsg = new GCMobileAICtrler();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        Logger.Log("+++++ AIControllerid:" + getMsg.ctrlerPlayerID + "++++++++++++++++++++++++++++++++++++++++");

        // Only the client whose player ID matches the controller ID takes the AI role; every other
        // client clears it.
        if (getMsg.ctrlerPlayerID == MyPlayerInfo.Instance().ID)
            GameInfo.Instance().AIController = true;
        else
            GameInfo.Instance().AIController = false;

        // The level is told before AIControllerID is stored, so during OnSetAIController the flag
        // is new but the stored ID is still the previous one.
        if (_Level.Instance() != null)
            _Level.Instance().OnSetAIController(GameInfo.Instance().AIController);

        GameInfo.Instance().AIControllerID = getMsg.ctrlerPlayerID;

       return true;
    }

    public static bool OnCliNotifyEventRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCliNotifyEventRst getMsg = new GCMobileCliNotifyEventRst();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Level events are replayed only on clients that are in server-controlled mode, are not
        // the AI controller, and have a level loaded.
        if (GameInfo.Instance().IsServerControl && !GameInfo.Instance().AIController && _Level.Instance() != null)
        {
            if (getMsg.eventType == GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Remove_GameObject)
            {
                // UInt32.MaxValue in eventMark means no numeric ID, so the object is removed by
                // the name in eventParam instead.
                if (getMsg.eventMark != System.UInt32.MaxValue)
                {
                    _Level.Instance().StartCoroutine(_Level.Instance().RemoveGameObject((int)getMsg.eventMark));
                }
                else
                {
                    _Level.Instance().StartCoroutine(_Level.Instance().RemoveGameObjectByName(getMsg.eventParam));
                }
            }
            else if (getMsg.eventType >= GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Trigger_Spawn && getMsg.eventType <= GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Trigger_Wall)
            {
                // Every trigger point whose ID equals the mark is synced, so duplicate IDs all
                // fire; the mark is cast to int for the comparison.
                for (int i = 0; i < TriggerPoint.TriggerPointList.Count; ++i)
                {
                    if (TriggerPoint.TriggerPointList[i].m_TriggerID == (int)getMsg.eventMark)
                    {
                        TriggerPoint.TriggerPointList[i].SyncTriggerEvent(getMsg.eventMark);
                    }
                }
            }
            else if (getMsg.eventType == GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Auto_Spawn && _Level.Instance() != null)
            {
                _Level.Instance().m_bAutoMonsterSpawned = true;
            }
        }


       return true;
    }


    public static bool OnGCUdpInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        SCUdpInfo getMsg = new SCUdpInfo();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The address arrives in network byte order; the int casts keep its 32 bits while
        // NetworkToHostOrder swaps the bytes on a little-endian host.
        uint nTemp1 = getMsg.udpSrvIP;
        uint nTemp2 = (uint)System.Net.IPAddress.NetworkToHostOrder((int)nTemp1);
        // The swapped value is parsed as one decimal number, which IPAddress.Parse reads with the
        // most significant byte as the first octet; for example 2130706433 gives 127.0.0.1.
        System.Net.IPAddress Temp3 = System.Net.IPAddress.Parse(nTemp2.ToString());
		
        string strUdpSrvIP;
        strUdpSrvIP = Temp3.ToString();
		
        // The port is also swapped from network order.
        ushort port = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)getMsg.udpSrvPort);
		inMComm.m_udpTgtID = getMsg.udpSelfSrvID;
        uint udpCheckInfo = getMsg.udpSelfCheckInfo;
		
        // A new UDP endpoint replaces the one held by the connection and starts receiving at once.
        inMComm.m_asynchUdp = new AsynchUdp(strUdpSrvIP, port);
        inMComm.m_asynchUdp.StartAsynchRecv();
		
        return true;
   }
} // class
