/*
 * Keeps the player's role-title list and selected title in step with the server and applies the
 * selected title's stat bonuses. The list arrives in steps: a start message clears the cache, each
 * list message appends entries, and the end message stores the selected id, sorts the cache, marks
 * owned configs and passes the list to the UI. Server events are subscribed once in the
 * constructor. UI requests are only hooked between OnEnter and OnExit. New-title notices are shown
 * at once in the default city and otherwise queued until CheckNotice runs.
 */
using System.Collections.Generic;
using System;
/// <summary>
/// 称号系统管理器
/// </summary>
public class RoleTitleManager : ICommonManager
{
    /// <summary>
    /// Titles gathered during the current list transfer. It stays null until the first list message
    /// and is cleared, not replaced, at each start.
    /// </summary>
    private List<TitleInMsg> _dataList;
    /// <summary>
    /// Ids of new titles received outside the default city, waiting for CheckNotice. _NewNoti
    /// creates it on first use.
    /// </summary>
    private List<int> _cacheNotice;

    /// <summary>
    /// These subscriptions stay active for the whole life of the instance, even while the title
    /// screen is closed. Constructing a second instance with new would attach a second set of
    /// handlers.
    /// </summary>
    public RoleTitleManager()
    {
        GlobalEvent.Instance().OnRoleTileListStartDelegate += _DataStart;
        GlobalEvent.Instance().OnRoleTitleListIngDelegate  += _DataIng;
        GlobalEvent.Instance().OnRoleTitleListEndDelegate  += _DataEnd;
        GlobalEvent.Instance().OnRoleTitleNewNotiDelegate  += _NewNoti;
        GlobalEvent.Instance().OnGCTitleInvalidNotiDelegate += _InvalidNoti;

        GlobalEvent.Instance().OnRoleTitleActiveRstDelegate += _ActiveRst;

    }

    private static RoleTitleManager _instance = null;
    public static RoleTitleManager Instance()
    {
        if (_instance == null)
            _instance = new RoleTitleManager();
        return _instance;
    }

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnRoleTitleUIActiveDelegate += ActiveTitleId;
        GUIGlobalEventHandler.Instance().OnRoleTitleUICloseDelegate  += Close;
        // The list request goes out before the UI is shown. The reply arrives later through the
        // start, list and end delegates.
        NetworkProxy.SendCGMobileRoleTitleListReq();

