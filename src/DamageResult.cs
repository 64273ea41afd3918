/// <summary>
/// The outcome DamageCalculator works out for one hit: whether it landed, how critical it was, the
/// critical multiple, whether it was blocked, and the damage.
/// </summary>
public class DamageResult
{
    public bool bHit;
    public ECriticalType eCritical = ECriticalType.None;
    public float fCritMultiple = 1.0f;
    public bool bBlock;
    public uint uiDamage;
}
