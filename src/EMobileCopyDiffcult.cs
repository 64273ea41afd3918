/// <summary>
/// The difficulty a copy is entered at.
/// </summary>
public enum EMobileCopyDiffcult
{
    ECopyDiffcultNormal = 0,
}
