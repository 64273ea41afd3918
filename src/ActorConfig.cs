/// <summary>
/// The look and motion of one actor model (ActorConfigManager): its prefab, size, animations, effects
/// and sounds. Players, monsters, NPCs and pets each point at one row.
/// </summary>
public class ActorConfig
{
    public int ID;
    public string Name;
    public string Prefab;
    public string IconAtlas;
    public string Icon;
    public float Height;
    public float Radius;
    public bool SquareBody;
    public bool HaveShadow;
    public float Speed;
    public float MoveEndSpeed;
    public string[] IdleAnims;
    public string MoveAnim;
    public string MoveEndAnim;
    public string[] CityIdleAnims;
    public string CityMoveAnim;
    public string FlyIdleAnim;
    public string FlyMoveBeginAnim;
    public string FlyMoveAnim;
    public string FlyMoveEndAnim;
    public string SpawnAnim;
    public string SpawnEffect;
    public string SpawnSFX;
    public string HitAnim;
    public string HitBackAnim;
    public string HitDownAnim;
    public string LeftToRigthHitAnim;
    public string RightToLeftHitAnim;
    public string QuakeNearHitAnim;
    public string QuakeFarHitAnim;
    /// <summary>
    /// Indexed by the hit-fly phase.
    /// </summary>
    public string[] HitFlyAnims;
    public string HitEffect;
    public string[] DieAnim;
    public string DieSFX;
    public string DeadEffect;
    /// <summary>
    /// Seconds from death to the start of the body's dissolve, and the dissolve's own length.
    /// </summary>
    public float DeathTime;
    public float DeathEffectTime;
    public string[] VictoryAnim;
}
