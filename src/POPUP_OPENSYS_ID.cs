/// <summary>
/// The feature a popup banner opens (0: none).
/// </summary>
public enum POPUP_OPENSYS_ID
{
    POS_ONATE = 1,
    POS_DAYLINE = 2,
    POS_MIS = 3,
    POS_PET = 4,
    POS_MALL = 5,
    POS_ACTIVITY = 6,
    POS_LOTTERY = 7,
}
