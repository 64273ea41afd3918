/// <summary>
/// CGMobileCopyRebirth.rebirthType: revive for free or for crystal.
/// </summary>
public enum ERebirthType
{
    E_REBIRTH_FREE = 0,
    E_REBIRTH_USE_CRYSTAL = 1,
}
