/// <summary>
/// The mall's stores (red and blue crystal, honor, medal, sacred seal). The mall screen is not among
/// the game's sources, so choosing a store (with its sub-type and page) opens nothing.
/// </summary>
public class ItemMallManager
{
    static ItemMallManager ms_instance;

    public static ItemMallManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new ItemMallManager();
        }
        return ms_instance;
    }

    public void SetStoreType(E_ItemMallType type, E_StoreSubType subType = E_StoreSubType.All, int page = 0)
    {
    }
}
