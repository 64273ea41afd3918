using UnityEngine;

/// <summary>
/// Loads in the background from the places AssetBundleDownloader settles: the save folder, the
/// streaming assets and the remote address. A component; Instance() is null until one is added.
/// </summary>
public class BackgroundLoadManager : MonoBehaviour
{
    private static BackgroundLoadManager ms_Instance;

    private string m_savePath;
    private string m_streamingPath;
    private string m_remotePath;

    public static BackgroundLoadManager Instance()
    {
        return ms_Instance;
    }

    void Awake()
    {
        ms_Instance = this;
    }

    public void setPath(string savePath, string streamingPath, string remotePath)
    {
        m_savePath = savePath;
        m_streamingPath = streamingPath;
        m_remotePath = remotePath;
    }
}
