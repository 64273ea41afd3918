/// <summary>
/// The hit states that the client writes into a hurt message it builds itself; a knock-back is
/// read back by the receiver as EHitState.HitBack.
/// </summary>
public enum ActorStateIndex
{
    KnockBack = EHitState.HitBack,
}
