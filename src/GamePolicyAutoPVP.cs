/// <summary>
/// A duel fought by AI on both sides: the local player's hero fights on its own too.
/// </summary>
public class GamePolicyAutoPVP : GamePolicyPVP
{
    public GamePolicyAutoPVP(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, iTeamID);
        LocalPlayer player = actor as LocalPlayer;
        if (player != null)
        {
            player.SwitchCtrlType(ELocalCtrlType.Auto);
            actor.m_BlackBoard.SetBoolValue("Useskill", true);
        }
    }
}
