/// <summary>
/// Menus a daily task opens on the way back to town (MenuPlatform.LevelFailureQuickMark).
/// </summary>
public enum E_DAILYTASK_OPENMENUCOMMANDLIST
{
    OPENBAG = 1,
}
