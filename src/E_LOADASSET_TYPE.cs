/// <summary>
/// Where AssetBundleHelper.getAsset looks for an asset: the monsters' bundles, the levels' design
/// works bundles, or the reactables (AI, levels and skills) unpacked from their zip.
/// </summary>
public enum E_LOADASSET_TYPE
{
    UNKNOW,
    REACTABLES,
    MONSTER,
    DESIGNWORKS,
}
