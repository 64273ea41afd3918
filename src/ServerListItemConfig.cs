/// <summary>
/// One game server of the server list that AssetBundleDownloader fetches; GameInfo.ServerList holds
/// them. recommend is a field, as the list's parser fills it through int.TryParse.
/// </summary>
public class ServerListItemConfig
{
    public int index;
    public string name;
    public string domain;
    public string ip;
    public int port;
    public int srvGroupID;
    public string state;
    public string notice;
    public string activity;
    public long roomID;
    public int recommend;
    public bool isMaintain;
}
