/*
 * Tests for the startup download against a resource server stub. Each test starts the director and
 * runs frames until the server list, the version string or the message box appears. It then checks
 * the version saved in PlayerPrefs and whether the bundle file was saved under persistentDataPath.
 * The first test expects the stored integer 1013119 to read back as "1.13.119".
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DataDownloadTests : EngineTest
{
    /// <summary>
    /// This is where the listed bundle lands once it has been fetched. The tests check it to see
    /// whether a download took place.
    /// </summary>
    static string SavedBundle
    {
        get { return Path.Combine(Application.persistentDataPath, "Assetbundles/Android/monster/Goblin.assetbundle"); }
    }

    [Fact]
    public void StartFetchesTheChannelVersionAndServerListFromTheResourceServer()
    {
        // A first start: the bundles kept from earlier runs are cleared.
        StartDirector();
        Assert.True(RunUntil(() => GameInfo.Instance().ServerList != null, 60));

        ServerListItemConfig server = GameInfo.Instance().ServerList[0];
        Assert.Equal("127.0.0.1", server.ip);
        Assert.Equal(27001, server.port);
        Assert.Equal(1, server.srvGroupID);
        Assert.Equal("file://stubs/ResourceServer/", AssetBundleDownloader.Instance().RemotePath);

        // The version file is newer than the built-in version: it becomes the client's, and the
        // bundle it lists is fetched and kept.
        Assert.Equal(1013119, PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString()));
        Assert.Equal("1.13.119", AssetBundleDownloader.Instance().getVersionString());
        Assert.True(File.Exists(SavedBundle));
    }

    [Fact]
    public void ClientAtTheLatestVersionFetchesNoBundle()
    {
        // A bundle left by an earlier test is deleted so that its absence later shows that nothing
        // was fetched.
        if (File.Exists(SavedBundle))
        {
            File.Delete(SavedBundle);
        }
        PlayerPrefs.SetInt(E_LOCAL_DATA.ver.ToString(), 1013119);
        StartDirector();
        Assert.True(RunUntil(() => GameInfo.Instance().ServerList != null, 60));
        Assert.Equal("1.13.119", AssetBundleDownloader.Instance().getVersionString());
        Assert.False(File.Exists(SavedBundle));
    }

    [Fact]
    public void ShutdownNoticeStopsTheStartWithItsMessage()
    {
        // Channel 2 takes its files from a resource server that announces a shutdown.
        GameInfo.CHANNEL_ID = 2;
        try
        {
            StartDirector();
            Assert.True(RunUntil(() => ComponentSingleton<MSGBoxUI>.Ins.IsShow, 60));
            // The predicate is never true, so this only runs ten more frames to let the message
            // box fill its label.
            RunUntil(() => false, 10);
            UILabel text = ComponentSingleton<MSGBoxUI>.Ins.GetWinObj().transform.Find("m_MSGLabel").GetComponent<UILabel>();
            Assert.Equal("The servers are closed for maintenance.", text.text);
            Assert.Null(AssetBundleDownloader.Instance().getVersionString());
            Assert.Null(GameInfo.Instance().ServerList);
        }
        finally
        {
            // CHANNEL_ID is static, so it is put back even when an assertion fails.
            GameInfo.CHANNEL_ID = 0;
        }
    }

    [Fact]
    public void TheNewVersionIsStoredOnlyOnceItsFilesHaveArrived()
    {
        StartDirector();
        // The check runs on the first frame where the version string exists. At that point the
        // bundle is still missing and the stored version is still 1013118.
        Assert.True(RunUntil(() => AssetBundleDownloader.Instance().getVersionString() != null, 60));
        Assert.False(File.Exists(SavedBundle));
        Assert.Equal(1013118, PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString()));
    }
}
