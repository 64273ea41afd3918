using System.Collections.Generic;

/// <summary>
/// The daily mission (welfare) screen, opened from the popups; its close button closes it. While it is
/// open its requests go to the server: the level gifts on opening and on a claim, the level gift,
/// strengthening reward and timed action point claims.
/// </summary>
public class DailyMissionManager
{
    static DailyMissionManager ms_instance;

    public static DailyMissionManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new DailyMissionManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI += OnExit;
        GUIGlobalEventHandler.Instance().OnExcuteOpenDailyMissionUI += NetworkProxy.SendGetRewardToReachLevelInfo;
        GUIGlobalEventHandler.Instance().OnGetReachLevelReward += NetworkProxy.SendReceiveReachLevelGiftReq;
        GUIGlobalEventHandler.Instance().OnGetStrengthReward += NetworkProxy.SendPickItemUpRewardReq;
        GUIGlobalEventHandler.Instance().OnGetActionPoint += HandleOnGetActionPoint;
        GlobalEvent.Instance().OnSetRewardToReachLevelInfo += HandleOnRewardToReachLevelInfo;
        GlobalEvent.Instance().OnSetReceiveReachLevelGiftRes += HandleOnReceiveReachLevelGiftRes;
        ComponentSingleton<DailyMissionUI>.Ins.Show();
    }

    void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI -= OnExit;
        GUIGlobalEventHandler.Instance().OnExcuteOpenDailyMissionUI -= NetworkProxy.SendGetRewardToReachLevelInfo;
        GUIGlobalEventHandler.Instance().OnGetReachLevelReward -= NetworkProxy.SendReceiveReachLevelGiftReq;
        GUIGlobalEventHandler.Instance().OnGetStrengthReward -= NetworkProxy.SendPickItemUpRewardReq;
        GUIGlobalEventHandler.Instance().OnGetActionPoint -= HandleOnGetActionPoint;
        GlobalEvent.Instance().OnSetRewardToReachLevelInfo -= HandleOnRewardToReachLevelInfo;
        GlobalEvent.Instance().OnSetReceiveReachLevelGiftRes -= HandleOnReceiveReachLevelGiftRes;
        ComponentSingleton<DailyMissionUI>.Ins.Hide(true);
    }

    /// <summary>
    /// The timed action point goes to whoever asks in its time; the row does not name it.
    /// </summary>
    void HandleOnGetActionPoint(uint missionId)
    {
        NetworkProxy.SendAddActionPointTimingReq();
    }

    /// <summary>
    /// The server marks which of the player's job's level gifts (in table order) were received.
    /// </summary>
    void HandleOnRewardToReachLevelInfo(RewardToReachLevel[] info)
    {
        List<ReachLevelConfig> gifts = ReachLevelConfigManager.Instance().GetData((E_JOB_TYPE)MyPlayerInfo.Instance().JobType);
        for (int i = 0; i < gifts.Count && i < info.Length; i++)
        {
            gifts[i].HasReceive = info[i].hasReceiveGift;
        }
        GUIGlobalEvent.Instance().SetReachLevelInfo(gifts);
    }

    /// <summary>
    /// A received gift (result 0) is shown as received once the gifts are read again; a refusal says
    /// why.
    /// </summary>
    void HandleOnReceiveReachLevelGiftRes(uint result)
    {
        if (result == 0)
        {
            NetworkProxy.SendGetRewardToReachLevelInfo();
        }
        else
        {
            Helper.showOpMsg(result);
        }
    }
}
