/// <summary>
/// A duel the server has already decided (a tower floor's challenge): the client plays it on the
/// auto-PVP screen between the local player and the opponent (GameInfo.PVPOpponentID), shows the
/// result the server gave (GameInfo.PVPWin) and goes back to town, where the tower screen refreshes.
/// A won qualifying challenge first shows the coin and honour it brought on the clearing screen.
/// </summary>
public class GamePolicyAutoPVP : GamePolicyBase
{
    public GamePolicyAutoPVP(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards += _BackToTown;
    }

    public override void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards -= _BackToTown;
        base.OnExit();
    }

    protected override void _ShowMainUI()
    {
        MyPlayerInfo me = MyPlayerInfo.Instance();
        PlayerInfo enemy = PlayerInfoManager.Instance().GetPlayerInfo(GameInfo.Instance().PVPOpponentID);
        ComponentSingleton<AutoPVPUI>.Ins.Show();
        GUIGlobalEvent.Instance().InitPVPPlayerInfos((E_JOB_TYPE)me.JobType, me.Name,
            enemy != null ? (E_JOB_TYPE)enemy.JobType : E_JOB_TYPE.WARRIOR, enemy != null ? enemy.Name : string.Empty);
        GUIGlobalEvent.Instance().AutoPVPEnd(GameInfo.Instance().PVPWin, _OnFightShown);
    }

    void _OnFightShown()
    {
        ComponentSingleton<AutoPVPUI>.Ins.Hide();
        GUIGlobalEvent.Instance().AutoPVPOverWantRefreshData();
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuQualifying)
        {
            int coin, honor;
            ChallengeManager.Instance().EndFight(out coin, out honor);
            if (GameInfo.Instance().PVPWin)
            {
                ComponentSingleton<LevelClearingUI>.Ins.Show();
                GUIGlobalEvent.Instance().SetQualifyWinDatas(coin, honor);
                return;
            }
        }
        _BackToTown();
    }

    void _BackToTown()
    {
        GameDirector.Instance().ChangeGameState(EGameState.Loading, GameInfo.Instance().CityLevelID);
    }
}
