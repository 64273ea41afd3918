/// <summary>
/// The crystal land: a player gathers the crystal it stands by with the gather button; the crystals
/// and the players' gathering come from the server (CrystalLandInfo).
/// </summary>
public class GamePolicyCrystalLand : GamePolicyBase
{
    public GamePolicyCrystalLand(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GUIGlobalEventHandler.Instance().OnStartCollectCrystalLandInBattleDelegate += HandleOnStartCollectCrystal;
    }

    public override void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnStartCollectCrystalLandInBattleDelegate -= HandleOnStartCollectCrystal;
        TSingleton<CrystalLandInfo>.Instance().Clear();
        base.OnExit();
    }

    void HandleOnStartCollectCrystal(UnityEngine.Transform crystal)
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        GatherableItem item = crystal.GetComponent<GatherableItem>();
        if (player != null && item != null && player.State == EActorState.Move)
        {
            NetworkProxy.SendGatherCrystalReq(item.ID, player.Position);
        }
    }
}
