/// <summary>
/// The range an item quality's status-effect attaches scale over (ItemConfigManager.GetPropertyAttachmentScale).
/// </summary>
public enum PROPERTY_ATTACHMENT_SCALE
{
    SCALE_TEN_TWENTY = 1,
    SCALE_TEN_FORTY = 2,
    SCALE_TEN_FIFTH = 3,
    SCALE_TEN_NINETY = 4,
    SCALE_TEN_SEVENTH = 5,
}
