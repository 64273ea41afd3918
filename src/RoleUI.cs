/// <summary>
/// The role display: what a model made by RoleDisplay is shown for (the screens of the model events
/// take only the models of their own kind).
/// </summary>
public class RoleUI
{
    public enum DisplayType
    {
        Qualifying,
        TotalLogin,
        LocalPvpRank,
        WingPreview,
    }
}
