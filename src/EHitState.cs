/// <summary>
/// The hit reaction a hurt message carries (its hitState, as the server sends it).
/// </summary>
public enum EHitState
{
    NotEffected = 0,
    Hit = 1,
    HitBack = 2,
    HitDown = 3,
    HitFly = 4,
}
