/// <summary>
/// Which boss fight a ranking belongs to.
/// </summary>
public enum EBossFightType
{
    E_BFT_UNIONBOSS = 0,
    E_BFT_WORLDBOSS = 1,
}
