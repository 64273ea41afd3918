using UnityEngine;
using Xunit;

public class DataDownloadTests : EngineTest
{
    [Fact]
    public void DownloaderReadsItsSettingsThenFetchesTheServerListChannelNoticeAndVersion()
    {
        GameObject go = new GameObject("Downloader");
        go.AddComponent<BackgroundLoadManager>();
        AssetBundleDownloader downloader = go.AddComponent<AssetBundleDownloader>();
        Assert.Same(downloader, AssetBundleDownloader.Instance());
        Assert.Equal(1013118, PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString()));
        Assert.Equal("file://stubs/ResourceServer/", downloader.RemotePath);

        bool listed = false;
        downloader.addLoadTask("Serverlist", AssetBundleDownloader.E_LOADTYPE.SERVER_LIST_WEB, null, o => listed = true, true);
        EngineLoop.RunUntil(() => listed, 10);
        ServerListItemConfig server = downloader.serverConfigList[0];
        Assert.Equal("127.0.0.1", server.ip);
        Assert.Equal(27001, server.port);
        Assert.Equal(1, downloader.RecommendIndex);

        // Channel, shutdown notice (none), then the version file, newer than the built-in version.
        downloader.loadChannelData(null);
        EngineLoop.RunUntil(() => downloader.getVersionString() != null, 10);
        Assert.Equal("1.13.119", downloader.getVersionString());
    }
}
