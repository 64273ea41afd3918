/// <summary>
/// One layout fix of a LocalizationRectiflerBase; subclasses add what their Rectify changes.
/// </summary>
public class LocalizationRectiflerData
{
    public E_LocalizationType mType;
}
