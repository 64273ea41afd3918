/// <summary>
/// The game's general helpers. A partial class: each area adds the members its files call in
/// Helper.Area.cs.
/// </summary>
public static partial class Helper
{
}
