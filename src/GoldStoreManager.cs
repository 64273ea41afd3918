/// <summary>
/// The gold coin store opened from the golden castle and the feature jumps. Its screen is not among
/// the game's sources, so entering changes nothing.
/// </summary>
public class GoldStoreManager
{
    static GoldStoreManager ms_instance;

    public static GoldStoreManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new GoldStoreManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
    }
}
