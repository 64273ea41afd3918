/// <summary>
/// The states of an actor's state machine; each has one ActorStateBase registered by the actor.
/// </summary>
public enum EActorState
{
    Unknow = -1,
    Born,
    Move,
    Skill,
    Hit,
    HitFly,
    Die,
    Relife,
    Gather,
    Display,
    Patrol,
    SimpleAnim,
}
