/*
 * Builds the client's outgoing protocol messages from game state and routes nearly all of them
 * through _SendMsg, which sends immediately, queues the message in ms_queFailedMsg while a
 * reconnect is running, or starts a reconnect when a send fails. ResendFailedMsg replays that
 * queue later, and Reset empties it. Requests that need a reply go through SafeSendMsg, which
 * records them in m_listSafeMsg. Update times those records out, and OnReceiveMsg retires them
 * when the matching response arrives. Update also drains m_listNewLogicEffectReq each frame,
 * packing queued skill effects into array messages. Many in-copy senders are gated on GameInfo's
 * IsSolo and IsServerControl flags, and positions are sent as coordinates multiplied by 100 and
 * truncated to int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetworkProxy
{
    #region 构造函数

    /// <summary>
    /// Upper bound on hurt entries packed into one CGMobileHurtInfoArray by SendHurtInfoArray;
    /// longer runs are split across several messages of at most this many entries.
    /// </summary>
    private const int MAX_HURT_INFO_ARRAY_LEN = 4;

    //////////////////////////////////////////////////////////////////////////
    //属性

    public static float ms_fLastSendEnterCopy = 0f;

    //////////////////////////////////////////////////////////////////////////
    //成员函数

    //sender 函数划分

    //与帐号相关

    //玩家帐号登陆
    public static void SendAccount( string strUserName )
    {
        // Builds the login request with fixed platform fields and an empty token;
        // AddAccountNetworkStatus must run before the send so the version and network fields are
        // filled. Sent with the loading UI, not forced, and queued for resend if it fails.
        CGAccount msg = new CGAccount();
        msg.platformId = "0";
        msg.playerAccount = strUserName;
        msg.platformType = 0;
        msg.token = string.Empty;
        msg.paymentPlatformType = 0;
        AddAccountNetworkStatus( msg );
        _SendMsg( msg, true, false, true );       
    }
    public static void AddAccountNetworkStatus( CGAccount msg )
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, so a missing stored version is sent
        // as the string "0".
        msg.clientVersion = PlayerPrefs.GetInt( E_LOCAL_DATA.ver.ToString() ).ToString();
        // Carrier data maps to "2G/3G", local area network to "WIFI", and NotReachable, the
        // remaining reachability value, to "unknown".
        if ( Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork )
        {
            msg.network = "2G/3G";
        }
        else if ( Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork )
        {
            msg.network = "WIFI";
        }
        else
        {
            msg.network = "unknown";
        }
        // Hardware, operator and OS fields are constants, the same on every device.
        msg.systemHardware = "cellphone";
        msg.telecomoper = 1;
        msg.osType = 0;
    }

    public static void SendQuitGame()
    {
        // quitFlag is fixed at 0; the request shows the loading UI and is queued if the send
        // fails.
        CGQuitGame msg = new CGQuitGame();
        msg.quitFlag = 0;
        _SendMsg( msg, true, false, true );     
    }

    //注册帐号
    public static void SendRegisterAccount()
    {
        // Registration always asks for regType 1.
        CGRegisterAccountReq msg = new CGRegisterAccountReq();
        msg.regType = 1;
        _SendMsg( msg, true, false, true );
    }

    //修改帐号
    public static void SendAlterAccountReq(bool alterpasswd,string oldName, string oldpasswd,string newname,string newpasswd)
    {
        // The four strings are copied as given, with no null replacement, unlike SendCreateRole.
        CGAlterAccountReq msg = new CGAlterAccountReq();
        msg.oldAccount = oldName;
        msg.oldPasswd = oldpasswd;
        msg.newAccount = newname;
        msg.newPasswd = newpasswd;
        _SendMsg( msg, true, false, true );
    }

    public static void SendCreateRole(string strName, E_JOB_TYPE eJob )
    {
        // The account comes from the current player info; the job enum is sent as its integer
        // value.
        CGCreateRole msg = new CGCreateRole();
        msg.accountName = MyPlayerInfo.Instance().Account;
        msg.createJob = (int)eJob;
        msg.createRoleName = strName;

        // A null account or role name is replaced by an empty string, so the message never carries
        // a null string field.
        if( null == msg.accountName )
        {
            msg.accountName = string.Empty;
        }
        if( null == msg.createRoleName )
        {
            msg.createRoleName = string.Empty;
        }

        _SendMsg( msg, true, false, true );
    }

    public static void SendSelectRole(ulong roleID)
    {
        // Role selection is sent with bForce true, so _SendMsg sends it even while a reconnect is
        // running instead of diverting it to the failed queue.
        CGSelectRole msg     =   new CGSelectRole();
        msg.roleID           =   roleID;
        _SendMsg( msg, true, true, true );
    }

    //////////////////////////////////////////////////////////////////////////
    //移动

    //往附近广播武将移动
    public static void SendMove( Vector3 position, float fYaw, float fSpeed )
    {
        // Movement is not broadcast in solo play, and nothing is queued either, so moves made in
        // solo are simply not sent.
        if ( GameInfo.Instance().IsSolo )
        {
	        return;
        }

        CGMobileMoveInfo msg 	            =   new CGMobileMoveInfo();
		// Coordinates are multiplied by 100 and truncated toward zero: x = 12.347 becomes 1234,
		// and x = -0.019 becomes 0.
		msg.moveInfo.stPt.vecX	=	(int)( position.x * 100 );
		msg.moveInfo.stPt.vecY    =	(int)( position.y * 100 );
		msg.moveInfo.stPt.vecZ	=	(int)( position.z * 100 );
        // Yaw in degrees 0–360 is mapped onto 0–65535: 90 gives 90 / 360 * 65535 = 16383.75,
        // stored as 16383. Speed is scaled by 100, so 3.5 becomes 350.
        msg.moveInfo.direction			=	(ushort)( fYaw / 360.0f * 65535 );
        msg.moveInfo.speed			=	(ushort)( fSpeed * 100 );
        // Sent without the loading UI. Failures still go to the failed queue because bFailedQueue
        // defaults to true, so movement messages can be replayed by ResendFailedMsg.
        _SendMsg( msg, false );
    }

    public static void SendCopyMoveInfoCheckResult( PosInMsg_CSharp startPos, PosInMsg_CSharp endPos, 
                                                    ulong toCheckPlayerID, uint toCheckIndex, uint checkResult )
    {
        // Passes the movement check outcome straight through; the positions are already in message
        // form, so no scaling happens here.
        CGMobileCopyMoveInfoCheckRst msg = new CGMobileCopyMoveInfoCheckRst();
        msg.startPos                     = startPos;
        msg.endPos                       = endPos;
        msg.toCheckPlayerID              = toCheckPlayerID;
        msg.toCheckIndex                 = toCheckIndex;
        msg.checkResult                  = checkResult;
		
        _SendMsg( msg, false );
    }

    //////////////////////////////////////////////////////////////////////////
    //技能

    public static void SendUseSkill( uint uiActorID, uint uiSkillID, uint uiSection, Vector3 position, float fYaw )
    {
        // Unlike SendNewLogicSkillReq, this sender makes no solo, server-control or caster checks.
        CGMobileUseSkill msg =   new CGMobileUseSkill();
        msg.skillUserID      =   uiActorID;
        // Only the low 16 bits of the skill ID survive the cast: 70000 would be sent as 4464.
        msg.skillTypeID      =   (ushort)uiSkillID;
        // The start time is stamped with the server tick at the moment the message is built.
        MComm.CommIns.GetSrvTick( ref msg.skillStartTime );
        msg.sectionID        =   uiSection;

        msg.moveInfo.stPt.vecX     =   (int)( position.x * 100 );
        msg.moveInfo.stPt.vecY     =   (int)( position.y * 100 );
        msg.moveInfo.stPt.vecZ     =   (int)( position.z * 100 );
        msg.moveInfo.direction	 =   (ushort)( fYaw / 360.0f * 65535 );
        // Speed is fixed at 0; the skill carries only position and facing, encoded as in SendMove.
        msg.moveInfo.speed         =   0;
        // isAuto is true for any auto-battle mode other than Inacitve.
        msg.isAuto           =   GameInfo.Instance().AutoFightType != E_AutoBattle_Type.Inacitve;
        _SendMsg( msg, false );
    }

    //////////////////////////////////////////////////////////////////////////
    //  DynamicCopy.

    private static bool _ShouldSendHurtInfo( Actor attacker )
    {
        // Outside solo play the function returns true before the attacker is examined.
        if ( GameInfo.Instance().IsSolo == false )
        {
            return true;
        }

        // In solo play, hurt reports go out only when local damage syncing is on and the attacker
        // exists and is not perform-only.
        if ( GameInfo.Instance().IsSyncLocalDamage == false )
        {
            return false;
        }

        if ( attacker == null )
        {
            return false;
        }

        if (attacker.OnlyForPerform)
        {
            return false;
        }

        //  if I am a clone returns whether the clone is LocalControl.
        if ( attacker.CloneMaster != null )
        {
            return attacker.LocalControl;
        }

        //  if it's me himself return true else if my pet return true.
        if ( attacker.ID == MyPlayerInfo.Instance().ID
            || ( attacker.ActorType == EActorType.Pet
        	&& _ShouldSendHurtInfo( ( attacker as Pet ).Master ) ) )
        {
            // A pet qualifies through its master by the same rules. For example, in solo with
            // syncing on, the local player's pet yields true because its master's ID equals
            // MyPlayerInfo's ID.
            return true;
        }

        // Any other actor, such as a monster or another player, gives false in solo play.
        return false;
    }

    public static void SendHurtInfo( Actor attacker, MobileHurtInfo hurtInfo )
    {
        if ( ! _ShouldSendHurtInfo( attacker ) )
        {
            return;
        }

        uint attackerID;
        // Damage from a clone is credited to its master's ID, so the server sees the owning actor.
        if ( attacker.CloneMaster == null )
        {
            attackerID = attacker.ID;
        }
        else
        {
            attackerID = attacker.CloneMaster.ID;
        }

        CGMobileHurtInfo msg    = new CGMobileHurtInfo();
        msg.attackerID          = attackerID;

        // MobileHurtInfo writes itself into the message's hurt struct through the ref argument.
        hurtInfo.ToInMsg( ref msg.hurtInfo );

        _SendMsg( msg, false );
    }

    public static void SendHurtInfoArray( Actor attacker, MobileHurtInfo[] arrHurtInfo, int iLength )
    {
        if ( ! _ShouldSendHurtInfo( attacker ) )
        {
            return;
        }
		// Sends arrHurtInfo[0..iLength) in chunks of MAX_HURT_INFO_ARRAY_LEN. With iLength 10,
		// entries 0–3 and 4–7 go as full messages, then the last message holds entries 8–9 and
		// returns. With iLength 8, the two full chunks cover everything and the loop ends at i =
		// 8. iLength 0 sends nothing.
		for( int i=0;i<iLength;i+=MAX_HURT_INFO_ARRAY_LEN )
		{
			CGMobileHurtInfoArray msg = new CGMobileHurtInfoArray();
			msg.attackerID = attacker.ID;
	
			// Only a partial chunk takes this branch, and it is always the last one, hence the
			// return after sending.
			if ( iLength < i + MAX_HURT_INFO_ARRAY_LEN )
			{
				msg.hurtInfoNum = (uint)( iLength - i );
				for ( int j = i; j < i + msg.hurtInfoNum; j++ )
				{
					// Entries are written into message slots starting at 0, offset by the chunk
					// start i.
					arrHurtInfo[j].ToInMsg( ref msg.arrHurtInfo[(j - i)] );
				}
	
				_SendMsg( msg, false );
				return;
			}
			else
			{
				msg.hurtInfoNum = MAX_HURT_INFO_ARRAY_LEN;
				for ( int j = i; j < i + msg.hurtInfoNum; j++ )
				{
					arrHurtInfo[j].ToInMsg( ref msg.arrHurtInfo[(j - i)] );
				}
	
				_SendMsg( msg, false );
			}
		}
    }

    public static void SendMonsterFirstVisibled( uint uiMonsterID )
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        CGMobileIncopyCustomMsg msg     = new CGMobileIncopyCustomMsg();
        // CGMobileIncopyCustomMsg is shared by several senders here. Each sets a different
        // cliMsgType, from 1 through 7, and uses the customArg fields and positions for its own
        // parameters.
        msg.cliMsgType                  =   1;
        msg.customArg1                  =   uiMonsterID;

        _SendMsg( msg, false );
    }

    	//血色堡垒关怪物数量同步
	public static void BloodCastleLevelMonsterNum(uint nmoustercount,uint emoustercount)
	{
		// Skipped in solo play; the two counts go into customArg1 and customArg2 in parameter
		// order.
		if ( GameInfo.Instance().IsSolo )
        return;
		CGMobileIncopyCustomMsg msg     = new CGMobileIncopyCustomMsg();
        msg.cliMsgType                  =   7;
        msg.customArg1                  =   nmoustercount;
		msg.customArg2					=	emoustercount;		
        _SendMsg( msg, false );
	}
    public static void SendSelectEnemy( uint uiActorID, uint uiEnemyID, bool bShowExcalmatory )
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        CGMobileIncopyCustomMsg msg 	=   new CGMobileIncopyCustomMsg();
        msg.cliMsgType            	    =   2;
        msg.customArg1          		=   uiActorID;
        msg.customArg2            		=   uiEnemyID;
        // The bool is encoded as 1 or 0 in customArg3.
        msg.customArg3             	    =   (uint)( bShowExcalmatory ? 1 : 0 );

        _SendMsg( msg, false );
    }

    public static void SendSyncTeleport( uint uiActorID, Vector3 position )
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        CGMobileIncopyCustomMsg msg 	=   new CGMobileIncopyCustomMsg();
        msg.cliMsgType            	    =   3;
        msg.customArg1          		=   uiActorID;
        msg.srcPos                      =   new PosInMsg_CSharp();
        // The teleport target uses the same ×100 integer scaling as movement, here in srcPos.
        msg.srcPos.intX                 =   (int)( position.x * 100 );
        msg.srcPos.intY                 =   (int)( position.y * 100 );
        msg.srcPos.intZ                 =   (int)( position.z * 100 );
        _SendMsg( msg, false );
    }

    public static void SendSyncSpawnMonster( int iCfgID, uint uiInstID,
        Vector3 pos, Quaternion rot, int iTeam, int iRegion, int iMark, bool bSpawnAnim )
    {
        if ( GameInfo.Instance().IsSolo )
	    {
		    return;
	    }

        // No spawn sync is sent in world-boss, union-boss or dungeon-boss levels, even outside
        // solo play.
        if (GameStatePlay.Instance().GetLevelType() == ELevelType.WorldBoss || GameStatePlay.Instance().GetLevelType() == ELevelType.UnionBoss
		    ||GameStatePlay.Instance().GetLevelType() == ELevelType.DungeonBoss)
        {
            return;
        }

        CGMobileIncopyCustomMsg msg 	=   new CGMobileIncopyCustomMsg();
        msg.cliMsgType            	    =   4;
        // Config ID, instance ID, team and region fill customArg1–4. A negative int cast to uint
        // wraps, so a team of -1 would become 4294967295.
        msg.customArg1          		=   (uint)iCfgID;
        msg.customArg2            	    =   uiInstID;
        msg.customArg3                  =   (uint)iTeam;
        msg.customArg4                  =   (uint)iRegion;
        msg.srcPos                      =   new PosInMsg_CSharp();
        msg.srcPos.intX                 =   (int)( pos.x * 100 );
        msg.srcPos.intY                 =   (int)( pos.y * 100 );
        msg.srcPos.intZ                 =   (int)( pos.z * 100 );

        float z;
        Vector3 v;
        // ToAngleAxis yields an angle in degrees and a rotation axis. When the axis points down Y,
        // the angle is flipped to 360 - angle so it reads as a turn about +Y. Example: a -90° turn
        // about Y comes back as 90° about (0,-1,0), becomes 270, and is sent as 270 / 360 * 65535
        // = 49151.
        rot.ToAngleAxis( out z, out v );

        if ( v.y < 0 )
        {
            z = 360 - z;
        }

        // tgtPos is used as a field bag here rather than a position: intX carries the encoded yaw,
        // intY the spawn point mark, and intZ the spawn-animation flag as 1 or 0.
        msg.tgtPos                      =   new PosInMsg_CSharp();
        msg.tgtPos.intX                 =   (ushort)( z / 360.0f * 65535 );
        msg.tgtPos.intY                 =   iMark; /// 出生点的编号
        msg.tgtPos.intZ                 =   ( bSpawnAnim ? 1 : 0 );
        
        _SendMsg( msg, false );
    }

    public static void SendSyncRemoveGameObject( string strObjName,uint uiMark = 4294967295)
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        // Event notifications need both a networked game and server control; otherwise they are
        // dropped without queuing.
        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }

        CGMobileCliNotifyEventReq msg 	=   new CGMobileCliNotifyEventReq();
        msg.eventType           		=   1;
        // When the caller passes no mark, the default uint.MaxValue is sent; a null object name
        // becomes an empty string.
        msg.eventMark           		=   uiMark;
        msg.eventParam           		=   ( null == strObjName ? string.Empty : strObjName );

        _SendMsg( msg, false );
    }

    public static void SendSyncTriggerEvent( int iTriggerID, bool bEnter, bool bDisable )
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }

        CGMobileCliNotifyEventReq msg 	=   new CGMobileCliNotifyEventReq();
        // The four combinations of bEnter and bDisable map to event types 2–5, so eventType is
        // always set: enter with disable is 2, enter without is 3, exit with disable is 4, exit
        // without is 5.
        if ( bEnter && bDisable )
        {
            msg.eventType               =   2;
        }
        else if ( bEnter && !bDisable )
        {
            msg.eventType               =   3;
        }
        else if ( !bEnter && bDisable )
        {
            msg.eventType               =   4;
        }
        else if ( !bEnter && !bDisable )
        {
            msg.eventType               =   5;
        }
        // The trigger ID rides in eventMark; a negative ID wraps when cast to uint.
        msg.eventMark           		=   (uint)iTriggerID;
        msg.eventParam           		=   string.Empty;
        _SendMsg( msg, false );
    }

    public static void SendSyncAutoSpawnedMonster()
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }

        CGMobileCliNotifyEventReq msg 	=   new CGMobileCliNotifyEventReq();
        // Only the event type and an empty parameter string are set for this notification.
        msg.eventType           		=   6;
        msg.eventParam          		=   string.Empty;
        _SendMsg( msg, false );
    }

	
	public static void SendReqAddExp(int iExp)
	{
	    // This custom message has no solo or server-control check, so it is sent in solo play too.
	    // The int amount is cast to uint.
	    CGMobileIncopyCustomMsg msg 	=   new CGMobileIncopyCustomMsg();
        msg.cliMsgType                  =   5;
        msg.customArg1                  =   (uint)iExp;
	 	_SendMsg( msg, false );
	}

    public static void SendSyncCreateClone( uint uiFromActorID, uint uiClonedID, float fPercent, Vector3 pos,
        float fDuration, float fFactor )
    {
        if ( GameInfo.Instance().IsSolo )
        {
            return;
        }

        CGMobileIncopyCustomMsg msg 	=   new CGMobileIncopyCustomMsg();
        msg.cliMsgType            	    =   6;
        msg.customArg1          		=   uiFromActorID;
        msg.customArg2            		=   uiClonedID;
        // fPercent, fDuration and fFactor are each scaled by 100 and truncated, so a duration of
        // 2.5 becomes 250 and a factor of 1.25 becomes 125.
        msg.customArg3            		=   (uint)( fPercent * 100 );
        msg.srcPos                      =   new PosInMsg_CSharp();
        msg.srcPos.intX                 =   (int)( pos.x * 100 );
        msg.srcPos.intY                 =   (int)( pos.y * 100 );
        msg.srcPos.intZ                 =   (int)( pos.z * 100 );

        msg.tgtPos                      =   new PosInMsg_CSharp();
        // tgtPos carries the duration and factor in intX and intY rather than a position.
        msg.tgtPos.intX                 =   (int)( fDuration * 100 );
        msg.tgtPos.intY                 =   (int)( fFactor * 100 );

        _SendMsg( msg, false );
    }
	
    //发送进入副本请求
    public static void SendEnterCopyRequest( uint uiLevelID, bool bSolo = false, bool bInviteStrongRobot = false, 
        uint uiStoneCost = 0, bool bReconnect = false, bool isInviteMode = false, bool isAcceptInvite = false, uint inviteCopyTeamID = 0, 
        EMobileCopyDiffcult diffcult = EMobileCopyDiffcult.ECopyDiffcultNormal, byte line = 1 )
    {
        // Calls within one second of the last accepted request are rejected and logged. The
        // timestamp is updated only when a request passes, so with a last send at 10.2 s, a call
        // at 10.9 s is dropped and a call at 11.3 s goes through.
        if ( Mathf.Abs( Time.unscaledTime - ms_fLastSendEnterCopy ) < 1.0f )
        {
            Logger.LogError( "Send EnterCopyRequest too fast." );
            return;
        }
        
        ms_fLastSendEnterCopy = Time.unscaledTime;

        // IsSolo is set here, before any server reply, and the solo checks in the other senders
        // read it from then on.
        GameInfo.Instance().IsSolo = bSolo;

        LevelConfig config = LevelConfigManager.Instance().GetLevelConfig( (int)uiLevelID );

        CGMobileCopyTeamReq msg     = new CGMobileCopyTeamReq();
        msg.copyTypeID              = uiLevelID;

        msg.reqType                 = (byte)(ECopyReqType.Create); //0表示进副本
        msg.isSolo                  = bSolo;

        msg.isReconnEnterCopy       = bReconnect;
        msg.isInviteStrongRobot     = bInviteStrongRobot;
        msg.willingToUseStone       = uiStoneCost;

        msg.isInviteMode            = isInviteMode;
        msg.isAcceptInvite          = isAcceptInvite;
        msg.inviteCopyTeamID        = inviteCopyTeamID;

        msg.copyDiffcult            = (int)diffcult;

        msg.crystalGatherLine       = line;
        
        // A reconnect entry is forced, so it is sent even while the reconnector is busy. Both
        // paths show the loading UI and queue the message if the send fails.
        if ( true == bReconnect)
		{
			SendMsg( msg , true , true);
		}
		else
		{
			SendMsg( msg , true);
		}
        Logger.Log( "SendMsg success **** SendEnterCopyRequest" );

    }
    //发送取消队伍请求
	public static void SendCancelTeamRequest(uint uiLevelID, bool isInvite)
	{
		// Uses the same request message as entering a copy, with reqType Cancel; the one-second
		// throttle does not apply here.
		CGMobileCopyTeamReq msg     = new CGMobileCopyTeamReq();
				
		msg.copyTypeID              = uiLevelID;
		msg.reqType                 = (byte)(ECopyReqType.Cancel); //1表示取消副本
        msg.isInviteMode            = isInvite;
        
        SendMsg( msg , true);
	}

    // 专用于副本加载完成消息
    public static void SendCopyLoadingComplete( bool bForce = false )
    {
		// The target map is the current level ID. Sent without the loading UI; bForce lets callers
		// push it through during a reconnect.
		CGMobileCopyLoadingComplete msg = new CGMobileCopyLoadingComplete();
		msg.tgtMapID = (uint)(GameInfo.Instance().LevelID);
        _SendMsg(msg, false, bForce);
   }

	//副本战斗结束
	public static void SendCopyFightEnd(uint uiMaxDamage, uint uiMaxHit, uint uiMonsterKilled, uint uiTimeUsed, uint uiHurtAccumulate)
	{
        // 副本中断，不发这个消息了。
	}

	//玩家离开副本请求
	public static void SendLeaveCopyRequest()
	{
		// The leave request names the current level as the map being left.
		CGMobileLeaveCopyReq msg    = new CGMobileLeaveCopyReq();
		msg.curMapID               = (uint)(GameInfo.Instance().LevelID);

        SendMsg( msg , true);
	}

   
    // 进入深渊试炼
    public static void SendEnterAbyssLevelReq( int iLevelIdx, bool bAddBuff )
    {
        CGEnterAbyssLevelReq msg    = new CGEnterAbyssLevelReq();
        msg.levelIndex              = (uint)iLevelIdx;
        msg.addBuff                 = bAddBuff;
        // Goes straight to the communication layer and bypasses _SendMsg, so no reconnect check,
        // loading UI or failed-queue entry applies.
        MComm.CommIns.SendMsg( msg, false );
    }

	// 玩家在副本内死亡
	public static void SendActorDie( Actor killer, Actor beKilled )
	{
		// No death is reported when the server controls the level, when the victim is a player or
		// pet, or when a normal or elite monster dies in a PVE level.
		if ( GameInfo.Instance().IsServerControl )
		{
			return;
		}

	    if ( EActorType.Player == beKilled.ActorType || EActorType.Pet == beKilled.ActorType )
	    {
		    return;
	    }
	
	    if ( ELevelType.PVE == GameInfo.Instance().LevelType 
            && EActorType.Monster == beKilled.ActorType )
	    {
		    Monster monster = beKilled as Monster;
		    if ( EMonsterType.Normal == monster.MonsterType 
                || EMonsterType.Elite == monster.MonsterType )
		    {
			    return;
		    }
	    }

		CGMobileCopyObjDie msg = new CGMobileCopyObjDie();

        // A clone killer is replaced by its master, so kills are credited to the owner.
        if ( null != killer && null != killer.CloneMaster )
        {
            killer = killer.CloneMaster;
        }

        msg.beKilledInsID = beKilled.ID;

		if ( EActorType.Player == beKilled.ActorType )
		{
		    if (  EPlayerType.AIRemote != beKilled.PlayerType )
		    {
				msg.beKilledPlayerOrMonster =   (byte)CGMobileCopyObjDie.EBeKilledType.Player;
		    }
		    else
		    {
				msg.beKilledPlayerOrMonster = (byte)CGMobileCopyObjDie.EBeKilledType.Monster;
		    }

		    msg.beKilledTypeID = 0;
		}
		else if ( EActorType.Pet == beKilled.ActorType )
		{
			msg.beKilledPlayerOrMonster = (byte)CGMobileCopyObjDie.EBeKilledType.Pet;
		    msg.beKilledTypeID = 0;
		}
        else if (EActorType.Monster == beKilled.ActorType )
		{
			// For monsters, the config ID identifies the type; players and pets send type ID 0.
			msg.beKilledPlayerOrMonster = (byte)CGMobileCopyObjDie.EBeKilledType.Monster;
		    Monster bkMonster = beKilled as Monster;
			msg.beKilledTypeID = (uint)bkMonster.MonsterCfg.ID;
		}

		// With no killer, the killer fields are left unset.
		if ( null != killer )
        {
            msg.killerInsID = killer.ID;

            // An AIRemote player that kills is reported as a monster rather than a player.
            if ( EActorType.Player == killer.ActorType )
            {
                if ( EPlayerType.AIRemote != killer.PlayerType )
                {
                    msg.killerPlayerOrMonster =   (byte)CGMobileCopyObjDie.EKillerType.Player;
                }
                else
                {
                    msg.killerPlayerOrMonster =   (byte)CGMobileCopyObjDie.EKillerType.Monster;
                }

                msg.killerTypeID = 0;
            }
			else if ( EActorType.Pet == killer.ActorType )
			{
				msg.killerPlayerOrMonster =   (byte)CGMobileCopyObjDie.EKillerType.Pet;
                msg.killerTypeID = 0;
			}
            else if ( EActorType.Monster == killer.ActorType )
			{
                msg.killerPlayerOrMonster =   (byte)CGMobileCopyObjDie.EKillerType.Monster;

				Monster monster = killer as Monster;
                msg.killerTypeID = (uint)monster.MonsterCfg.ID;
			}
        }

        if ( beKilled.ActorType == EActorType.Monster )
        {
            Monster monster = beKilled as Monster;
            // A boss death sends, in order: the batched fight report, LocalLevelDropManager's
            // report, then the boss-die message through SafeSendMsg with a 3-second wait for its
            // response. On timeout the callback re-enters SendActorDie with the same actors. The
            // whole sequence, reports included, is then sent again, and this repeats until a
            // response arrives.
            if ( monster.MonsterType == EMonsterType.Boss )
            {
                _SendCopyFightReport();
				//发送本关获得经验的额外奖励
				TSingleton<LocalLevelDropManager>.Instance().SendAssignedMondyExpToServer();
                // Boss死亡发送的协议要通过安全发送
                SafeSendMsg( new CGMobileCopyBossDie() 
                {
                    bossInsID = msg.beKilledInsID,
                    bossTypeID = msg.beKilledTypeID,
                    killerInsID = msg.killerInsID,
                    killerPlayerOrMonster = msg.killerPlayerOrMonster,
                    killerTypeID = msg.killerTypeID,
                    beDebuffedTotal = msg.beDebuffedTotal
                }, 
                true,
                ( uint )( NetCmdRegistNRC.NET_GC_MOBILE_COPY_BOSS_DIE_RESPONSE ),
                3.0f,
                delegate( uint uiMsgID )   
                {
                    // 如果超时，再发一次。
                    SendActorDie( killer, beKilled );
                },
                false
                );
                
				Logger.Log("### Send CGMobileCopyBossDie levelID: " + GameInfo.Instance().LevelID );
				
                // Boss deaths return here, so the plain death message below is never sent for a
                // boss.
                return;
            }
        }

		// Non-boss deaths are sent only to a simulated server in the newbie level; elsewhere the
		// message is built but not sent.
		if ( MComm.CommIns.UseSimServer && ELevelType.Newbie == GameInfo.Instance().LevelType )
		{
            _SendMsg( msg, false ,false, true);
		}
	}

	private static void _SendCopyFightReport()
	{
		// Batches ReportHurtInfoList into CGSoloCopyFightReport messages. Each batch starts a
		// fresh message that repeats the level totals and up to skillInfo.Length skill cooldown
		// entries, then fills arrHurtInfo. A batch is sent when the array is full or at the last
		// list entry. If the array holds N entries and the list has N + 1, two messages go out,
		// the second holding one entry. An empty list sends no fight report.
		CGSoloCopyFightReport msg = null;

		for ( int i = 0; i < LevelStatistics.Instance().ReportHurtInfoList.Count; ++i )
		{
			if ( null == msg )
			{
				msg = new CGSoloCopyFightReport();

				msg.beDmgedAmount = LevelStatistics.Instance().HurtAccumulate;
				msg.maxDmgVal = LevelStatistics.Instance().MaxDamage;
				msg.monsterKilled = LevelStatistics.Instance().KillCount;
				msg.maxContHitNum = LevelStatistics.Instance().MaxHit;
				msg.playerAtkTimes = LevelStatistics.Instance().PlayerAttackTimes;
				msg.playerBeAtkedTimes = LevelStatistics.Instance().PlayerBeAttackTimes;
				msg.playerBlockTimes = LevelStatistics.Instance().PlayerBlockTimes;
				msg.playerCritAtkTimes = LevelStatistics.Instance().PlayerCritTimes;
				msg.playerMissTimes = LevelStatistics.Instance().PlayerDodgeTimes;
				
				for ( int j=0; j < LevelStatistics.Instance().SkillCDInfoList.Count; ++j )
				{
					if ( j >= msg.skillInfo.Length )
					{
						break;
					}
					
					msg.skillInfo[j] = LevelStatistics.Instance().SkillCDInfoList[j];
				}
			}
			
			ReportHurtInfo rj = LevelStatistics.Instance().ReportHurtInfoList[i];
			// reportHurtInfoNum serves as both the write index and the entry count.
			msg.arrHurtInfo[msg.reportHurtInfoNum++] = rj;

            //  如果消息填满就要发，如果hurtinfo list 遍历完成后消息中还有数据也要发。
			if ( msg.reportHurtInfoNum >= msg.arrHurtInfo.Length 
                || i >= LevelStatistics.Instance().ReportHurtInfoList.Count - 1 )
			{
                _SendMsg( msg, true, false, true);
				msg = null;
			}
		}

		// The kill report is sent even when no region has entries, in which case reportRegionNum
		// is 0.
		CGSoloCopyFightKillMonsterReport killMonsterReport = new CGSoloCopyFightKillMonsterReport() ;
		killMonsterReport.reportRegionNum = 0 ;

		// Regions 0 through the current region inclusive are scanned. Only regions with recorded
		// kills take a slot, so slots stay contiguous: if regions 0 and 2 have kills, slot 0 holds
		// region 0 and slot 1 holds region 2.
		for ( int i = 0; i <= _Level.Instance().GetCurrentRegion(); i ++ )
		{
			List<KillMonsterInfo> monsterList = null;
			if( LevelStatistics.Instance().LevelKillMonsterInfo.TryGetValue(i , out monsterList) )
			{
				killMonsterReport.monsterInfo[killMonsterReport.reportRegionNum] = new RgnKillMonsterInfo();

				killMonsterReport.monsterInfo[killMonsterReport.reportRegionNum].rgnID = ( ushort )( i );
				for ( int j = 0; j < monsterList.Count; ++j )
				{
					killMonsterReport.monsterInfo[killMonsterReport.reportRegionNum].rgnKillInfo[j] = monsterList[j];
				}

				killMonsterReport.reportRegionNum	+= 1;
			}
		}

		_SendMsg( killMonsterReport, true , false, true );
	}

	public static void SendBossQTEResult( uint uiBossCfgID, uint uiBossInstID, uint uiResult, int iCutTimes )
	{
		// The QTE result is sent with the loading UI; the int count is cast to uint.
		CGMobileBossQTEResult msg       =   new CGMobileBossQTEResult();
		msg.bossInsID                 =   uiBossInstID;
		msg.bossTypeID                =   uiBossCfgID;
		msg.qteResult                 =   uiResult;
		msg.qteScritchScreenTimes     =   (uint)iCutTimes;
		_SendMsg( msg, true );
	}
	
    public static void SendRebirthRequest( ERebirthType eType )
    {
        // Rebirth waits 3 seconds for the rebirth response through SafeSendMsg with no callback,
        // so a timeout only logs an error.
        CGMobileCopyRebirth msg     =   new CGMobileCopyRebirth();
        msg.rebirthType             =   (int)eType;
        msg.useReviveCoinNum        =   0;
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_MOBILE_COPY_REBITH_RESPONSE ), 3.0f );
    }

	//发送使用物品请求
	public static void SendUseItemRequest( ItemInMsg_CSharp item , byte itemPosInBag, BagType eBagType)
	{
		// lastUsePropsID is cleared before every use request; usedNum is fixed at 1.
		BagManager.Instance().lastUsePropsID = 0;
		CGUseItemRequest msg = new CGUseItemRequest() ;
		msg.toUseItem = item;
		msg.itemPosInBag = itemPosInBag;
		msg.bagType = (int)eBagType;
		msg.usedNum = 1 ;
		
		_SendMsg( msg, true);
	}

	//********捡道具
	public static void SendPickItemRequest(ItemInMsg_CSharp src,int iSlotIdx , BagType eBagType)
	{
		// Source and target regions are fixed values. The item always comes from slot 0 into the
		// requested slot, which is truncated to a byte.
		CGMoveItemRequest msg = new CGMoveItemRequest();
		msg.rgnSrc = 3;
		msg.rgnTgt = 2;
		msg.slotSrc = 0;
		msg.slotTgt = (byte)(iSlotIdx);
		msg.bagType = (byte)eBagType;
		msg.itemSrc = src;
		
		_SendMsg( msg, false );
	}

    // for Blood Condition.
    public static void SendUseBloodConditionReq()
    {
        CGUseBloodConditionReq msg  =   new CGUseBloodConditionReq();
        // Waits for the blood condition response without showing the loading UI.
        SafeSendMsg( msg, false, ( uint )( NetCmdRegistNRC.NET_GC_USE_BLOOD_CONDITION_RESPONSE ), 3.0f );  
    }

	//发送使用物品请求
	public static void SendUseBloodBottleReq( uint uiOrigHP, uint uiOrigMP )
	{
        
		// Only the original HP is sent. The message is forced without the loading UI, so it goes
		// out even during a reconnect.
		CGUseBloodBottleReq msg = new CGUseBloodBottleReq();
        msg.oriHp = uiOrigHP;
		_SendMsg( msg, true,false , true);
	}

    // Reset Blood Bottle Price.
    public static void SendResetBloodBottlePriceReq()
    {
        CGMobileResetBloodBottlePriceReq msg    =   new CGMobileResetBloodBottlePriceReq();
        SafeSendMsg( msg, false, ( uint )( NetCmdRegistNRC.NET_GC_MOBILE_RESET_BLOOD_BOTTLE_PRICE_RESPONSE ), 3.0f );
    }

	//发送区域结束消息，客户端到达副本最后区域的最后位置的时候，发送该消息，请求进入下一区域，不管服务器端判断是否能下一区域，客户端已经处于等待状态
	public static void SendRegionEnd(ushort uiRegion)
	{
		CGMobileRegionEndReq msg = new CGMobileRegionEndReq();
		msg.rgnID = uiRegion;

        // On timeout, Update sets resendFlag on this stored message before the overtime log. With
        // no callback, nothing sends it again automatically.
        SafeSendMsg(msg, false, (uint)(NetCmdRegistNRC.NET_GC_MOBILE_REGION_END_RESP), 3.0f);

        Logger.Log("[Region] Send region end:"+uiRegion);
	}
	#endregion

    //////////////////////////////////////////////////////////////////////////
    //聊天


    public static void SendChat( string strContent )
    {
        // Always a common-channel chat with empty source and target names; the content is passed
        // through as given.
        CGChat msg          = new CGChat();
        msg.srcName         = string.Empty;
        msg.tgtName         = string.Empty;
        msg.chatType        = (int)E_ChatType.ECT_Common;
        msg.chatCont        = strContent;

        _SendMsg( msg, false );
    }



    //////////////////////////////////////////////////////////////////////////

    public static void SendGetTowerInfoReq()
    {
        CGGetTowerInfoReq msg   = new CGGetTowerInfoReq();
        // The tower info request is tracked by SafeSendMsg against the tower info response and
        // shows the loading UI.
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_GET_TOWER_INFO_RESPONSE ), 3.0f );  
    }


    public static void SendAddFullTowerEnergyReq()
    {
        CGMobileAddFullTowerEnergyReq msg   =   new CGMobileAddFullTowerEnergyReq();
        _SendMsg( msg, true );
    }

    
    public static void SendReqTowerBattlePVE( uint uiFloor )
    {
        // The tower PVE level is looked up by type. The floor is stored on the local tower info,
        // if present, before the copy request, so it is set even if the request is then throttled.
        LevelConfig cfg = LevelConfigManager.Instance().GetLevelConfigByLevelType( ELevelType.TowerPVE );
        if ( cfg != null )
        {
            if ( null != TowerInfo.Instance().LocalTowerInfo )
            {
                TowerInfo.Instance().LocalTowerInfo.uiPVEBattleFloor = uiFloor;
            }
            // Enters as a non-solo copy with every other option at its default value.
            SendEnterCopyRequest( (uint)cfg.ID,false,false,0,false,false,false,0,EMobileCopyDiffcult.ECopyDiffcultNormal,1);
        }
        else
        {
            Logger.LogError( "Failed to find Tower Level Config." );
        }
    }

    public static void SendChallengeTowerReq( uint uiFloor )
    {
        CGChallengeTowerReq msg     = new CGChallengeTowerReq();
        msg.completeFloor           = uiFloor;

        _SendMsg( msg, true );
    }

    public static void SendCompleteFloorReq( uint uiFloor )
    {
        CGCompleteFloorReq msg          =   new CGCompleteFloorReq();
        msg.completeFloor               =   uiFloor;
        // Floor completion waits 3 seconds for the complete-floor response.
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_COMPLETE_FLOOR_RES ), 3.0f );
    }

    public static void SendReportedEnterNextTower( int iFloor )
    {
        CGReportedEnterNextTower msg    =   new CGReportedEnterNextTower();
        _SendMsg( msg, false );

    }

    public static void SendGetTowerReword( bool bPVE, int iMultiple )
    {
        // bPVE chooses between the one-button reward message and the occupy reward message; both
        // carry the multiple as uint.
        if ( bPVE )
        {
            CGOneButtonGetTowerReward msg   = new CGOneButtonGetTowerReward();
            msg.Multiple                    = (uint)iMultiple;
            _SendMsg( msg, true );
        }
        else
        {
            CGOccupyTowerRewardReq msg      = new CGOccupyTowerRewardReq();
            msg.rewardMultiple              = (uint)iMultiple;
            _SendMsg( msg, true );
        }
    }

    public static void SendTowerBuffReq( uint uiBuffNo )
    {
        CGMobileTowerBufReq msg = new CGMobileTowerBufReq();
        msg.bufNo = uiBuffNo;
        _SendMsg( msg, true );
    }

    public static void SendTowerFloorReset( uint uiRegionID )
    {
        CGTowerFloorReset msg           =   new CGTowerFloorReset();
        msg.rgnID                       =   uiRegionID;
        _SendMsg( msg, true );
    }

    //////////////////////////////////////////////////////////////////////////
    // 任务

    //请求领取任务
    public static void SendAcceptTaskRequest( uint uiTaskID )
    {
        CGMobileTaskReq msg 	=   new CGMobileTaskReq();
        msg.taskID            	=   uiTaskID;
        // Accept and submit share CGMobileTaskReq and differ only in reqType.
        msg.reqType          	=   (int)( CGMobileTaskReq.EReqType.Accept );
        _SendMsg( msg, true );

    }

    //请求提交任务
	public static void SendSubmitTaskRequest(uint uiTaskID)
	{
		CGMobileTaskReq msg 	=   new CGMobileTaskReq();
        msg.taskID            	=   uiTaskID;
        msg.reqType          	=   (int)( CGMobileTaskReq.EReqType.Submit );
        _SendMsg( msg, true );

	}

    //////////////////////////////////////////////////////////////////////////
    //
    
    public static void SendGetAbyssLevelReq()
    {
        CGGetAbyssLevelReq msg = new CGGetAbyssLevelReq();
        // The abyss level request is tracked against its response with a 3-second timeout.
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_GET_ABYSS_LEVEL_RESP ), 3.0f );
    }

    public static void SendPassAbyssLevelReq( uint uiLevelIndex, bool bSweep, uint uiPower, bool bSuccess )
    {
        CGPassAbyssLevelReq msg     =   new CGPassAbyssLevelReq();
        msg.levelIndex              =   uiLevelIndex;
        msg.sweep                   =   bSweep;
        msg.fightNum                =   uiPower;
		msg.isSuccess				=	bSuccess;
        _SendMsg( msg, true );
    }

    public static void SendRefreshAbyssLevelReq( bool bFirstToday, uint[] arrLevels )
    {
        CGRefreshAbyssLevelReq msg      =   new CGRefreshAbyssLevelReq();
        msg.first                       =   bFirstToday;
        msg.newLevelID                  =   arrLevels;
        _SendMsg( msg, true );
    }

    public static void SendGetAbyssLevelRewardReq( uint uiLevelIndex )
    {
        CGGetAbyssLevelRewardReq msg    =   new CGGetAbyssLevelRewardReq();
        msg.levelIndex                  =   uiLevelIndex;

        _SendMsg( msg, true );
    }

    //////////////////////////////////////////////////////////////////////////
    // Union Copy.

    public static void SendUnionBossInfoReq( uint uiUnionID )
    {
        CGMobileUnionBossInfoReq msg    =   new CGMobileUnionBossInfoReq();
        msg.selfUnionID                 =   uiUnionID;
        _SendMsg( msg, true );
    }

    public static void SendUnionBossFightingReq( uint uiBossIndex, uint uiUseUnionMoney )
    {
        CGMobileUnionBossFightingReq msg    =   new CGMobileUnionBossFightingReq();
        msg.bossIndex                       =   uiBossIndex;
        msg.useUnionMoney                   =   uiUseUnionMoney;

        _SendMsg( msg, true );
    }

    public static void SendUnionBossFightingBuffBuyReq( uint uiBuff1, uint uiBuff2, uint uiUseCrystal )
    {
        CGMobileUnionBossFightingBuffBuyReq msg  =   new CGMobileUnionBossFightingBuffBuyReq();
        msg.buff1TypeID                          =   uiBuff1;
        msg.buff2TypeID                          =   uiBuff2;
        msg.useCrystal                           =   uiUseCrystal;
        _SendMsg( msg, true );  
    }

    //////////////////////////////////////////////////////////////////////////
    //公会战

    //公会战快速入口
    public static void SendUnionFightQuickEnterReq()
    {
        CGMobileUnionFightQuickEntryReq msg = new CGMobileUnionFightQuickEntryReq();
        _SendMsg( msg, true );
    }

    //请求获取自己公会的领地信息
    public static void SendUnionGetManorInfoReq()
    {
        CGMobileUnionGetManorInfoReq msg    =   new CGMobileUnionGetManorInfoReq();
        _SendMsg( msg, true );
    }

    public static void SendUnionBidReq(int iManorID, uint uiMoney)
    {
        CGMobileUnionBidReq msg = new CGMobileUnionBidReq();
        msg.manorId = (uint)iManorID;
        msg.bidUnionMoney = uiMoney;
        _SendMsg(msg, true);
    }

    public static void SendUnionGetBidListReq(int iManorID)
    {
        CGMobileUnionGetBidListReq msg = new CGMobileUnionGetBidListReq();
        msg.manorId = (uint)iManorID;
        _SendMsg(msg, true);
    }

    //请求占领领地对战信息
    public static void SendUnionGetFightInfoReq(int iManorID)
    {
        CGMobileUnionGetFightInfoReq msg = new CGMobileUnionGetFightInfoReq();
        // The manor ID is narrowed to a byte, so values above 255 wrap: 300 would become 44. This
        // request is sent without the loading UI.
        msg.manorId = (byte)iManorID;
        _SendMsg(msg, false);
    }

    //请求攻打对手
    public static void SendUnionFightReq(int iFightID)
    {
        CGMobileUnionFightReq msg = new CGMobileUnionFightReq();
        msg.fightId = (byte)iFightID;
        _SendMsg(msg, true);
    }

    //请求自己帮会信息
    public static void SendMobileSelfUnionInfoReq()
    {
        CGMobileSelfUnionInfoReq msg = new CGMobileSelfUnionInfoReq();
        _SendMsg(msg, true);
    }

    //领取奖励
    public static void SendRequestGetManorAward(int iManorID)
    {
        CGMobileUnionFightPickRewardReq msg = new CGMobileUnionFightPickRewardReq();
        msg.manorId = (byte)iManorID;
        _SendMsg(msg, true);
    }

	//////////////////////////////////////////////////////////////////////////
	// 超级BOSS

    public static void SendWorldBossListReq()
    {
        CG_Mobile_GetWorldBossListReq msg = new CG_Mobile_GetWorldBossListReq();
        _SendMsg(msg, true);
    }

    public static void SendJoinWorldBossFiightReq(uint uiBossID)
    {
        CG_Mobile_JoinWorldBossFightReq msg   = new CG_Mobile_JoinWorldBossFightReq();
        // The boss ID is cast to int for the message field.
        msg.worldBossId = (int)uiBossID;
        _SendMsg(msg, true);
    }

    public static void SendWorldBossBuyBuffReq(bool bCoinOrCristal)
    {
        CG_Mobile_BossBuyBuffReq msg = new CG_Mobile_BossBuyBuffReq();
        // true sends useGoldCoin = 1, false sends 0.
        msg.useGoldCoin = bCoinOrCristal ? 1 : 0;
        _SendMsg(msg, true);
    }

    public static void SendReplyWorldBossQuestion(int iQuestionID, bool bRight)
    {
        CG_Mobile_ReplyWorldBossQuestion msg = new CG_Mobile_ReplyWorldBossQuestion();
        msg.isRight = bRight;
        msg.questionId = iQuestionID;
        _SendMsg(msg, false);
    }
    //////////////////////////////////////////////////////////////////////////
    //Guide

    //请求使用金手指
    public static void SendGoldenHandReq(bool init, uint time, bool isFree)
    {
        CGUseGoldenHandReq msg = new CGUseGoldenHandReq();
        msg.init = init;
        msg.useNum = time;
        msg.isFree = isFree;
        _SendMsg(msg, true);
    }


    //////////////////////////////////////////////////////////////////////////
    //评分榜
    //请求战斗力评分榜
    public static void SendFightingRankListReq()
    {
        CGMobileFightingRankListReq msg = new CGMobileFightingRankListReq();
        // Rank lists are requested from page 0.
        msg.pageIndex = 0;
        _SendMsg(msg, true);
    }

    //请求战斗力评分拜访
    public static void SendFightingTargetInfoReq(uint roleRank)
    {
        CGMobileFightingTargetInfoReq msg = new CGMobileFightingTargetInfoReq();
        msg.roleRank = roleRank;
        _SendMsg(msg, true);
    }

    public static void SendFightingSelfRankReq()
    {
        CGMobileFightingSelfRankReq msg = new CGMobileFightingSelfRankReq();
        msg.unusedArg = 0;
        _SendMsg(msg, true);
    }

    public static void SendCGMobileLevelRankListReq()
    {
        CGMobileLevelRankListReq msg = new CGMobileLevelRankListReq();
        msg.pageIndex = 0;
        _SendMsg(msg, true);
    }

	public static void SendCGMobileUnionRankListReq()
    {
		CGMobileUnionRankListReq msg = new CGMobileUnionRankListReq();
        msg.pageIndex = 0;
        _SendMsg(msg, true);
    }
	
    public static void SendCGMobileLevelRankListTargetInfoReq( uint roleRank )
    {
        CGMobileLevelRankListTargetInfoReq msg = new CGMobileLevelRankListTargetInfoReq();
        msg.roleRank = roleRank;
        _SendMsg( msg, true );
    }

    public static void SendCGMobileNewRankListReq( NewRankListType type )
    {
        CGMobileNewRankListReq msg = new CGMobileNewRankListReq();
        // The rank list type is sent as its enum integer.
        msg.rankListType = (int)type;
        _SendMsg(msg, true);
    }

    //////////////////////////////////////////////////////////////////////////
    //全局事件
    public static void SendQueryGlobalEventReq()
    {
        CGMobileQueryGlobalEventReq msg = new CGMobileQueryGlobalEventReq();
        _SendMsg(msg, true);
    }

    public static void SendGetRewardToReachLevelInfo()
    {
        CGGetRewardToReachLevelInfo msg = new CGGetRewardToReachLevelInfo();
        _SendMsg(msg, true);
    }

    public static void SendReceiveReachLevelGiftReq(uint id)
    {
        CGReceiveReachLevelGiftReq msg = new CGReceiveReachLevelGiftReq();
        msg.giftID = id;
        _SendMsg(msg, true);
    }


    public static void SendAddActionPointTimingReq()
    {
        CGAddActionPointTiming msg = new CGAddActionPointTiming();
        _SendMsg(msg, true);
    }

    public static void SendPickItemUpRewardReq(uint id)
    {
        CGMobilePickItemUpRewardReq msg = new CGMobilePickItemUpRewardReq();
        msg.rewardId = id;
        _SendMsg(msg, true);
    }

    public static void SendCGOperateOtherActionReq()
    {
        CGOperateOtherActionReq msg = new CGOperateOtherActionReq();
        _SendMsg(msg, true);
    }

    public static void SendCGGetOperateOtherActionGiftReq(OperateActionTaskType type, uint id)
    {
        CGGetOperateOtherActionGiftReq msg = new CGGetOperateOtherActionGiftReq();
        msg.task = (int)type;
        msg.ID_Config = id;
        _SendMsg(msg, true);
    }

    //////////////////////////////////////////////////////////////////////////
    //VIP

    public static void SendCGMobileVipPickRewardReq(byte vipLevel, bool isDaily)
    {
        CGMobileVipPickRewardReq msg = new CGMobileVipPickRewardReq();
        msg.vipLevel = vipLevel;
        msg.isDailyReward = isDaily;
        _SendMsg(msg, true);
    }

    public static void SendCGQueryRoleVipLvReq(ulong[] roleIds)
    {
        CGQueryRoleVipLvReq msg = new CGQueryRoleVipLvReq();
        msg.roleUIDs = roleIds;
        // Sent without the loading UI.
        _SendMsg(msg, false);
    }

    //////////////////////////////////////////////////////////////////////////
    //等级奖励
    public static void SendOnlineRewardStateReq()
    {
        CGMobileQueryOnlineRewardStateReq msg = new CGMobileQueryOnlineRewardStateReq();
        _SendMsg(msg, true);
    }

    public static void SendGetOnlineRewardReq()
    {
        CGMobileGetOnlineRewardReq msg = new CGMobileGetOnlineRewardReq();
        _SendMsg(msg, true);
    }

    //////////////////////////////////////////////////////////////////////////
    // 七日登录
    public static void SendSignDailySysInfoReq()
    {
        CGGetSignDailySysInfoReq msg = new CGGetSignDailySysInfoReq();
        _SendMsg( msg , true );
    }

    public static void SendGetSignGiftReq()
    {
        CGGetSignGiftReq msg = new CGGetSignGiftReq();
        _SendMsg( msg , true );
    }

    public static void SendCGMobileLockChatLeftTimeReq()
    {
        CGMobileLockChatLeftTimeReq msg = new CGMobileLockChatLeftTimeReq();
        _SendMsg( msg , true );
    }

    public static void SendCGGetLoginSevenGiftStatusReq()
    {
        CGGetLoginSevenGiftStatusReq msg = new CGGetLoginSevenGiftStatusReq() ;
        _SendMsg( msg , true );
    }

    public static void SendCGGetLoginSevenGiftReq( uint id )
    {
        CGGetLoginSevenGiftReq msg = new CGGetLoginSevenGiftReq();
        msg.ID_Config = id;
        _SendMsg( msg , true );
    }
    
    //////////////////////////////////////////////////////////////////////////
    //新手引导
    public static void SendGuideFinish( uint uiGuideID )
    {
        CGMobileGuideFinish msg =   new CGMobileGuideFinish();
        msg.guideID             =   uiGuideID;
        _SendMsg( msg, true );
    }

    public static void SendClientSpaceReq()
    {
    }
    
    public static void SendClientSpaceSaveReq( ClientSpace cliData )
    {
        CGClientSpaceSaveReq msg    =   new CGClientSpaceSaveReq();
        msg.cliData                 =   cliData;
        // Client space saves are forced and shown without the loading UI, so they are sent even
        // during a reconnect.
        _SendMsg( msg, false, true ,true);
    }

    public static void Send5StarReq()
    {
        CGMobile5StarReq msg    =   new CGMobile5StarReq();
        _SendMsg( msg, false, true, true );
    }

	public static void SendMonsterKillProcedure( uint uiCfgID, uint uiInstID, AttackInfo[] arrSrcInfo )
	{
		const int ITEM_NUM = 5;
		// At most five attack entries are copied: an array of 7 sends entries 0–4, and an empty
		// array sends none.
		int itemNum = Mathf.Min( arrSrcInfo.Length, ITEM_NUM );

		CGMobileKillProcedure msg =   new CGMobileKillProcedure();
		msg.monsterTypeID         =   uiCfgID;
		msg.monsterInsID          =   uiInstID;
		for ( int i = 0; i < itemNum; ++i )
		{
		    msg.atkInfo[i]          =   arrSrcInfo[i];
		}

		// All optional parameters keep their defaults: loading UI shown, not forced, queued on
		// failure.
		_SendMsg( msg );
	}

	
    //消息发送队列。
    private static List<CGNewLogicEffectReq>             m_listNewLogicEffectReq     = new List<CGNewLogicEffectReq>() ;  // 玩家技能使用的数据包
    /// <summary>
    /// Starts false and is set by the first Update, which returns before draining effects; later
    /// Updates batch the queued effect requests.
    /// </summary>
    private static bool                                  ms_bSendEffectReq           = false;

    //////////////////////////////////////////////////////////////////////////
    // 断线重连消息发送队列，两个句容：1、已经成功发送但没有收到回复的消息；2、发送失败的消息。

    // 第一个句容。已经成功发送但没有收到回复的消息。为每一个消息实现了超时机制。只要没有收到回复，就一直发送。
    public class stSafeMsg
    {
        /// <summary>
        /// The exact message object that was sent, kept so Update can patch it on timeout.
        /// </summary>
        public MsgBase msg; 
        /// <summary>
        /// Response command ID that OnReceiveMsg matches to retire this entry.
        /// </summary>
        public uint uiRstMsgID;
        /// <summary>
        /// Timeout in seconds, compared against fElapsed.
        /// </summary>
        public float fOverTime;
        /// <summary>
        /// Seconds accumulated by Update, only while connected and not reconnecting.
        /// </summary>
        public float fElapsed;
        /// <summary>
        /// Called with the request's command ID on timeout; when null, the timeout is only logged.
        /// </summary>
        public OnSendMessgeOvertime callback;
        public bool bForce;
    }

    /// <summary>
    /// Receives the command ID read from the timed-out message's header, widened from ushort.
    /// </summary>
    public delegate void OnSendMessgeOvertime( uint uiMsgID );

     //////////////////////////////////////////////////////////////////////////
    //helper Actor
    private static bool _ShouldSendNewLogic( uint uiActorID, out Actor caster )
    {
        //  only monster and pet and local player will syn logic.
        Actor CastActor = ActorManager.Instance().FindActor( uiActorID );
        // caster is assigned before any check, so callers get the found actor, or null, even when
        // false is returned.
        caster = CastActor;
        if ( CastActor == null )
        {
            return false;
        }

        // The local player always syncs. In world-boss and union-boss levels, other players sync
        // only when they are AIRemote clones of the local player. In other levels they sync when
        // LocalControl is set.
        if ( CastActor.ActorType == EActorType.Player )
        {
            if ( CastActor.PlayerType == EPlayerType.Local )
            {
                return true;
            }
            else
            {
                if ( GameStatePlay.Instance().GetLevelType() == ELevelType.WorldBoss
				    || GameStatePlay.Instance().GetLevelType() == ELevelType.UnionBoss )
                {
                    if ( CastActor.PlayerType == EPlayerType.AIRemote )
                    {
                        AIRemotePlayer airemoteCaster = CastActor as AIRemotePlayer;
                        if ( null != airemoteCaster.CloneMaster && airemoteCaster.CloneMaster.PlayerType == EPlayerType.Local )
                        {
                            return true;
                        }
                    }

                    return false;
                }
                else
                {
                    return CastActor.LocalControl;
                }
            }
        }
        else if ( CastActor.ActorType == EActorType.Pet )
        {
            // A pet without a master syncs; otherwise its master decides by the same rules. The
            // out value from the recursive call is discarded, so caster stays the pet.
            Pet pet = CastActor as Pet;
			Actor tempcaster;
            if ( pet.Master == null ) return true;
			return _ShouldSendNewLogic(pet.Master.ID, out tempcaster);
        }
        else if ( CastActor.ActorType == EActorType.Monster )
        {
            // Monsters always pass here; SendNewLogicSkillReq drops them in boss levels.
            return true;
        }

        return false;
    }

    public static void SendNewLogicSkillReq( uint uiActorID, uint uiSkillID, 
        uint uiSection, Vector3 position, float fYaw )
    {
        // New-logic skill requests are sent only while the server controls the level.
        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }

        // 这个通用流程应该要写一个类。
        Actor CastActor = null;
        if ( _ShouldSendNewLogic( uiActorID, out CastActor ) == false )
        {
            return;
        }

        if ( GameInfo.Instance().LevelType == ELevelType.WorldBoss
		    || GameInfo.Instance().LevelType == ELevelType.UnionBoss )
        {
            // In world-boss and union-boss levels, monster skill casts are not sent.
            CastActor = ActorManager.Instance().FindActor( uiActorID );
            if ( CastActor.ActorType == EActorType.Monster )
            {
                return;
            }
        }

        // 通用流程。
        ReactSkillConfig skillConfig     = SkillConfigManager.Instance().GetSkillConfig( uiSkillID );
        if ( skillConfig == null )
        {
            return;
        }

        // skillFlag bits: bit 1 is set when the caster is a clone (the user ID becomes the
        // master's), bit 0 for a normal attack, and bit 2 for a native skill. A clone's normal
        // attack gives 1 | 2 = 3.
        CGNewLogicSkillReq msg = new CGNewLogicSkillReq();
        msg.skillUserID = uiActorID;
        if ( CastActor.CloneMaster != null )
        {
            msg.skillUserID = CastActor.CloneMaster.ID;
            msg.skillFlag |= ( 1 << 1 );
        }
        else
        {
            msg.skillUserID = uiActorID;
        }
        msg.skillTypeID = (ushort)uiSkillID;
        if ( skillConfig.IsNormalAttack )
        {
            msg.skillFlag |= ( 1 << 0 );
        }
        if ( skillConfig.NativeSkill )
        {
            msg.skillFlag |= ( 1 << 2 );
        }

        msg.sectionID = uiSection;

        // Position and yaw use the same ×100 and 0–65535 encoding as SendMove; speed is 0.
        MComm.CommIns.GetSrvTick( ref msg.skillStartTime );
        msg.moveInfo.stPt.vecX	 =	(int)( position.x * 100 );
        msg.moveInfo.stPt.vecY   =	(int)( position.y * 100 );
        msg.moveInfo.stPt.vecZ	 =	(int)( position.z * 100 );
        msg.moveInfo.direction	 =	(ushort)( fYaw / 360.0f * 65535 );
        msg.moveInfo.speed	     =	0;
		msg.isAuto		= GameInfo.Instance().AutoFightType != E_AutoBattle_Type.Inacitve;
        _SendMsg( msg,false );

    }

    public static void SendNewLogicEffectReq( uint uiActorID, uint uiTargetID, uint uiSkillID, ushort usHitState, ushort usHitDirection )
    {
        // Effect requests are not sent here. They are appended to m_listNewLogicEffectReq and sent
        // by the next Update, batched when more than one is pending.
        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }
        
        Actor CastActor = null;
        if ( _ShouldSendNewLogic( uiActorID, out CastActor ) == false )
        {
            return;
        }
        Actor TargetActor = ActorManager.Instance().FindActor( uiTargetID );
		// Effects on a missing target or on a clone are dropped.
		if (TargetActor == null || TargetActor.CloneMaster != null )
        {
            return;
        }

        // 通用流程。
        ReactSkillConfig skillConfig     = SkillConfigManager.Instance().GetSkillConfig( uiSkillID );
        if ( skillConfig == null )
        {
            return;
        }

        CGNewLogicEffectReq msg = new CGNewLogicEffectReq();
        // The server tick is stamped at queue time; a batched array gets its own tick when Update
        // builds it.
        MComm.CommIns.GetSrvTick( ref msg.effectTime );

        // A clone caster is reported as its master, with isSkillUserShadow set to true.
        if ( CastActor.CloneMaster != null )
        {
            msg.effectInfo.skillUserID      =   CastActor.CloneMaster.ID;
            msg.effectInfo.isSkillUserShadow = true;
        }
        else
        {
            msg.effectInfo.skillUserID      =   uiActorID;
            msg.effectInfo.isSkillUserShadow = false;
        }
        msg.effectInfo.targeterID       =   uiTargetID;
        msg.effectInfo.skillTypeID      =   (ushort)uiSkillID;
        msg.effectInfo.hitState         =   usHitState;
        msg.effectInfo.hitDirection     =   usHitDirection;
        msg.effectInfo.isNormalSkill    =   skillConfig.IsNormalAttack;
        // The current max combo count rides with each queued effect; arrays take a fresh value at
        // send time.
        msg.curMaxContHitNum            =   LevelStatistics.Instance().MaxHit;
        //  fill petTypeID for pet
        if ( TargetActor.ActorType == EActorType.Pet )
        {
            // Pet targets also carry their config type ID when the pet has a config.
            Pet pet = TargetActor as Pet;
            if ( pet.PetCfg != null )
            {
                msg.effectInfo.petTypeID = (ushort)pet.PetCfg.id;   
            }
        }

        m_listNewLogicEffectReq.Add( msg );
    }

    public static void SendNewLogicBuffReq( uint uiActorID, uint uiTargetID, uint uiSkillID, int iBuffIdx )
    {

        if ( GameInfo.Instance().IsServerControl == false )
        {
            return;
        }

        Actor CastActor   = null;
        if ( _ShouldSendNewLogic( uiActorID, out CastActor ) == false )
        {
            return;
        }
        Actor TargetActor = ActorManager.Instance().FindActor( uiTargetID );
        // Unlike effect requests, a buff with a missing target is still sent; only clone targets
        // are skipped.
        if ( TargetActor != null && TargetActor.CloneMaster != null )
        {
            return;
        }
        // 通用流程。
        ReactSkillConfig skillConfig     = SkillConfigManager.Instance().GetSkillConfig( uiSkillID );
        if ( skillConfig == null )
        {
            return;
        }

        CGNewLogicBuffReq msg = new CGNewLogicBuffReq();
        if ( CastActor.CloneMaster == null )
        {
            msg.skillIssuerID   =   uiActorID;
        }
        else
        {
            msg.skillIssuerID   = CastActor.CloneMaster.ID;
        }

        msg.targetID        =   uiTargetID;
        msg.skillTypeID     =   (ushort)uiSkillID;
        msg.isNormalSkill   =   skillConfig.IsNormalAttack;
        msg.buffIndex       =   (ushort)iBuffIdx;
        _SendMsg( msg, false );
    }

    // 客户端计算经验包。
    public static void SendIncopyMoneyExpGainReq( uint uiMoney, uint uiExp )
    {
        // Client-computed money and exp are sent with no solo or server-control check.
        CGIncopyMoneyExpGainReq msg     =   new CGIncopyMoneyExpGainReq();
        msg.moneyNum                    =   uiMoney;
        msg.expNum                      =   uiExp;

        _SendMsg( msg, false );
    }

    //客户端击杀跑环任务计数包。
    public static void SendIncopyKillTaskMonsterReq( uint uiTaskCfgID, uint uiMonsterCfgID, uint uiMonsterInstID )
    {
        CGIncopyKillTaskMonsterReq msg  =   new CGIncopyKillTaskMonsterReq();
        msg.taskTypeID                  =   uiTaskCfgID;
        msg.monsterTypeID               =   uiMonsterCfgID;
        msg.monsterInsID                =   uiMonsterInstID;

        _SendMsg( msg, false );
    }

	public static void SendRgnHurt( int iHurtHP )
	{
		CGNewLogicRgnHurt msg           = new CGNewLogicRgnHurt();
		// An iHurtHP of 50 is sent as rgnChgHp -50.
		msg.rgnChgHp                    = ( -iHurtHP ); //发往服务器的时候要发个负数

		_SendMsg( msg, false );
	}
    
    //获取该玩家属性的详细消息
    public static void SendPropertyInfoReq( uint uiInstID, uint uiGroup )
    {
        CGPropertyInfo msg              =   new CGPropertyInfo();
        msg.insID                       =   uiInstID;
        msg.propGroup                   =   uiGroup;

        // Sent with the default options.
        _SendMsg( msg );
    }

    public static void SendReturnToRoleSelect()
    {
        CGReturnToRoleSelect msg        =   new CGReturnToRoleSelect();
        _SendMsg( msg, true );
    }

    //////////////////////////////////////////////////////////////////////////
    //挖矿

    public static void SendScoopMineSysReq()
    {
        CGScoopMineSysReq msg   =   new CGScoopMineSysReq();
        _SendMsg( msg, true );
    }

    public static void SendStartScoopMineReq()
    {
        CGStartScoopMineReq msg =   new CGStartScoopMineReq();
        _SendMsg( msg, true );
    }

	public static void SendGetMineRewarReq(bool getGeneralReward, bool consumeCrystal)
	{
		CGGetMineRewardReq msg  =   new CGGetMineRewardReq();
		msg.getGeneralReward	=	getGeneralReward;
		msg.consumeCrystal		=	consumeCrystal;
		_SendMsg( msg, true );
	}

    //挖矿Buff
    public static void SendCGUseScoopMineBuffReq()
    {
        CGUseScoopMineBuffReq msg = new CGUseScoopMineBuffReq();
        _SendMsg(msg, true);
    }

    //////////////////////////////////////////////////////////////////////////
    //血色堡垒

    public static void SendGetBloodyCastleInfoReq()
    {
        CGGetBloodyCastleInfoReq msg = new CGGetBloodyCastleInfoReq();
        _SendMsg(msg, true );
    }

    public static void SendBloodyCastleStartMatchReq()
    {
        CGBloodyCastleStartMatchReq msg = new CGBloodyCastleStartMatchReq();
        _SendMsg( msg , true );
    }

    public static void SendBloodyCastleCancelMatchReq()
    {
        CGBloodyCastleCancelMatchReq msg = new CGBloodyCastleCancelMatchReq();
        _SendMsg( msg , true );
    }

    public static void SendBloodyCastleGetRewardReq()
    {
        CGBloodyCastleForceGetRewardReq msg = new CGBloodyCastleForceGetRewardReq();
        _SendMsg( msg , true );  
    }

    public static void SendSoloEnterBloodyCastleReq()
    {
        CGSoloEnterBloodyCastleReq msg = new CGSoloEnterBloodyCastleReq();
        _SendMsg(msg, true);
    }

    //////////////////////////////////////////////////////////////////////////
    // PVP

    public static void SendPVPInfoReq()
    {
        CGMobilePvpInfoReq msg = new CGMobilePvpInfoReq();
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_MOBILE_PVP_INFO_RESP ), 3.0f );
    }

    public static void SendPVPGetPrizeReq( int iSection, bool isInGroup = false )
    {
        CGMobilePvpGetPrizeReq msg = new CGMobilePvpGetPrizeReq();
        msg.rankSection = iSection;
        // isInGroup true sends 0 and false sends 1, the inverse of the bool.
        msg.crossGroupOrInGroup = (isInGroup ? 0 : 1);
        _SendMsg( msg, true );
    }

    public static void SendPVPRankListReq( int iRankIdx )
    {
        CGMobilePvpRankListReq msg  =   new CGMobilePvpRankListReq();
        msg.rankSection             =   iRankIdx;
        _SendMsg( msg, true );
    }

    public static void SendPVPBuyChallengeNumber( int iNum )
    {
        CGAddPvpChallengeNum msg = new CGAddPvpChallengeNum();
        _SendMsg( msg, true );
    }

    public static void SendPvpSoloFightRst( bool bWin )
    {
        CGPvpSoloFightRst msg = new CGPvpSoloFightRst();
        msg.isWin = bWin;
        // The solo PVP result is forced without the loading UI.
        _SendMsg( msg, false ,true);
    }

    public static void SendNormalAtkCompleteReq( int atkIdx, int times )
    {
        CGMobileNormalAttackCompleteRpt msg = new CGMobileNormalAttackCompleteRpt();
        msg.normalAttackIndex = atkIdx;
        msg.curTimes = times;
        _SendMsg( msg, false );
    }
    

    //////////////////////////////////////////////////////////////////////////
    // 恶魔广场

	public static void SendDevilSquareInfoReq()
	{
        CGMobileGetDevilSquareInfoReq msg = new CGMobileGetDevilSquareInfoReq();
        _SendMsg( msg, true,false,true );
	}

    public static void SendDevilSquareFightReq()
    {
        LevelConfig cfg = LevelConfigManager.Instance().GetLevelConfigByLevelType( ELevelType.DevilSquare );
        if ( null == cfg )
        {
            Logger.LogError( "关卡配置中找不到恶魔广场配置。" );
            return;
        }

        // Devil Square is entered as a solo copy through the same throttled request, so IsSolo
        // becomes true.
        SendEnterCopyRequest( (uint)cfg.ID, true, false, 0, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1 );
    }

	public static void SendDevilSquareBuyTimesReq()
	{
        CGMobileDevilSquareBuyTimesReq msg = new CGMobileDevilSquareBuyTimesReq();
        _SendMsg( msg, true );
	}

    public static void SendDevilSquareForceGetRewardReq()
    {
        CGMobileDevilSquareForceGetRewardReq msg = new CGMobileDevilSquareForceGetRewardReq();
        // Waits 3 seconds for the forced-reward response, with the loading UI.
        SafeSendMsg( msg, true, ( uint )( NetCmdRegistNRC.NET_GC_MOBILE_DEVIL_SQUARE_FORCE_GET_REWARD_RESP ), 3.0f );   
    }

    // 恶魔广场用于同步给后台的怪物数据。
    public static void SendDevilSquareSyncMonsterReq()
    {
        CGMobileDevilSquareSyncMonsterReq msg =   new CGMobileDevilSquareSyncMonsterReq();
        _SendMsg( msg );
    }

    public static void SendCGQueryRankCenterTokenReq()
    {
        CGQueryRankCenterTokenReq msg       =   new CGQueryRankCenterTokenReq();
        // Sent through SendMsg, so a failure is queued; no loading UI.
        SendMsg( msg, false );
    }

    public static void SendCGRankCenterSendHeartReq( string openId, ulong roleId )
    {
        CGRankCenterSendHeartReq msg    =   new CGRankCenterSendHeartReq();
        msg.openID                      =   openId;
        msg.playerUID                   =   roleId;

        // The heart messages use default options, so a failure queues them, but ResendFailedMsg
        // discards these commands instead of resending them.
        _SendMsg( msg );
    }

    public static void SendCGRankCenterRecvHeartReq( string openId, ulong roleId )
    {
        CGRankCenterRecvHeartReq msg    =   new CGRankCenterRecvHeartReq();
        msg.openID                      =   openId;
        msg.playerUID                   =   roleId;

        _SendMsg( msg );
    }

    public static void SendCGQueryRecvHeartInfoReq()
    {
        CGQueryRecvHeartInfoReq msg    =   new CGQueryRecvHeartInfoReq();
        _SendMsg( msg );
    }

    public static void SendCGGetFriendListReq()
    {
        // The friend list request is followed by the received action point info request in the
        // same call.
        CGGetFriendListReq msg = new CGGetFriendListReq();
        _SendMsg(msg, true);

        CGGetFriendRecvAPInfoReq msg2 = new CGGetFriendRecvAPInfoReq();
        _SendMsg(msg2, true);
    }

    public static void SendCGAddFriendReq( ulong targetId )
    {
        CGAddFriendReq msg  =   new CGAddFriendReq();
        msg.targetId        =   targetId;
        _SendMsg( msg, true );
    }

    public static void SendCGAgreeFriendReq( ulong targetId, bool isAgree )
    {
        CGAgreeFriendReq msg    =   new CGAgreeFriendReq();
        msg.targetId            =   targetId;
        msg.isagree             =   isAgree;
        _SendMsg( msg, true );
    }

    public static void SendCGDelFriendReq( ulong targetId )
    {
        CGDelFriendReq msg      =   new CGDelFriendReq();
        msg.targetId            =   targetId;
        _SendMsg( msg, true );
    }

    public static void SendCGGetFriendDetailInfoReq( ulong targetId )
    {
        CGGetFriendDetailInfoReq msg    =   new CGGetFriendDetailInfoReq();
        msg.targetId                    =   targetId;
        _SendMsg( msg, true );
    }

    public static void SendCGSaveQQOrWXPortraitReq( string url )
    {
    }

    ////////////////////////////////Recharge///////////

    public static void SendCGGetRechargeListReq()
    {
        CGGetRechargeListReq msg = new CGGetRechargeListReq();
        // isios is always false in this request.
        msg.isios = false;

        _SendMsg( msg, true );
    }

    public static void SendCGGetRechargeSysInfoReq()
    {
        CGGetRechargeSysInfoReq msg = new CGGetRechargeSysInfoReq();
        _SendMsg(msg, true);
    }

    public static void SendCGBeforeRechargeNoti( uint cardID )
    {
        CGBeforeRechargeNoti msg = new CGBeforeRechargeNoti();
        // Only the first byte of BitConverter's machine-order bytes is kept. That is the low byte
        // on little-endian platforms, so cardID 260 becomes 4.
        msg.cardID = System.BitConverter.GetBytes( cardID )[0];

        _SendMsg( msg, false );

    }

    public static void SendCGRefreshBalanceReq( string orderID, uint cardID, uint cardtype, string paymenttype )
    {
        CGRefreshBalanceReq msg = new CGRefreshBalanceReq();
        msg.orderID = orderID;
        msg.cardID = cardID;
        msg.cardType = cardtype;
        msg.paymentType = paymenttype;
        // The remaining verification strings are sent empty.
        msg.nonce = string.Empty;
        msg.paymentSeq = string.Empty;
        msg.signData = string.Empty;
        msg.signature = string.Empty;

        _SendMsg( msg, false );
    }

    public static void SendCGPickFristRechargeRewardReq( int day )
    {
        CGPickFristRechargeRewardReq msg = new CGPickFristRechargeRewardReq();
        // The day is narrowed to ushort.
        msg.day = (ushort)day;
        _SendMsg(msg, true);
    }

    public static void SendCGPickMonthCardRewardReq()
    {
        CGPickMonthCardRewardReq msg = new CGPickMonthCardRewardReq();
        _SendMsg(msg, true);
    }


    public static void SendCGStartWingCountDownReq()
    {
        CGStartWingCountDownReq msg = new CGStartWingCountDownReq();
        _SendMsg(msg, true);
    }

    public static void SendCGGoldenHallInfoReq()
    {
        CGGoldenHallInfoReq msg = new CGGoldenHallInfoReq();
        // The local player's role UID is attached from GameInfo.
        msg.selfRoleUID = GameInfo.LocalPlayerID;
        _SendMsg(msg , true);
    }

	//////////////////////////////////////////////////////////////////////////
	// 金殿

	public static void SendGoldenHallUseThunderReq()
	{
		CGGoldenHallUseThunderReq msg = new CGGoldenHallUseThunderReq();
		_SendMsg( msg, true );
	}

	public static void SendGoldenHallThunderInfoReq()
	{
		CGGoldenHallThunderInfoReq msg = new CGGoldenHallThunderInfoReq();
		_SendMsg( msg, true );
	}

    //////////////////////////////////////////////////////////////////////////
    // Item.

    public static void SendCGItemCastReq( int region, int slot )
    {
        CGItemCastReq msg = new CGItemCastReq();
        msg.region  = region;
        // The slot is narrowed to a byte.
        msg.slot    = (byte)slot;

        _SendMsg( msg, true );
    }

    //////////////////////////////////////////////////////////////////////////
    // 新版寻宝
    public static void SendCGMobileDrawGoldenHallBoxReq( int boxType, int times )
    {
        CGMobileDrawGoldenHallBoxReq msg = new CGMobileDrawGoldenHallBoxReq();
        msg.boxType = boxType;
        // The draw count is narrowed to a byte, so 256 would become 0.
        msg.requestNum = (byte)times;
        _SendMsg( msg, true );
    }

    public static void SendCGMobileGoldenHallBoxBaseInfoReq()
    {
        CGMobileGoldenHallBoxBaseInfoReq msg = new CGMobileGoldenHallBoxBaseInfoReq();
        _SendMsg( msg, true );
    }

	//////////////////////////////////////////////////////////////////////////
	//充值活动团购
	public static void GetOperationActionTaskInfoReq()
	{
        CGGetOperationActionTaskInfoReq msg = new CGGetOperationActionTaskInfoReq();
        // After the safe send is issued, the GUI event handler is told the request went out.
        SafeSendMsg( msg, true, (uint)( NetCmdRegistNRC.NET_GC_GET_OPERATIONAL_ACTION_TASK_RESPONSE ), 3.0f );
        GUIGlobalEventHandler.Instance().SetExchangeInMainUISendRequeset();
	}
	public static void GetRechargePointExchangeItemReq(byte index, uint usePoint, uint itemID)
	{
		CGRechargePointExchangeItemReq msg = new CGRechargePointExchangeItemReq();
		msg.index = index;
		msg.usePoint = usePoint;
		msg.itemID = itemID;
		_SendMsg(msg, true);
		
	}

	//////////////////////////////////////////////////////////////////////////
	// 嘉年华
	public static void CarnivalGetTaskListReq()
	{
        CGCarnivalGetTaskListReq msg = new CGCarnivalGetTaskListReq();
        // Sent with the default options through SendMsg.
        SendMsg( msg );
	}

    // 发送失败的消息。
    private static Queue<MsgBase>          ms_queFailedMsg   =   new Queue<MsgBase>();
    /// <summary>
    /// Scratch buffer handed to MsgHead.TryGetMsgHead by GetMsgCmd; every call reuses the same 1024
    /// bytes.
    /// </summary>
    private static byte[]                  dumpBuff          =   new byte[1024];

    // 专用于发送等待返回的消息。
    private static List<stSafeMsg>         m_listSafeMsg     =   new List<stSafeMsg>();

    public static void Update()
    {
        // Timeouts advance only while connected and not reconnecting, so time spent disconnected
        // does not count toward fOverTime.
        if ( MComm.CommIns.IsConnected() && !TSingleton<Reconnector>.Instance().IsInConnect() )
        {
            for ( int i = 0; i < m_listSafeMsg.Count; i++ )
            {
                m_listSafeMsg[i].fElapsed += Time.deltaTime;
                // At most one timed-out entry is handled per frame: it is removed, possibly
                // patched, its callback or the log runs, and the loop breaks.
                if ( m_listSafeMsg[i].fElapsed >= m_listSafeMsg[i].fOverTime )
                {
                    stSafeMsg s = m_listSafeMsg[i];

                    m_listSafeMsg.RemoveAt( i );

                    ushort uMsgID = GetMsgCmd( s.msg );

                    // A timed-out region-end request gets resendFlag set on the stored message
                    // object.
                    if ( uMsgID == ( ushort )( NetCmdRegistNRC.NET_CG_MOBILE_REGION_END_REQ ) )  //   1409
                    {
                        CGMobileRegionEndReq msg = s.msg as CGMobileRegionEndReq;
                        if ( null != msg )
                        {
                            msg.resendFlag = true;
                        }
                    }
                    else if ( uMsgID == ( ushort )( NetCmdRegistNRC.NET_CG_MOBILE_COPY_BOSS_DIE_REQUEST ) )  //1400
                    {
                        // A timed-out boss-die request gets the local player's ID as the killer.
                        CGMobileCopyBossDie msg = s.msg as CGMobileCopyBossDie;
                        if ( null != msg )
                        {
                            msg.killerInsID = MyPlayerInfo.Instance().ID;
                        }
                    }

                    // The entry is not re-added; any retry is up to the callback, which in
                    // SendActorDie's case sends again.
                    if ( null != s.callback )
                    {
                        s.callback( uMsgID );
                    }
                    else
                    {
                        SendMsgOverTimeCallback( uMsgID );
                    }

                    break;
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // 特效发送逻辑
        if ( false == ms_bSendEffectReq )
        {
            // The first Update only arms the flag and skips effect sending; nothing here resets
            // it.
            ms_bSendEffectReq = true ;
            return ;
        }

        CGNewLogicEffectArrayReq msgEffectArray = null ;
        while ( m_listNewLogicEffectReq.Count > 0 )
        {
            if ( null == msgEffectArray )
            {
                // A single pending effect goes out as its own CGNewLogicEffectReq. Two or more are
                // packed into CGNewLogicEffectArrayReq messages of up to effectInfos.Length
                // entries, each stamped with a fresh server tick. If an array held two entries and
                // three were pending, one array of two is sent, and the third, now alone, goes out
                // as a single request.
                if ( 1 == m_listNewLogicEffectReq.Count )
                {
                    _SendMsg( m_listNewLogicEffectReq[0], false );
                    // The break leaves the single request in the list; the Clear below removes it.
                    break ;
                }
                else
                {
                    msgEffectArray = new CGNewLogicEffectArrayReq() ;
                    MComm.CommIns.GetSrvTick( ref msgEffectArray.effectTime );
                }
            }

            msgEffectArray.effectInfos[msgEffectArray.effectNum] = m_listNewLogicEffectReq[0].effectInfo ;
            msgEffectArray.effectNum++ ;

            m_listNewLogicEffectReq.RemoveAt( 0 ) ;

            // An array is sent when it is full or when the list is drained, carrying the current
            // max combo count.
            if ( msgEffectArray.effectNum == msgEffectArray.effectInfos.Length 
                || 0 == m_listNewLogicEffectReq.Count )
            {
                msgEffectArray.curMaxContHitNum = LevelStatistics.Instance().MaxHit;
                _SendMsg( msgEffectArray, false );
                msgEffectArray = null ;
            }
        }
        // The list is empty after every drain.
        m_listNewLogicEffectReq.Clear() ;
    }

    protected static bool _SendMsg( MsgBase msg,  bool bShowLoadingUI = true, bool bForce = false, bool bFailedQueue = true )
    {
        // There are three outcomes. During a reconnect, an unforced message is queued (if
        // bFailedQueue) and not sent. When connected, it is sent; a failed send is queued and
        // starts a reconnect unless a restart or reconnect is already running. When neither
        // connected nor reconnecting, it returns false without queuing. Returns true only when the
        // send is accepted.
        if ( TSingleton<Reconnector>.Instance().IsInConnect() && !bForce )
        {
            if ( bFailedQueue )
            {
                ms_queFailedMsg.Enqueue( msg );
            }
            return false;
        }

        if ( MComm.CommIns.IsConnected() )
        {
            if ( bShowLoadingUI == true )
            {
                // The loading UI is shown before the send attempt, whether or not the send then
                // succeeds.
                ComponentSingleton<UILoadingUI>.Ins.Show(); 
            }

            if ( MComm.CommIns.SendMsg( msg, bForce ) == false )
            {
                if ( bFailedQueue )
                {
                    ms_queFailedMsg.Enqueue( msg );
                }

                if ( GameDirector.Instance().m_bInRestart == false && !TSingleton<Reconnector>.Instance().IsInConnect() )
                {
                    TSingleton<Reconnector>.Instance().Reconnect();
                }

                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Public entry point that always queues failures for resend.
    /// </summary>
    public static void SendMsg( MsgBase msg , bool showLoadingUI = true , bool bForce = false)
    {
        _SendMsg( msg, showLoadingUI, bForce, true );
    }

    public static ushort GetMsgCmd( MsgBase msg )
    {
        // The command ID is recovered by serializing the message and parsing its header; 0 is
        // returned when the header cannot be read.
        byte[] bytes = msg.GetBytes();

        ushort seq = 0;
        uint timestamp = 0;
        ushort cmd = 0;
        bool bSys = false;

        if ( true == MsgHead.TryGetMsgHead( bytes, 0, bytes.Length, 
            dumpBuff, ref seq, ref timestamp, ref cmd, ref bSys ) )
        {
            return cmd;
        }

        return 0;
    }

    /// <summary>
    /// Drains every message queued while disconnected and sends each again with the loading UI. A
    /// message that fails again is queued again by _SendMsg. Only the messages queued when the
    /// drain starts are handled, so a message queued again waits for the next call.
    /// </summary>
    public static void ResendFailedMsg()
    {
        int iPending = ms_queFailedMsg.Count;
        while ( iPending-- > 0 && ms_queFailedMsg.Count > 0 )
        {
            MsgBase msg = ms_queFailedMsg.Dequeue();
            // PrepareForResend runs before the header is read, so the command ID comes from the
            // prepared message.
            msg.PrepareForResend();

            ushort cmd = GetMsgCmd( msg );
            
            //解决海盗船通关，玩家正在点技能，计时器到，数值为0，杀掉了boss，并收到失败的消息。
            //在关闭界面过程中会客户端对象Player无法找到，killerInsID为0
            //导致星级结算有问题
            if ( cmd == (ushort)( NetCmdRegistNRC.NET_CG_MOBILE_COPY_BOSS_DIE_REQUEST ) )
            {
                CGMobileCopyBossDie bossDie = msg as CGMobileCopyBossDie;
                bossDie.killerInsID = MyPlayerInfo.Instance().ID;
            }   //  网络在线时候的点击确认领取悬赏任务，不再发同样的包

            else if ( cmd == ( ushort )NetCmdRegistNRC.NET_CG_GET_BRANCH_TASK_REQUEST )
            {
                continue;
            }
			else if(cmd == (ushort)NetCmdRegistNRC.NET_GC_RANK_CENTER_RECV_HEART_REQ || 
				cmd == (ushort)NetCmdRegistNRC.NET_GC_RANK_CENTER_SEND_HEART_REQ ||
				cmd == (ushort)NetCmdRegistNRC.NET_GC_QUREY_RECV_HEART_INFO_REQ)
			{
				continue ;
			}
            // Resends always show the loading UI and are not forced, so a resend attempted during
            // a reconnect goes back into the queue.
            _SendMsg( msg, true );
            
        }
    }

    // 重置断线重连管理器，在断线之后调用。
    public static void Reset()
    {
        // Clears pending resends and awaited responses; queued effect requests are kept.
        ms_queFailedMsg.Clear();
        m_listSafeMsg.Clear();
    }


    #region 断线重连消息发送

    // 安全发送的消息。无论成功与否都要发送。
    public static void SafeSendMsg( MsgBase msg, bool bShowLoadingUI, uint uiRstMsgID, float fOverTime, OnSendMessgeOvertime callback = null, bool bForce = false )
    {
        // The entry is registered before the send and stays registered even if the send fails. The
        // failed queue is not used (bFailedQueue false), so recovery comes only from Update's
        // timeout handling and the callback.
        stSafeMsg s = new stSafeMsg();
        s.msg = msg;
        s.uiRstMsgID = uiRstMsgID;
        s.fOverTime = fOverTime;
        s.callback = callback;
        s.bForce = bForce;
        m_listSafeMsg.Add( s );

        _SendMsg( msg, bShowLoadingUI, bForce, false );
    }

    private static void SendMsgOverTimeCallback( ushort msgID )
    {
        // The timeout is logged at error level with the numeric command ID.
        Logger.LogError( " NetworkProxy:消息超时（Exception） msgID = " + msgID.ToString() );
    }


    //call by net manager.
    public static void OnReceiveMsg( uint uiID )
    {
        // Retires only the first pending entry expecting this response ID; a second entry with the
        // same ID waits for another response or its own timeout.
        for ( int i = 0; i < m_listSafeMsg.Count; i++ )
        {
            if ( m_listSafeMsg[i].uiRstMsgID == uiID )
            {
                m_listSafeMsg.RemoveAt( i );
                break;
            }
        }
    }

    //
    //  Branch Task Start = =
    //

    public static void sendGetBranchTaskReq()
    {
        CGGetBranchTaskReq msg = new CGGetBranchTaskReq();
        _SendMsg(msg, true);

    }

    public static void sendOnPickBranchTaskRewardReq(int btType)
    {
        CGPickBranchTaskRewardReq msg = new CGPickBranchTaskRewardReq();
        msg.btType = btType;
        _SendMsg(msg, true);

    }

    // 宝箱操作相关
    public static void sendOnOpenValueableBoxInfoReq()
    {
        CGOpenValueableBoxInfoReq msg = new CGOpenValueableBoxInfoReq();
        _SendMsg(msg, true);
    }

    public static void sendOnOpenValueableBoxReq(int paper, bool isOneTime)
    {
        CGOpenValueableBoxReq msg = new CGOpenValueableBoxReq();
        msg.oneTime = isOneTime;
        // Only the first byte of the int's machine-order bytes is sent, which is the low byte on
        // little-endian platforms.
        msg.paper = System.BitConverter.GetBytes(paper)[0];
        _SendMsg(msg, true);
    }

    public static void sendOnOpenValueableBoxBroadcastReq()
    {
        CGOpenValueableBoxBroadcastReq msg = new CGOpenValueableBoxBroadcastReq();
        _SendMsg(msg, true);
    }

    public static void SendPlayerRagePointReq()
    {
        CGMobileCopyPlayerRagePointReq msg      =   new CGMobileCopyPlayerRagePointReq();
        // Waits 3 seconds for the rage point response without the loading UI.
        SafeSendMsg( msg, false, (uint)( NetCmdRegistNRC.NET_GC_MOBILE_COPY_PLAYER_RAGE_POINT_RESPONSE ), 3.0f);
    }

    #region .....


    //
    //  Escort Start.
    //
    public static void SendGetSelfEscortInfoReq()
    {
        CGGetSelfEscortInfoReq msg = new CGGetSelfEscortInfoReq();
        _SendMsg(msg, true);
    }

    public static void SendGetCanBePlunderListReq()
    {
        CGGetCanBePlunderListReq msg = new CGGetCanBePlunderListReq();
        _SendMsg(msg, true);
    }

    public static void SendGetPlunderEscortInfoReq(ulong escortOwnerId, string escortOwnerName)
    {
        CGGetPlunderEscortInfoReq msg = new CGGetPlunderEscortInfoReq();
        msg.escortOwnerId = escortOwnerId;
        msg.escortOwnerName = escortOwnerName;
        _SendMsg(msg, true);
    }

    public static void SendPickEscortProgressRewardReq(uint progressid)
    {
        CGPickEscortProgressRewardReq msg = new CGPickEscortProgressRewardReq();
        // Only the first byte of the progress ID is sent, which is the low byte on little-endian
        // platforms: 258 becomes 2 there.
        msg.progressId = System.BitConverter.GetBytes(progressid)[0];
        _SendMsg(msg, true);
    }

    public static void SendSelectEscortReq(bool isCrystal)
    {
        CGSelectEscortReq msg = new CGSelectEscortReq();
        msg.isCrystalEscort = isCrystal;
        _SendMsg(msg, true);
    }

    public static void SendCancelSelectEscortReq(uint escortId)
    {
        CGCancelSelectEscortReq msg = new CGCancelSelectEscortReq();
        msg.escortId = escortId;
        _SendMsg(msg, true);
    }

    public static void SendStartEscortOrPlunderReq(bool isEscort, ulong escortOwnerId, bool crystalEscort)
    {
        CGStartEscortOrPlunderReq msg = new CGStartEscortOrPlunderReq();
        msg.isEscort = isEscort;
        msg.escortOwnerId = escortOwnerId;
        msg.crystalEscort = crystalEscort;
        _SendMsg(msg, true);
    }

    public static void SendEscortUseInvincibleReq()
    {
        CGEscortUseInvincibleReq msg = new CGEscortUseInvincibleReq();
        _SendMsg(msg, true);
    }




    #endregion

    #endregion


	public static void SendCGMobileExchangeItemReq()
	{
		CGMobileExchangeItemReq msg = new CGMobileExchangeItemReq();
		_SendMsg( msg, true );
	}

	public static void SendCGExeMobileExchangeItemReq( ushort activityId )
	{
		CGExeMobileExchangeItemReq msg = new CGExeMobileExchangeItemReq();
		msg.activityID = activityId;
		_SendMsg( msg, true );
	}
    public static void SendMobileGetSupplicationReq()
    {
        CGMobileGetSupplicationReq msg = new CGMobileGetSupplicationReq();
        _SendMsg(msg, true);
    }

    public static void SendMobileSupplicationReq(bool useGold,uint Cost)
    {
        CGMobileSupplicateReq msg = new CGMobileSupplicateReq();
        msg.useGold = useGold;
        msg.SupplicationCost = Cost;
        _SendMsg(msg, true);
    }

    public static void SendReopenSupplicationReq()
    {
        CGMobileReopenSupplicationReq msg = new CGMobileReopenSupplicationReq();
        _SendMsg(msg, true);
    }

	public static void SendCGMobileGetGoldTreeInfoReq()
	{
		CGMobileGetGoldTreeInfoReq msg = new CGMobileGetGoldTreeInfoReq();
		_SendMsg( msg, true );
	}

	public static void SendCGMobileGoldTreeBuyReq( uint goldTreeId )
	{
		CGMobileGoldTreeBuyReq msg = new CGMobileGoldTreeBuyReq();
		msg.goldTreeID = goldTreeId;
		_SendMsg( msg, true );
	}

	public static void SendCGGetBlueBuyRedCrystalInfoReq()
	{
		CGGetBlueBuyRedCrystalInfoReq msg = new CGGetBlueBuyRedCrystalInfoReq();
		_SendMsg( msg, true );
	}

	public static void SendCGBlueBuyRedCrystalReq( uint attID )
	{
		CGBlueBuyRedCrystalReq msg = new CGBlueBuyRedCrystalReq();
		msg.attID = attID;
		_SendMsg( msg, true );
	}

    #region 圣器words

    public static void SendCGMobileGetArtifactInfoReq()
    {
        CGMobileGetArtifactInfoReq msg = new CGMobileGetArtifactInfoReq();
        _SendMsg(msg, true);
    }

    public static void SendCGMobileArtifactUpReq()
    {
        CGMobileArtifactUpReq msg = new CGMobileArtifactUpReq();
        _SendMsg(msg, true);
    }

    #region 圣印

    public static void SendCGMobileElemenBagReq()
    {
        CGMobileElemenBagReq msg = new CGMobileElemenBagReq();
        _SendMsg(msg, true);
    }

    public static void SendCGMobileArtifactRankUpReq()
    {
        CGMobileArtifactRankUpReq msg = new CGMobileArtifactRankUpReq();
        _SendMsg(msg, true);
    }

    public static void SendCGMobileArtifactSignetEquipElementReq(uint elementPos, uint elementID, int signetType, bool isUnEquip = false)
    {
        CGMobileArtifactSignetEquipElementReq msg = new CGMobileArtifactSignetEquipElementReq();
        // The position and element ID are narrowed to ushort.
        msg.elementPos = (ushort)elementPos;
        msg.elementID = (ushort)elementID;
        msg.signetType = signetType;
        msg.isUnEquip = isUnEquip;
        _SendMsg(msg, true);
    }
    
    public static void SendCGMobileArtifactSignetAddExpReq( int type , uint exp )
    {
        CGMobileArtifactSignetAddExpReq msg = new CGMobileArtifactSignetAddExpReq();
        msg.signetType = type ;
        msg.exp = exp;
        _SendMsg( msg , true );
    }

    public static void SendCGMobileArtifactSignetCompoundReq(uint elementID1, uint elementID2, uint elementID3)
    {
        CGMobileArtifactSignetCompoundReq msg = new CGMobileArtifactSignetCompoundReq();
        // All three element IDs are narrowed to ushort.
        msg.elementID1 = (ushort)elementID1;
        msg.elementID2 = (ushort)elementID2;
        msg.elementID3 = (ushort)elementID3;
        _SendMsg(msg, true);
    }

    #endregion

    #endregion


    // 点击水晶要发送的消息。。
    public static void SendGatherCrystalReq( uint uiTarget, Vector3 pos )
    {
        // 副本内采集水晶
        CGCrystalGatherOpReq msg    =   new CGCrystalGatherOpReq();
        msg.opTgtID                 =   uiTarget;
        // Uses fixed opType 0 and opTgtMode 3; the position uses the ×100 scaling. Sent through
        // SendMsg without the loading UI.
        msg.opType                  =   0;
        msg.opTgtMode               =   3;
        msg.curPos                  =   new PosInMsg_CSharp();
        msg.curPos.intX             =   (int)( pos.x * 100 );
        msg.curPos.intY             =   (int)( pos.y * 100 );
        msg.curPos.intZ             =   (int)( pos.z * 100 );
        SendMsg( msg, false );
    }

    public static void SendSwitchCrystalPVPMode( ECrystalGatherMode eMode )
    {
        // 水晶PVP副本::切换PVP模式
        CGCrystalGatherOpReq msg    =   new CGCrystalGatherOpReq();
        msg.opTgtID                 =   0;
        // opType 2 carries the chosen mode in opTgtMode with target 0; sent with the loading UI.
        msg.opType                  =   2;
        msg.opTgtMode               =   (byte)eMode;
        SendMsg( msg );
    }

    public static void SendFindUnionNameReq( uint uiUnionID )
    {
        CGFindUnionNameByUnionIDReq msg = new CGFindUnionNameByUnionIDReq();

        int nLen = msg.unionIDList.Length;

        // Only the first slot of unionIDList is filled.
        msg.unionIDList[0] = uiUnionID;
        SendMsg(msg);
    }

    //title
    public static void SendCGMobileRoleTitleListReq()
    {
        CGMobileRoleTitleListReq msg = new CGMobileRoleTitleListReq();
        _SendMsg(msg, true);
    }

    //用于激活称号，不勾选使用则为false
    public static void SendCGMobileRoleActiveTitleReq(int titleId, int isActive)
    {
        CGMobileRoleActiveTitleReq msg = new CGMobileRoleActiveTitleReq();
        // The title ID and active flag are narrowed to bytes.
        msg.titleID = (byte)titleId;
        msg.isActive = (byte)isActive;
        _SendMsg(msg, true);
    }

    //--兽魂
     
    /// <summary>
    /// 变回人型的请求
    /// fun 超时回调函数
    /// </summary>
    public static void SendCGTaransToIllusion( NetworkProxy.OnSendMessgeOvertime fun )
    {
        CGTransToIllusion msg = new CGTransToIllusion();
        // The request time is stamped with the server tick. The caller's callback runs if the
        // response does not arrive within 3 seconds.
        MComm.CommIns.GetSrvTick( ref msg.reqTime );

        SafeSendMsg( msg, false, (uint)NetCmdRegistNRC.NET_GC_TRANSTO_ILLUSION_RES, 3.0f, fun, false );
    }

    public static void SendCGTransInfoReq()
    {
        CGTransInfoReq msg = new CGTransInfoReq();
        _SendMsg(msg, true);
    }
    /// <summary>
    /// 变身相关操作：开启变身，上阵兽魂，放入空位，技能替换,附体法阵升级,升星
    /// </summary>
    public static void SendCGTransOpReq(ETransOpType type, int index, uint illtypeId, int skillIndex, uint skillId, int preOpValue, int postOpValue, uint resTypeId, uint resTypeNum)
    {
        CGTransOpReq msg = new CGTransOpReq();
        msg.opType = (int)type;
        // The index, skill index and the pre and post values are narrowed to bytes.
        msg.illustionIndex = (byte)index;
        msg.illustionTypeID = illtypeId;
        msg.illustionSkillIndex = (byte)skillIndex;
        msg.illustionSkillTypeID = skillId;
        msg.preOpValue = (byte)preOpValue;
        msg.postOpValue = (byte)postOpValue;
        msg.resTypeID = resTypeId;
        msg.resTypeNum = resTypeNum;
        _SendMsg(msg, true);
    }

    #region
    // 夺宝协议
    //  采集操作协议
    public static void SendGatherHaildomReq(int opType , uint param1,uint param2)
    {
        CGCrossBattlePlayerOpReq msg = new CGCrossBattlePlayerOpReq();
        msg.opType = opType;
        msg.opArg = param1;
        msg.opArg2 = param2;
        // Every gather request is logged at error level before it is sent.
        Debug.LogError("采集请求: opType " + opType + " param1 " + param1 + " param2 " + param2);
        SendMsg( msg, false );
    }
    //  请求战斗开启状态
    public static void SendGetSacredRunisOpenReq()
    {
        CGCrossBattleStatusReq msg = new CGCrossBattleStatusReq();
        // Sent through SendMsg without the loading UI.
        SendMsg(msg, false);
    }
    #endregion
}
