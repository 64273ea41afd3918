using System;
using System.IO;

/// <summary>
/// The game's way to the downloaded resources that AssetBundleDownloader keeps: the tables of the
/// configs zip, the extracted bundles and the unpacked reactables.
/// </summary>
public static class AssetBundleHelper
{
    private const string MONSTER_FOLDER = "monster/";
    private const string DESIGNWORKS_FOLDER = "designworks/";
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
    /// The asset of that name from its extracted bundle, or null when the bundle is not loaded. A
    /// monster's or a level's design works bundle is named after it; bundleUrl names another bundle.
    /// </summary>
    public static UnityEngine.Object getAsset(string name, E_LOADASSET_TYPE type, string bundleUrl = null)
    {
        if (type == E_LOADASSET_TYPE.REACTABLES)
        {
            return getReactAsset(name);
        }
        if (bundleUrl == null)
        {
            bundleUrl = (type == E_LOADASSET_TYPE.DESIGNWORKS) ? getDesignWorkABPath(name) : getMonsterFolderPath() + name + BUNDLE_EXT;
        }
        return AssetBundleDownloader.Instance().getCachedAssetByUrl(bundleUrl, name.ToLower());
    }

    /// <summary>
    /// The design works asset of a level (LevelConfig.DesignWorks, e.g. "Levels/Town/DW_Town"): its
    /// name, and the bundle it comes in.
    /// </summary>
    public static string getDesignWorkName(string designWorks)
    {
        return Path.GetFileName(designWorks);
    }

    public static string getDesignWorkABPath(string designWorks)
    {
        return getAssetFolderPath() + DESIGNWORKS_FOLDER + getDesignWorkName(designWorks) + BUNDLE_EXT;
    }

    /// <summary>
    /// Loads and extracts a level's bundles as one pack; callback runs when all are in.
    /// </summary>
    public static void extractLevelAssets(string[] bundles, Action<object> callback)
    {
        for (int i = 0; i < bundles.Length; i++)
        {
            AssetBundleDownloader.Instance().addToPack(bundles[i], AssetBundleDownloader.E_LOADTYPE.ASSETBUNDLE_EXTRACT, null, null);
        }
        AssetBundleDownloader.Instance().loadPackNow(callback);
    }

    /// <summary>
    /// Loads files of one kind as one pack: onLoaded runs for each file, onAllLoaded once at the end.
    /// forceStates[i] fetches file i from the server even when a local copy exists.
    /// </summary>
    public static void loadIndicateTypeAssets(string[] files, bool[] forceStates, AssetBundleDownloader.E_LOADTYPE type, Action<object> onLoaded, Action<object> onAllLoaded)
    {
        for (int i = 0; i < files.Length; i++)
        {
            AssetBundleDownloader.Instance().addToPack(files[i], type, null, null, onLoaded, forceStates[i]);
        }
        AssetBundleDownloader.Instance().loadPackNow(onAllLoaded);
    }

    /// <summary>
    /// Drops a bundle's extracted assets from the cache.
    /// </summary>
    public static void unloadCachedAssetByUrl(string url)
    {
        AssetBundleDownloader.Instance().removeCachedAssetByUrl(url);
    }

    /// <summary>
    /// Points the background loader at the downloader's folders (for a level started without the
    /// download flow).
    /// </summary>
    public static void initAssetPath()
    {
        AssetBundleDownloader downloader = AssetBundleDownloader.Instance();
        BackgroundLoadManager.Instance().setPath(downloader.SavePath, downloader.StreamingPath, downloader.RemotePath);
    }

    /// <summary>
    /// The login notices, the activity list and the activity pictures' list as last downloaded, and
    /// where the pictures are fetched from.
    /// </summary>
    public static byte[] getNoticeCache()
    {
        return AssetBundleDownloader.Instance().NoticeCache;
    }

    public static byte[] getActivityCache()
    {
        return AssetBundleDownloader.Instance().ActivityCache;
    }

    public static byte[] getActivityPicCache()
    {
        return AssetBundleDownloader.Instance().ActivityPicCache;
    }

    public static string getActivityPicPath()
    {
        return AssetBundleDownloader.Instance().ActivityPicPath;
    }

    /// <summary>
    /// A reactable (AI, level or skill asset) from the folder its zip was unpacked to.
    /// </summary>
    public static UnityEngine.Object getReactAsset(string path)
    {
        return AssetBundleDownloader.Instance().getScriptableAsset(getAssetFolderPath() + path + BUNDLE_EXT);
    }
}
