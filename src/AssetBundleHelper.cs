using System.IO;

/// <summary>
/// The game's way to the downloaded resources that AssetBundleDownloader keeps: the tables of the
/// configs zip, the extracted bundles and the unpacked reactables.
/// </summary>
public static class AssetBundleHelper
{
    private const string MONSTER_FOLDER = "monster/";
    private const string BUNDLE_EXT = ".assetbundle";

    public static string getCsvCache(string fileName)
    {
        return AssetBundleDownloader.Instance().getCsvCache(fileName);
    }

    public static void removeCsvCache(string fileName)
    {
        AssetBundleDownloader.Instance().removeCsvCache(fileName);
    }

    /// <summary>
    /// The bundles' folder of this device, e.g. "Assetbundles/Android/".
    /// </summary>
    public static string getAssetFolderPath()
    {
        return AssetBundleDownloader.Instance().getDeviceFolder();
    }

    public static string getMonsterFolderPath()
    {
        return getAssetFolderPath() + MONSTER_FOLDER;
    }

    /// <summary>
    /// The prefab's name without its folders: "Monsters/Orc" gives "Orc".
    /// </summary>
    public static string getMonsterPrefabRawName(string path)
    {
        return Path.GetFileName(path);
    }

    /// <summary>
    /// The asset of that name from its extracted bundle (a monster's bundle is named after it), or
    /// null when the bundle is not loaded.
    /// </summary>
    public static UnityEngine.Object getAsset(string name, E_LOADASSET_TYPE type)
    {
        if (type == E_LOADASSET_TYPE.REACTABLES)
        {
            return getReactAsset(name);
        }
        return AssetBundleDownloader.Instance().getCachedAssetByUrl(getMonsterFolderPath() + name + BUNDLE_EXT, name.ToLower());
    }

    /// <summary>
    /// A reactable (AI, level or skill asset) from the folder its zip was unpacked to.
    /// </summary>
    public static UnityEngine.Object getReactAsset(string path)
    {
        return AssetBundleDownloader.Instance().getScriptableAsset(getAssetFolderPath() + path + BUNDLE_EXT);
    }
}
