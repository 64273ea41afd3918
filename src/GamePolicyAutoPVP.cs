/// <summary>
/// A duel the server has already decided (a tower floor's challenge): the client plays it on the
/// auto-PVP screen between the local player and the opponent (GameInfo.PVPOpponentID), shows the
/// result the server gave (GameInfo.PVPWin) and goes back to town, where the tower screen refreshes.
/// </summary>
public class GamePolicyAutoPVP : GamePolicyBase
{
    public GamePolicyAutoPVP(LevelConfig cfg)
        : base(cfg)
    {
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
        GameDirector.Instance().ChangeGameState(EGameState.Loading, GameInfo.Instance().CityLevelID);
    }
}
