/// <summary>
/// The asset a hyperlink hint checks for.
/// </summary>
public enum E_HyperlinkCheckAsset_Type
{
    LevelEnough = 0,
}