        ComponentSingleton<RoleTitleUI>.Ins.Show();
    }

    /// <summary>
    /// Close also calls this. In C#, removing a handler that is no longer attached does nothing, so
    /// a repeated call only hides the UI again.
    /// </summary>
    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnRoleTitleUIActiveDelegate -= ActiveTitleId;
        GUIGlobalEventHandler.Instance().OnRoleTitleUICloseDelegate  -= Close;
       
        ComponentSingleton<RoleTitleUI>.Ins.Hide();
    }

    public void OnReset()
    {
        
    }

    #region 获取数据
    private void _DataStart()
    {
        if (_dataList != null)
        {
            _dataList.Clear();
        }
    }

    private void _DataIng(GCMobileRoleTitleListRst data)
    {
        if (_dataList == null)
        {
            _dataList = new List<TitleInMsg>();
        }

       
        // Only the first validNum slots count and null slots are skipped. With 8 slots and
        // validNum 3, at most indices 0 to 2 are added.
        for (int i = 0; i < data.titleList.Length; i++)
        {
            if (i < data.validNum && data.titleList[i] != null)
            {
                _dataList.Add(data.titleList[i]);
            }
        }
    }

    private void _DataEnd(int selelctTitleId)
    {
        // The selected id is stored and its bonuses are applied before the null check, so this
        // happens even when no list message arrived.
        SetMyTitleId(selelctTitleId);

        if (_dataList == null)
        {
            return;
        }

        _dataList.Sort(CompareServerData);
        List<RoleTitleConfig> cfgData = RoleTitleConfigManager.Instance().Data;
        
        if (cfgData != null)
        {
            for (int i = 0; i < cfgData.Count; i++)
            {
                if (cfgData[i] != null)
                {
                   // Configs are matched to server entries by id. A config with no matching entry
                   // keeps its current isHave value.
                   TitleInMsg msg = _dataList.Find(x => x.titleID == cfgData[i].id);
                   if (msg != null)
                   {
                        cfgData[i].isHave = msg.isHave == 1;
                   }
               }
            }
        }
        // Sorts the list returned by Data in place, with owned titles first and then ascending id.
        cfgData.Sort(CompareCfgData);

        GUIGlobalEvent.Instance().SetRoleTitleInfo(_dataList, selelctTitleId);
    }

    /// <summary>
    /// Rebuilds the title bonus from scratch. Both title property items are cleared, the selected
    /// title's up to three property/value pairs are added, and everything is recalculated. An id of
    /// 0, or one not found in the configs, leaves the bonuses cleared, which is how unequipping
    /// removes them.
    /// </summary>
    private void CalculateProperty(int titleId)
    {
        PlayerProperty property = MyPlayerInfo.Instance().Property;
        property.getPropertyItem(E_PROPERTY_ITEM_TYPE.ROLET_TITLE).clearExtend();
        property.getPropertyItem(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE).clearExtend();


        RoleTitleConfig titleCfg = RoleTitleConfigManager.Instance().Data.Find(x => x.id == titleId);
        if (titleCfg != null)
        {
            AddProperty(titleCfg.Property1,titleCfg.Value1);
            AddProperty(titleCfg.Property2, titleCfg.Value2);
            AddProperty(titleCfg.Property3, titleCfg.Value3);
        }

        property.relcaculateAll();
    }

    /// <summary>
    /// Adds one bonus on top of the stored value, so two slots naming the same property add up.
    /// CalculateProperty clears first so that repeated calls do not stack.
    /// </summary>
    private void AddProperty(int property,int value)
    {
        // A property type of 0 or below marks an unused slot.
        if (property <= 0)
        {
            return;
        }
        PlayerProperty pl = MyPlayerInfo.Instance().Property;
        float orgRolePropertyVal = 0;
        float orgScalePropertyVal = 0;

        float rolePropertyVal = 0;
        float scalePropertyVal = 0;


        E_PROPERTY dstProperty = (E_PROPERTY)(int)PropertyScaleConfigManager.Instance().PropertyTypeSToC(E_PropertyScaleType.ROLE_TITLE, (uint)property);

        float configValue = value;

        orgRolePropertyVal = pl.getProperty(E_PROPERTY_ITEM_TYPE.ROLET_TITLE, dstProperty);

        orgScalePropertyVal = pl.getScaleProperty(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, dstProperty);

        // The same config value yields both a tuned flat amount and a scale amount, and each is
        // added to its own property item.
        rolePropertyVal = PropertyForShow.tuneProperty(configValue, E_PropertyScaleType.ROLE_TITLE, (uint)dstProperty, 0, 0);

        scalePropertyVal = PropertyForShow.scaleProperty(configValue, E_PropertyScaleType.ROLE_TITLE, (uint)dstProperty, 0, 0);

        pl.setProperty(E_PROPERTY_ITEM_TYPE.ROLET_TITLE, dstProperty, orgRolePropertyVal + rolePropertyVal);
        pl.setScalePropery(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, dstProperty, orgScalePropertyVal + scalePropertyVal);
    }

    /// <summary>
    /// 排序服务器配置数据用
    /// </summary>
    /// <param name="t1"></param>
    /// <param name="t2"></param>
    /// <returns></returns>
    private int CompareServerData(TitleInMsg t1, TitleInMsg t2)
    {
        // Higher isHave sorts first, and ties go by ascending titleID. For (isHave 1, id 5), (0,
        // 2), (1, 3) the result is (1, 3), (1, 5), (0, 2).
        if (t1.isHave > t2.isHave)
        {
            return -1;
        }
        else if (t1.isHave < t2.isHave)
        {
            return 1;
        }
        else if (t1.isHave == t2.isHave)
        {
            if (t1.titleID > t2.titleID)
            {
                return 1;
            }
            else if (t1.titleID < t2.titleID)
            {
                return -1;
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// 排序客户端CONFIG数据用
    /// </summary>
    /// <param name="r1"></param>
    /// <param name="r2"></param>
    /// <returns></returns>
    private int CompareCfgData(RoleTitleConfig r1, RoleTitleConfig r2)
    {
        // Owned configs come before unowned ones; with equal ownership, lower id comes first.
        if (r1.isHave != r2.isHave)
        {
            if (r1.isHave)
            {
                return -1;
            }
            else if (!r1.isHave)
            {
                return 1;
            }
        }
        else
        {
            if (r1.id > r2.id)
            {
                return 1;
            }
            else if (r1.id < r2.id)
            {
                return -1;
            }
            return 0;
        }
        return 0;
    }
    #endregion

    #region 提示操作
    /// <summary>
    /// On success the new id is stored and the bonuses are recalculated. The UI list is refreshed
    /// only while the title screen is open. Any other code is shown as an operation message.
    /// </summary>
    private void _ActiveRst(int titleId,int errorCode)
    {
        ActiveTitleErrorCode code = (ActiveTitleErrorCode)errorCode;
        if (code == ActiveTitleErrorCode.ActiveTitleErrorCode_SUCCESS)
        {
            SetMyTitleId(titleId);
            if (ComponentSingleton<RoleTitleUI>.Ins.IsShow)
            {
                GUIGlobalEvent.Instance().SetRoleTitleInfo(_dataList, titleId);
            }
        }
        else
        {
            Helper.showOpMsg(errorCode);
        }
    }


    /// <summary>
    /// Shows all queued titles in one box. If the box is already open, the queue is kept for a
    /// later call.
    /// </summary>
    public void CheckNotice()
    {
        if (_cacheNotice == null || _cacheNotice.Count == 0)
        {
            return;
        }

        if (ComponentSingleton<RoleTitleBoxUI>.Ins.IsShow)
        {
            return;
        }

        ComponentSingleton<RoleTitleBoxUI>.Ins.Show();
        ComponentSingleton<RoleTitleBoxUI>.Ins.SetData(_cacheNotice);

        _cacheNotice.Clear();

    }

    

    private void _NewNoti(int titleId)
    {
        // New-title notices are dropped entirely while a guide is running.
        if (TSingleton<GuideHandler>.Instance().InGuide)
        {
            return;
        }

        if (_cacheNotice == null)
        {
            _cacheNotice = new List<int>();
        }

       
        // In the default city the title is shown at once. If the box is already open, this notice
        // is neither shown nor queued. Elsewhere it waits in the queue.
        if (GameInfo.Instance().LevelID == GameInfo.Instance().DefaultCityID)
        {
            if (ComponentSingleton<RoleTitleBoxUI>.Ins.IsShow)
            {
                return;
            }
            ComponentSingleton<RoleTitleBoxUI>.Ins.Show();
            ComponentSingleton<RoleTitleBoxUI>.Ins.SetData(new List<int>() { titleId });
        }
        else
        {
            _cacheNotice.Add(titleId);
        }       
    }

    /// <summary>
    /// Shows the hint UI first if needed, then marks the title as expired. If it was the equipped
    /// title, the id is reset to 0, which clears its bonuses.
    /// </summary>
    public void _InvalidNoti(int titleId)
    {
        if (!ComponentSingleton<RoleTitleHintUI>.Ins.IsShow)
        {
            ComponentSingleton<RoleTitleHintUI>.Ins.Show();
        }
        ComponentSingleton<RoleTitleHintUI>.Ins.SetInvalidTitle(titleId);

        if (MyPlayerInfo.Instance().TitleId == titleId)
        {
            SetMyTitleId(0);
        }
    }

    #endregion

    #region 处理页面请求

    /// <summary>
    /// The server gets 1 to equip and 0 to unequip. The answer comes back through _ActiveRst.
    /// </summary>
    private void ActiveTitleId(int titleId,bool isActive)
    {
        if (isActive)
        {
            NetworkProxy.SendCGMobileRoleActiveTitleReq(titleId,1);
        }
        else
        {
            NetworkProxy.SendCGMobileRoleActiveTitleReq(titleId, 0);
        }
    }

    private void Close()
    {
        OnExit();
    }
    #endregion

    /// <summary>
    /// 保存当前称号ID
    /// </summary>
    /// <param name="id"></param>
    private void SetMyTitleId(int id)
    {
        // Stores the id, signals the change, then recomputes the bonuses for the new id.
        MyPlayerInfo.Instance().TitleId = id;
        GUIGlobalEvent.Instance().SetRoleTitleIdChange();

        // 属性重新计算
        CalculateProperty(id);
    }
}
