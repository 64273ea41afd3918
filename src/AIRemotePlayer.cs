/// <summary>
/// A player fought by this client's AI: a robot opponent, or a fighting clone of a player
/// (CloneMaster) that lasts CloneDuration seconds and then falls.
/// </summary>
public class AIRemotePlayer : RemotePlayer
{
    public AIRemotePlayer()
    {
        m_ePlayerType = EPlayerType.AIRemote;
        m_bIsLocalControl = true;
    }

    /// <summary>
    /// Seconds the clone has left (0: not a timed clone).
    /// </summary>
    public float CloneDuration { get; set; }

    protected override InputHandler _CreateInputHandler()
    {
        return new AIInputHandler(this, m_ActorEvent);
    }

    protected override void _Update()
    {
        base._Update();
        if (CloneDuration > 0 && IsAlive)
        {
            CloneDuration -= DeltaTime;
            if (CloneDuration <= 0)
            {
                SubtractHP(null, m_ActorData.HP);
                ChangeState(EActorState.Die);
            }
        }
    }
}
