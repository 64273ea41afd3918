using System.Collections.Generic;

/// <summary>
/// The operation activities (exchanges, offers...). Their screen is not among the game's sources;
/// entering, like the data refresh, asks the server for the activities, whose replies the exchange
/// and offer managers take. Also turns an exchange's costs and rewards into what the player owns and
/// needs.
/// </summary>
public class OpenActivityManager
{
    /// <summary>
    /// One exchange: its costs (from), its reward (to), how often it may be claimed and was claimed,
    /// and whether it can be claimed now.
    /// </summary>
    public class ConvertItemDetail
    {
        public uint activityId;
        public int maxCount;
        public int rcvCount;
        public List<ConvertItemBase> from = new List<ConvertItemBase>();
        public List<ConvertItemBase> to = new List<ConvertItemBase>();
        public bool CanbeGet;
    }

    /// <summary>
    /// An item of an exchange: how many are needed and how many the player owns.
    /// </summary>
    public class ConvertItemBase
    {
        public uint itemId;
        public int needNum;
        public int ownNum;
    }

    static OpenActivityManager ms_instance;

    public static OpenActivityManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new OpenActivityManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        SendGetOperationActionTaskInfoReq();
    }

    /// <summary>
    /// The main screen's exchange takes the replies, so it is made first.
    /// </summary>
    public void SendGetOperationActionTaskInfoReq()
    {
        ExchangeInMainUIManager.Instance();
        NetworkProxy.GetOperationActionTaskInfoReq();
    }

    /// <summary>
    /// The item of an exchange with the player's stock of it: a currency from the player's assets,
    /// anything else from the bag. Item 0 is no item (null).
    /// </summary>
    public static ConvertItemBase ConvertToLocalDataPlus(uint itemId, int needNum)
    {
        if (itemId == 0)
        {
            return null;
        }
        ConvertItemBase item = new ConvertItemBase();
        item.itemId = itemId;
        item.needNum = needNum;
        AssetProperty asset = MyPlayerInfo.Instance().MyAssetProperty;
        switch (itemId)
        {
            case UIItem.COINID:
                item.ownNum = (int)asset.gold;
                break;
            case UIItem.BLUECRTSTANID:
                item.ownNum = (int)asset.blue_crystal;
                break;
            case UIItem.REDCRYSTANID:
                item.ownNum = (int)asset.red_crystal;
                break;
            case UIItem.HONORID:
                item.ownNum = (int)asset.honor;
                break;
            case UIItem.MEDALID:
                item.ownNum = (int)asset.pvpMedalNum;
                break;
            case UIItem.SACREDSEAL:
                item.ownNum = (int)asset.sacredSeal;
                break;
            default:
                item.ownNum = BagManager.Instance().getItemTotalNum(itemId);
                break;
        }
        return item;
    }
}
