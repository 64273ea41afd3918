/// <summary>
/// A copy of the world map: cleared, it shows the server's score on the clearing screen.
/// </summary>
public class GamePolicyPVE : GamePolicyBase
{
    public GamePolicyPVE(LevelConfig cfg)
        : base(cfg)
    {
    }

    /// <summary>
    /// The level is won: the players stop and the clearing screen shows the stars, the time, the best
    /// hit, the reward and the boss's drops (a QTE kill shows as such).
    /// </summary>
    public override void HandleOnMobileCopyScore(ref GlobalEvent.stLevelPrizeParam param)
    {
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true, false);
            }
        }

        LevelPVEClearingData data = new LevelPVEClearingData();
        data.type = param.fQteDuration > 0 ? LevelClearingUI.E_LevelType.QTE : LevelClearingUI.E_LevelType.PVE;
        data.starCount = param.iStar;
        data.clearedTime = param.timeUsed;
        data.maxHit = param.iMaxHit;
        data.coin = param.iMoney;
        data.exp = param.iExp;
        data.dropItems = GameStatePlay.Instance() != null ? GameStatePlay.Instance().bossDropItems : null;

        ComponentSingleton<LevelClearingUI>.Ins.Show();
        GUIGlobalEvent.Instance().SetLevelClearingDatas(data);
    }
}
