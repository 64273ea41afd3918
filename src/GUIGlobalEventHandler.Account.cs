/*
 * Forwards requests and notifications raised by the UI to whatever logic code has subscribed. Each
 * public method checks its event for subscribers and invokes it with its arguments unchanged, so a
 * call with no subscribers does nothing. The events share no state and need no call order. Some
 * method names differ from their event names (SetShowPlayer, RequestReturnRoleUI,
 * DevilSquareAddTimes, updateScoopMineInfo), so subscribers must attach to the event names shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// Subscribers must attach to OnDevilSquareAddTimesDelegate; no event is named after this
    /// method.
    /// </summary>
    public void DevilSquareAddTimes()
    {
        // The null check stands for "no subscribers"; without it, calling a null event would throw
        // a NullReferenceException.
        if (OnDevilSquareAddTimesDelegate != null)
        {
            OnDevilSquareAddTimesDelegate();
        }
    }

    /// <summary>
    /// The delegate type and the event differ only by the On prefix, and the event is the one to
    /// subscribe to.
    /// </summary>
    public delegate void DevilSquareAddTimesDelegate();

    public event DevilSquareAddTimesDelegate OnDevilSquareAddTimesDelegate;

    /// <summary>
    /// This method returns void and fetches nothing itself; it only tells subscribers that the
    /// request was made.
    /// </summary>
    public void GetGoldenCastleInfo()
    {
        if (OnGetGoldenCastleInfo != null)
        {
            OnGetGoldenCastleInfo();
        }
    }

    public delegate void GetGoldenCastleInfoHandler();

    public event GetGoldenCastleInfoHandler OnGetGoldenCastleInfo;

    public void GetGoldenHallThunderInfo()
    {
        if (OnGetGoldenHallThunderInfo != null)
        {
            OnGetGoldenHallThunderInfo();
        }
    }

    public delegate void GetGoldenHallThunderInfoHandler();

    public event GetGoldenHallThunderInfoHandler OnGetGoldenHallThunderInfo;

    public void GetLotteryBoxInfo()
    {
        if (OnGetLotteryBoxInfo != null)
        {
            OnGetLotteryBoxInfo();
        }
    }

    public delegate void GetLotteryBoxInfoHandler();

    public event GetLotteryBoxInfoHandler OnGetLotteryBoxInfo;

    public void GetLotteryBroadcast()
    {
        if (OnGetLotteryBroadcast != null)
        {
            OnGetLotteryBroadcast();
        }
    }

    public delegate void GetLotteryBroadcastHandler();

    public event GetLotteryBroadcastHandler OnGetLotteryBroadcast;

    public void GetScoopMineInfo()
    {
        if (OnGetScoopMineInfo != null)
        {
            OnGetScoopMineInfo();
        }
    }

    public delegate void GetScoopMineInfoHandler();

    public event GetScoopMineInfoHandler OnGetScoopMineInfo;

    /// <summary>
    /// levelID is passed on without a range check.
    /// </summary>
    public void InviteNPCPlayer(int levelID)
    {
        if (OnInviteNPCPlayer != null)
        {
            OnInviteNPCPlayer(levelID);
        }
    }

    /// <summary>
    /// This delegate type, like a few others here, ends in Delegate rather than Handler; the
    /// difference is only in the name.
    /// </summary>
    public delegate void InviteNPCPlayerDelegate(int levelID);

    public event InviteNPCPlayerDelegate OnInviteNPCPlayer;

    public void ManorWaitingTimeUp()
    {
        if (OnManorWaitingTimeUp != null)
        {
            OnManorWaitingTimeUp();
        }
    }

    public delegate void ManorWaitingTimeUpHandler();

    public event ManorWaitingTimeUpHandler OnManorWaitingTimeUp;

    public void OpenCommonSystemMenu()
    {
        if (OnOpenCommonSystemMenu != null)
        {
            OnOpenCommonSystemMenu();
        }
    }

    public delegate void OpenCommonSystemMenuHandler();

    public event OpenCommonSystemMenuHandler OnOpenCommonSystemMenu;

    public void PlayGuideExit()
    {
        if (OnPlayGuideExit != null)
        {
            OnPlayGuideExit();
        }
    }

    public delegate void PlayGuideExitHandler();

    public event PlayGuideExitHandler OnPlayGuideExit;

    public void PlayGuideJumpSystem(int jumpSystemId)
    {
        if (OnPlayGuideJumpSystem != null)
        {
            OnPlayGuideJumpSystem(jumpSystemId);
        }
    }

    public delegate void PlayGuideJumpSystemHandler(int jumpSystemId);

    public event PlayGuideJumpSystemHandler OnPlayGuideJumpSystem;

    public void PlayGuideOpen()
    {
        if (OnPlayGuideOpen != null)
        {
            OnPlayGuideOpen();
        }
    }

    public delegate void PlayGuideOpenHandler();

    public event PlayGuideOpenHandler OnPlayGuideOpen;

    public void QuestionTimerFinish()
    {
        if (OnQuestionTimerFinish != null)
        {
            OnQuestionTimerFinish();
        }
    }

    public delegate void QuestionTimerFinishHandler();

    public event QuestionTimerFinishHandler OnQuestionTimerFinish;

    public void QuitTower()
    {
        if (OnQuitTower != null)
        {
            OnQuitTower();
        }
    }

    public delegate void QuitTowerHandler();

    public event QuitTowerHandler OnQuitTower;

    public void QuitUnionManorFightingUI()
    {
        if (OnQuitUnionManorFightingUI != null)
        {
            OnQuitUnionManorFightingUI();
        }
    }

    public delegate void QuitUnionManorFightingUIHandler();

    public event QuitUnionManorFightingUIHandler OnQuitUnionManorFightingUI;

    public void RequestDungeonBossInfo()
    {
        if (OnRequestDungeonBossInfo != null)
        {
            OnRequestDungeonBossInfo();
        }
    }

    public delegate void RequestDungeonBossInfoHandler();

    public event RequestDungeonBossInfoHandler OnRequestDungeonBossInfo;

    /// <summary>
    /// This method raises OnRequestReturnRoleUIDelegate, which is the event subscribers must attach
    /// to.
    /// </summary>
    public void RequestReturnRoleUI()
    {
        if (OnRequestReturnRoleUIDelegate != null)
        {
            OnRequestReturnRoleUIDelegate();
        }
    }

    public delegate void RequestReturnRoleUIDelegate();

    public event RequestReturnRoleUIDelegate OnRequestReturnRoleUIDelegate;

    public void RequestSelfEscortInfo()
    {
        if (OnRequestSelfEscortInfo != null)
        {
            OnRequestSelfEscortInfo();
        }
    }

    public delegate void RequestSelfEscortInfoHandler();

    public event RequestSelfEscortInfoHandler OnRequestSelfEscortInfo;

    /// <summary>
    /// shopId is unsigned, so a caller cannot pass a negative ID. Zero is still forwarded as is.
    /// </summary>
    public void RequestShopDetailInfo(uint shopId)
    {
        if (OnRequestShopDetailInfo != null)
        {
            OnRequestShopDetailInfo(shopId);
        }
    }

    public delegate void RequestShopDetailInfoHandler(uint shopId);

    public event RequestShopDetailInfoHandler OnRequestShopDetailInfo;

    /// <summary>
    /// The same array instance reaches every handler, and a null or empty array is passed on
    /// unchanged. Changes a handler makes to the array are visible to the caller.
    /// </summary>
    public void RequestShopListDetailInfo(uint[] shopIds)
    {
        if (OnRequestShopListDetailInfo != null)
        {
            OnRequestShopListDetailInfo(shopIds);
        }
    }

    public delegate void RequestShopListDetailInfoHandler(uint[] shopIds);

    public event RequestShopListDetailInfoHandler OnRequestShopListDetailInfo;

    /// <summary>
    /// The Unoin spelling belongs to both the method and the event, and subscribers must use it as
    /// written.
    /// </summary>
    public void RequestUnoinManorDetailInfo(int manorId)
    {
        if (OnRequestUnoinManorDetailInfo != null)
        {
            OnRequestUnoinManorDetailInfo(manorId);
        }
    }

    public delegate void RequestUnoinManorDetailInfoHandler(int manorId);

    public event RequestUnoinManorDetailInfoHandler OnRequestUnoinManorDetailInfo;

    /// <summary>
    /// The owner ID and name go through as a pair, and nothing checks that they belong together.
    /// </summary>
    public void RequestsetPlunderEscortInfo(ulong escortOwnerId, string escortOwnerName)
    {
        if (OnRequestsetPlunderEscortInfo != null)
        {
            OnRequestsetPlunderEscortInfo(escortOwnerId, escortOwnerName);
        }
    }

    public delegate void RequestsetPlunderEscortInfoHandler(ulong escortOwnerId, string escortOwnerName);

    public event RequestsetPlunderEscortInfoHandler OnRequestsetPlunderEscortInfo;

    public void SendChatInfo(ChatData data)
    {
        if (OnSendChatInfo != null)
        {
            OnSendChatInfo(data);
        }
    }

    public delegate void SendChatInfoHandler(ChatData data);

    public event SendChatInfoHandler OnSendChatInfo;

    /// <summary>
    /// All three ints are forwarded in the same order; the handlers decide what each value means.
    /// </summary>
    public void SendInvitePlayer(int bigID, int levelID, int inviteType)
    {
        if (OnSendInvitePlayer != null)
        {
            OnSendInvitePlayer(bigID, levelID, inviteType);
        }
    }

    public delegate void SendInvitePlayerDelegate(int bigID, int levelID, int inviteType);

    public event SendInvitePlayerDelegate OnSendInvitePlayer;

    /// <summary>
    /// This method raises RequestSetShowPlayer, the one event in this file without the On prefix.
    /// </summary>
    public void SetShowPlayer(bool on)
    {
        if (RequestSetShowPlayer != null)
        {
            RequestSetShowPlayer(on);
        }
    }

    public delegate void RequestSetShowPlayerHandler(bool on);

    public event RequestSetShowPlayerHandler RequestSetShowPlayer;

    /// <summary>
    /// Any value of the enum type is forwarded, including values outside its named members, because
    /// C# does not check that here.
    /// </summary>
    public void NoticeLogicPetMenuChange(PetUI.EButtonType main)
    {
        if (OnNoticeLogicPetMenuChange != null)
        {
            OnNoticeLogicPetMenuChange(main);
        }
    }

    public delegate void NoticeLogicPetMenuChangeHandler(PetUI.EButtonType main);
    public event NoticeLogicPetMenuChangeHandler OnNoticeLogicPetMenuChange;

    public void NoticePetDead()
    {
        if (OnNoticePetDead != null)
        {
            OnNoticePetDead();
        }
    }

    public delegate void NoticePetDeadHandler();
    public event NoticePetDeadHandler OnNoticePetDead;

    /// <summary>
    /// The target type is a plain int and is not checked against any set of values.
    /// </summary>
    public void QualifyChallengePlayer(ulong player_id, int target_type)
    {
        if (OnQualifyChallengePlayer != null)
        {
            OnQualifyChallengePlayer(player_id, target_type);
        }
    }

    public delegate void QualifyChallengePlayerHandler(ulong player_id, int target_type);
    public event QualifyChallengePlayerHandler OnQualifyChallengePlayer;

    public void QualifyRefreshChallengePlayers()
    {
        if (OnQualifyRefreshChallengePlayers != null)
        {
            OnQualifyRefreshChallengePlayers();
        }
    }

    public delegate void QualifyRefreshChallengePlayersHandler();
    public event QualifyRefreshChallengePlayersHandler OnQualifyRefreshChallengePlayers;

    public void QualifyRevertAgainTime()
    {
        if (OnQualifyRevertAgainTime != null)
        {
            OnQualifyRevertAgainTime();
        }
    }

    public delegate void QualifyRevertAgainTimeHandler();
    public event QualifyRevertAgainTimeHandler OnQualifyRevertAgainTime;

    public void RefreshUnionJoinInfo()
    {
        if (OnRefreshUnionJoinInfo != null)
        {
            OnRefreshUnionJoinInfo();
        }
    }

    public delegate void RefreshUnionJoinInfoHandler();
    public event RefreshUnionJoinInfoHandler OnRefreshUnionJoinInfo;

    public void RequestCreateUnionPlayerInfo()
    {
        if (OnRequestCreateUnionPlayerInfo != null)
        {
            OnRequestCreateUnionPlayerInfo();
        }
    }

    public delegate void RequestCreateUnionPlayerInfoHandler();
    public event RequestCreateUnionPlayerInfoHandler OnRequestCreateUnionPlayerInfo;

    /// <summary>
    /// The four arguments go through in order; which of uid or robotDataId the handlers use is up
    /// to them.
    /// </summary>
    public void RequestQualifyCheckPlayerEquipment(bool bMySelf, int index, ulong uid, uint robotDataId)
    {
        if (OnRequestQualifyCheckPlayerEquipment != null)
        {
            OnRequestQualifyCheckPlayerEquipment(bMySelf, index, uid, robotDataId);
        }
    }

    public delegate void RequestQualifyCheckPlayerEquipmentHandler(bool bMySelf, int index, ulong uid, uint robotDataId);
    public event RequestQualifyCheckPlayerEquipmentHandler OnRequestQualifyCheckPlayerEquipment;

    /// <summary>
    /// Both the UI item and the equipment infos are passed by reference without null checks.
    /// </summary>
    public void RequestRefreshSuitInfo(UIItem item, EquipmentInfos arg1)
    {
        if (OnRequestRefreshSuitInfo != null)
        {
            OnRequestRefreshSuitInfo(item, arg1);
        }
    }

    public delegate void RequestRefreshSuitInfoHandler(UIItem item, EquipmentInfos arg1);
    public event RequestRefreshSuitInfoHandler OnRequestRefreshSuitInfo;

    public void RequestRobPlayer(int position)
    {
        if (OnRequestRobPlayer != null)
        {
            OnRequestRobPlayer(position);
        }
    }

    public delegate void RequestRobPlayerHandler(int position);
    public event RequestRobPlayerHandler OnRequestRobPlayer;

    /// <summary>
    /// The enum value is forwarded unchecked, as with NoticeLogicPetMenuChange.
    /// </summary>
    public void RequestRobPlayers(E_DragonSoulType type)
    {
        if (OnRequestRobPlayers != null)
        {
            OnRequestRobPlayers(type);
        }
    }

    public delegate void RequestRobPlayersHandler(E_DragonSoulType type);
    public event RequestRobPlayersHandler OnRequestRobPlayers;

    public void SetCloseTotalLoginUI()
    {
        if (OnSetCloseTotalLoginUI != null)
        {
            OnSetCloseTotalLoginUI();
        }
    }

    public delegate void SetCloseTotalLoginUIHandler();
    public event SetCloseTotalLoginUIHandler OnSetCloseTotalLoginUI;

    public void SetRequestTotalLoginGift(uint id)
    {
        if (OnSetRequestTotalLoginGift != null)
        {
            OnSetRequestTotalLoginGift(id);
        }
    }

    public delegate void SetRequestTotalLoginGiftHandler(uint id);
    public event SetRequestTotalLoginGiftHandler OnSetRequestTotalLoginGift;

    /// <summary>
    /// The Tottal spelling is part of both the method and the event name, and subscribers must
    /// match it.
    /// </summary>
    public void SetShowTottalLoginModel(int index)
    {
        if (OnSetShowTottalLoginModel != null)
        {
            OnSetShowTottalLoginModel(index);
        }
    }

    public delegate void SetShowTottalLoginModelHandler(int index);
    public event SetShowTottalLoginModelHandler OnSetShowTottalLoginModel;

    /// <summary>
    /// This method starts with a lowercase letter but raises OnUpdateScoopMineInfo, whose name is
    /// capitalised.
    /// </summary>
    public void updateScoopMineInfo()
    {
        if (OnUpdateScoopMineInfo != null)
        {
            OnUpdateScoopMineInfo();
        }
    }

    public delegate void UpdateScoopMineInfoHandler();
    public event UpdateScoopMineInfoHandler OnUpdateScoopMineInfo;
}
