/*
 * Tracks the local player's VIP level and total recharge for each role, and drives the VIP panel,
 * reward claims, lookups of other players' VIP levels, VIP badge creation and purchase event
 * logging. Server data arrives through OnMobileVipInfo and is kept in _vipData and in per-role
 * lists. RefreshUIInfo and SetVipDetailInfo then push it to the UI, and _NowLevel records the
 * level the detail page is showing. The constructor subscribes to server and role-switch events,
 * while OnEnter and OnExit add and remove the panel's UI handlers as a pair. A reward claim
 * depends on OnOpenVipSencondView having set _IsDaily before OnGetVipReward runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using JaldeLio;
using UnityEngine;

public class VipManager : ICommonManager
{
    /// <summary>
    /// Pairs a role ID with one 32-bit value, and serves both the per-role VIP level list and the
    /// per-role total recharge list.
    /// </summary>
    class VIP
    {
        public UInt64 role;
        public UInt32 data;
    }

    /// <summary>
    /// Level of the detail page on screen. A value of -1 means no page is chosen yet, so the next
    /// server update shows the player's own level.
    /// </summary>
    private int _NowLevel = -1;
    /// <summary>
    /// Cache of VIP levels for other roles, keyed by roleUID. It is filled from server responses
    /// and from the local player's own level, and it answers repeated lookups without a new
    /// request.
    /// </summary>
    private List<RoleVipLvData> _roleVipInfoCache = new List<RoleVipLvData>();
    /// <summary>
    /// Largest number of role IDs in one query request. A partial final batch is padded with zero
    /// IDs up to this length.
    /// </summary>
    const int _roleIdsOfLength = 10;

    /// <summary>
    /// Set by the VipLevel setter when the level rises, and read by OnMobileVipInfo to hold back
    /// the recharge message.
    /// </summary>
    private bool _showVipLevelUpgrade;
    /// <summary>
    /// Set by the TotalRecharge setter when the total rises during the current server update.
    /// </summary>
    private bool _showVipChargeSuccess;
    private VipData _vipData;
    /// <summary>
    /// Whether the open reward view is for daily rewards. OnOpenVipSencondView sets it and
    /// OnGetVipReward reads it.
    /// </summary>
    private bool _IsDaily;

    private static VipManager _instance = null;

    /// <summary>
    /// OnExit does not remove these subscriptions, unlike the UI handlers that OnEnter adds.
    /// </summary>
    public VipManager()
    {
        GlobalEvent.Instance().OnMobileVipInfoDelegate += OnMobileVipInfo;
        GlobalEvent.Instance().OnMobileVipPickRewardRstDelegate += OnMobileVipPickRewardRst;
        GlobalEvent.Instance().OnRequestRoleVipInfoDelegate += OnRequestRoleVipInfoRst;
        GUIGlobalEventHandler.Instance().OnRequestReturnRoleUIDelegate += SetSwitchRole;
        GlobalEvent.Instance().OnBuyMallGoodsRst += OnBuyMallGoodsRst;
    }


    /// <summary>
    /// Creates the shared instance on the first call and returns that same object afterwards, with
    /// no locking.
    /// </summary>
    public static VipManager Instance()
    {
        if (_instance == null)
        {
            _instance = new VipManager();
        }

        return _instance;
    }

    #region VIP等级和总充值差距更新

    /// <summary>
    /// VIP level kept per role ID, so each character has its own value. It stays null until the
    /// first server update and becomes null again after a role switch.
    /// </summary>
    List<VIP> _vipLevel = null;

    /// <summary>
    /// Reads the entry for the current RoleID, and returns 0 when the list is null or has no entry
    /// for that role.
    /// </summary>
    public uint VipLevel
    {
        get
        {
            if (_vipLevel != null)
            {
                UInt64 roleId = MyPlayerInfo.Instance().RoleID;
                VIP v = _vipLevel.Find((VIP x) => { return (x.role == roleId); });
                if(v != null)
                {
                    return v.data;
                }
            }
            return 0;
        }
        // Only increases take effect. The first value for a role is stored without any event. A
        // higher value updates the entry, raises the level-change event, sets the upgrade flag and
        // opens VipShowUI, and a lower or equal value is ignored. For example, with 3 stored, a
        // value of 5 takes the upgrade path and a later value of 2 leaves 3 in place.
        private set
        {
            UInt64 roleId = MyPlayerInfo.Instance().RoleID;
            if (_vipLevel == null)
            {
                _vipLevel = new List<VIP>();
            }

            VIP v = _vipLevel.Find((VIP x) => { return (x.role == roleId); });
            if(v != null)
            {
                if(v.data != value)
                {
                    if(value > v.data)
                    {
                        v.data = value;
                        GlobalEvent.Instance().SetVipLevelChange(v.data);
                        // 用于提示VIP升级 
                        _showVipLevelUpgrade = true;
                        ComponentSingleton<VipShowUI>.Ins.Show();
                    }
                }
            }
            else
            {
                VIP temp = new VIP();
                temp.data = value;
                temp.role = roleId;

                _vipLevel.Add(temp);
            }
            
        }            
    }

    List<VIP> _vipTotalCharge = null;

    /// <summary>
    /// Returns the current role's stored total in the same way as VipLevel, and 0 when nothing is
    /// known.
    /// </summary>
    public uint TotalRecharge
    {
        get
        {
            if (_vipTotalCharge != null)
            {
                UInt64 roleId = MyPlayerInfo.Instance().RoleID;
                VIP v = _vipTotalCharge.Find((VIP x) => { return (x.role == roleId); });
                if (v != null)
                {
                    return v.data;
                }
            }
            return 0;
        }
        // Follows the same increase-only rule as VipLevel. The first value is stored without an
        // event, a larger value sets _showVipChargeSuccess and raises the total-charge event, and
        // a smaller value is ignored.
        private set
        {
            UInt64 roleId = MyPlayerInfo.Instance().RoleID;
            if (_vipTotalCharge == null)
            {
                _vipTotalCharge = new List<VIP>();
            }

            VIP v = _vipTotalCharge.Find((VIP x) => { return (x.role == roleId); });
            if (v != null)
            {
                if(v.data != value)
                {
                    if(value > v.data)
                    {
                        v.data = value;
                        _showVipChargeSuccess = true;
                        GlobalEvent.Instance().SetVipTotalChargeChange(v.data);
                    } 
                }

            }
            else
            {
                VIP temp = new VIP();
                temp.data = value;
                temp.role = roleId;

                _vipTotalCharge.Add(temp);
            }
        }
    }

    # endregion

    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnRechargeVipDelegate += OnRechargeVip;
        GUIGlobalEventHandler.Instance().OnNextVipShowDelegate += OnNextVipShow;
        GUIGlobalEventHandler.Instance().OnPreviousVipShowDelegate += OnPreviousVipShow;
        GUIGlobalEventHandler.Instance().OnCloseVipUIDelegate += OnCloseVipUI;
        GUIGlobalEventHandler.Instance().OnGetVipRewardDelegate += OnGetVipReward;
        GUIGlobalEventHandler.Instance().OnOpenVipSencondViewDelegate += OnOpenVipSencondView;

        ComponentSingleton<VipUI>.Ins.Show();

        // Resetting here makes each opening of the panel start at the player's own level rather
        // than the last page viewed.
        _NowLevel = -1;

        RefreshUIInfo();
        if (_vipData != null)
        {
            // Fills the detail page at once from the last server data. With no data yet,
            // OnMobileVipInfo fills it when the data arrives.
            SetVipDetailInfo(_vipData.vipLevel, _vipData.getRewards, _vipData.getDailyRewards, _vipData.startVipLevelOfDailyRewards);
                
        }
    }

    /// <summary>
    /// Removes exactly the handlers added in OnEnter, so the two calls must stay paired or the
    /// handlers run more than once.
    /// </summary>
    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnRechargeVipDelegate -= OnRechargeVip;
        GUIGlobalEventHandler.Instance().OnNextVipShowDelegate -= OnNextVipShow;
        GUIGlobalEventHandler.Instance().OnPreviousVipShowDelegate -= OnPreviousVipShow;
        GUIGlobalEventHandler.Instance().OnCloseVipUIDelegate -= OnCloseVipUI;
        GUIGlobalEventHandler.Instance().OnGetVipRewardDelegate -= OnGetVipReward;
        GUIGlobalEventHandler.Instance().OnOpenVipSencondViewDelegate -= OnOpenVipSencondView;


        ResetData();

        ComponentSingleton<VipUI>.Ins.Hide();
    }

    public void OnReset()
    {
    }

    private void ResetData()
    {
    }

    /// <summary>
    /// 显示vip的基本信息，是否vip满级等
    /// </summary>
    private void RefreshUIInfo()
    {
        // Nothing is shown until the first server update.
        if (_vipData == null) { return; }

        uint curTotalCharge = _vipData.totalRecharge;

        // Level 12 is treated as the top level, and the next-level search runs only below it.
        bool isMaxVip = _vipData.vipLevel == 12;
        uint dialogRecharge = 0;

        if (!isMaxVip)
        {
            // Finds the first level whose experience threshold exceeds the total recharge. For
            // example, with thresholds 0, 100 and 500 for levels 0 to 2 and a total of 250, the
            // loop stops at level 2 with a target of 500, which leaves a gap of 250.
            for (int i = 0; i <= 12; i++)
            {
                int nextExperience = VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.Experience, i);
                if (nextExperience > curTotalCharge)
                {
                    dialogRecharge = (uint)nextExperience;
                    break;
                }
            }
        }
        else
        {
            // At the top level the bar's target is the current level's own threshold.
            dialogRecharge = (uint)VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.Experience, (int)VipLevel);
        }

        string totalChargeStr = String.Empty;

        if (isMaxVip)
        {
            totalChargeStr = String.Format(GUIHelper.ParseStringTable(1050146), VipLevel);
        }
        else
        {
            // The text below the top level is formatted from the current level, the amount still
            // needed and the next level.
            totalChargeStr = String.Format(GUIHelper.ParseStringTable(1050147), VipLevel, (dialogRecharge - curTotalCharge), VipLevel + 1);
        }

        GUIGlobalEvent.Instance().SetRefreshVipBasicInfo(curTotalCharge, dialogRecharge, totalChargeStr, isMaxVip, VipLevel, VipLevel + 1);
    }

    /// <summary>
    /// 设置VIP明细子界面的详细信息
    /// </summary>
    /// <param name="targetLevel"></param>
    public void SetVipDetailInfo(int targetLevel, uint getRewards, uint getDailyRewards, int dailyStartVip)
    {
        // Level 0 has no detail page, so it is shown as level 1.
        if (targetLevel == 0) { targetLevel = 1; }

        // Remembered so that the next, previous and reward handlers work from the page on screen.
        _NowLevel = targetLevel;

        GUIGlobalEvent.Instance().SetRefreshDetailVip(targetLevel, getRewards, getDailyRewards, dailyStartVip);
    }

		/// <summary>
		/// 比较玩家vip等级是否满足
		/// </summary>
		/// <param name="eType"></param>
		/// <returns></returns>
    public bool IsVipLevelEnough(VipPlusConfig.Type eType)
    {
        // Reads the configured value of eType at the player's current level, and a value of 0
        // counts as not unlocked.
        int unlockLevel = VipPlusConfigManager.Instance().GetIntData(eType, (int)VipLevel);
				// 如果没有该vip等级
        if (unlockLevel == 0)
        {
            string reasonStr = GUIHelper.ParseStringTable(1050148);
            // The hint box's confirm callback opens the pay UI.
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(reasonStr, GUIHelper.ParseStringTable(1050088), () => { GamePayManager.Instance().ShowPayUI(); }, GUIHelper.ParseStringTable(1050089));
            return false;
        }

        return true;
    }

    #region 逻辑层收到的vip信息
    private void OnMobileVipInfo(VipData data)
    {
        if (data == null)
        {
            return;
        }

        // Both flags are cleared before the setters run, so afterwards they reflect only this
        // update.
        _showVipLevelUpgrade = false;
        _showVipChargeSuccess = false;

        _vipData = data;
        // These setters compare against the stored per-role values and may set the two flags
        // above.
        VipLevel = data.vipLevel;
        TotalRecharge = data.totalRecharge;

        // The recharge message appears only when the total rose without a level rise, because a
        // level rise already opens VipShowUI.
        if (!_showVipLevelUpgrade)
        {
            if (_showVipChargeSuccess)
            {
                Helper.ShowMsgBoxDirectly(GUIHelper.ParseStringTable(1050149));
            }
        }


        RefreshUIInfo();

        int showLevel = 0;

        // Keeps the page the user is browsing, and jumps to the player's level only when no page
        // is chosen.
        if(_NowLevel < 0)
        {
            showLevel = data.vipLevel;
        }
        else
        {
            showLevel = _NowLevel;
        }

        SetVipDetailInfo(showLevel, data.getRewards, data.getDailyRewards, data.startVipLevelOfDailyRewards);
    }
    #endregion

    #region vipPickRst 

    /// <summary>
    /// Plays a sound on success and passes any other result code to showOpMsg.
    /// </summary>
    void OnMobileVipPickRewardRst(byte vipLevel, int rst, bool isDaily)
    {
        EVipRst result = (EVipRst)rst;
        if(result == EVipRst.E_VIP_OK)
        {
            GUISFXHelper.PlaySFX(E_SfxType.qianchongta_lingjiang);
        }
        else
        {
            Helper.showOpMsg(rst);
        }
    }
    #endregion

    #region GAEVENT

    private void OnRechargeVip()
    {
        // Opens the pay UI only if it is not already showing.
        if(!ComponentSingleton<GamePayUI>.Ins.IsShow)
        GamePayManager.Instance().ShowPayUI();
    }

    private void OnNextVipShow()
    {
        if(_vipData != null)
        {
            // Pages upward as far as level 12.
            if (_NowLevel + 1 <= 12)
            {
                SetVipDetailInfo(_NowLevel + 1, _vipData.getRewards, _vipData.getDailyRewards, _vipData.startVipLevelOfDailyRewards);
            }
        }
    }

    private void OnPreviousVipShow()
    {
        if (_vipData != null)
        {
            // Pages downward only while the target stays above 0, so level 1 is the lowest page.
            if (_NowLevel - 1 > 0)
            {
                SetVipDetailInfo(_NowLevel - 1, _vipData.getRewards, _vipData.getDailyRewards, _vipData.startVipLevelOfDailyRewards);
            }
        }
    }

    void OnCloseVipUI()
    {
        // First removes the handlers and hides the panel. It then opens the activity jump mark
        // only when CommonUI is not visible.
        OnExit();

        if (!ComponentSingleton<CommonUI>.Ins.IsShow)
        {
            Helper.OpenActivityJumpMark();
        }
    }

    void OnGetVipReward()
    {
        // A claim needs a page and server data, and level 0 cannot be claimed.
        if(_NowLevel == 0 || _vipData == null) { return; }

        // Checks the claim mask for the current view type and sends a claim only if the reward is
        // unclaimed and reachable. The server's answer arrives in OnMobileVipPickRewardRst.
        bool alreadyGet = IsGet(_NowLevel, _IsDaily ? _vipData.getDailyRewards : _vipData.getRewards);
        bool canbeGet = CanbeGet((int)VipLevel, _NowLevel, _IsDaily, _vipData.startVipLevelOfDailyRewards);

        if (!alreadyGet && canbeGet)
        {
            NetworkProxy.SendCGMobileVipPickRewardReq((byte)_NowLevel,_IsDaily);
        }
    }

    /// <summary>
    /// Tests bit (level - 1) of the claim mask, and levels below 1 test bit 0. For example, level 3
    /// tests mask 4, so state 5 (binary 101) reports claimed and state 2 does not.
    /// </summary>
    public bool IsGet(int targetVipLevel, UInt32 state)
    {
        UInt64 tempState;
        tempState = state;

        int value = 1;

        int bitValue;

        if (targetVipLevel - 1 < 0)
        {
            bitValue = 0;
        }
        else
        {
            bitValue = targetVipLevel - 1;
        }

        return ((Int64)tempState & (value << (bitValue))) > 0;
    }

    /// <summary>
    /// A regular reward needs the player's own level to be at least the target. A daily reward also
    /// needs the target to be at least dailyStartVip. With own level 5, target 4 and start 6, a
    /// regular claim passes and a daily one fails.
    /// </summary>
    public bool CanbeGet(int selfLevel, int targetLevel, bool isDaily, int dailyStartVip)
    {
        if(!isDaily)
        {
            return selfLevel >= targetLevel;
        }

        return selfLevel >= targetLevel && targetLevel >= dailyStartVip;

    }

    /// <summary>
    /// 打开VIP详细界面
    /// </summary>
    /// <param name="isDaily"></param>
    private void OnOpenVipSencondView(bool isDaily)
    {
        // Stored for OnGetVipReward, which then claims the kind of reward this view shows.
        _IsDaily = isDaily;

        bool alreadyGet = IsGet(_NowLevel, isDaily ? _vipData.getDailyRewards : _vipData.getRewards);
        bool canbeGet = CanbeGet((int)VipLevel, _NowLevel, isDaily, _vipData.startVipLevelOfDailyRewards);

        //如果今天已经领取过了，则不能继续领取
        canbeGet = !alreadyGet && canbeGet;

        // Nothing is sent to the UI when the reward is already claimed or not reachable.
        if (canbeGet)
        {
            string rewardStr = isDaily ? string.Format(GUIHelper.ParseStringTable(1050150), _NowLevel) : string.Format(GUIHelper.ParseStringTable(1050151), _NowLevel);


            VipPlusConfig.Type type = isDaily ? VipPlusConfig.Type.PackageDaily : VipPlusConfig.Type.Package;
            // Price of this type of package at the viewed level.
            int price = VipPlusConfigManager.Instance().GetIntData(type, _NowLevel);

            GUIGlobalEvent.Instance().SetSecondVipInfo(rewardStr, price, canbeGet);
        }
    }
    #endregion


    #region 切换角色相关

    //玩家信息同步
    void SetSwitchRole()
    {
        // Drops the cached level and total of every role. The next server update rebuilds them and
        // stores the first values without upgrade or recharge events.
        _vipLevel = null;
        _vipTotalCharge = null;
    }
    #endregion

    /// <summary>
    /// 设置工会面板的Vip信息，通过玩家ID
    /// </summary>
    /// <param name="roleIds"></param>
    public void RequestPlayerVipInfo(UInt64[] roleIds)
    {
        // Answers from the cache when every ID is known, and otherwise queries the server in
        // batches. Note that this method changes the caller's array.
        if (roleIds == null || roleIds.Length == 0) { return; }

        bool isSendToServer = false;

        if (_roleVipInfoCache != null)
        {
            for (int i = 0; i < roleIds.Length; i++)
            {
                if (roleIds[i] == 0) { continue; }
                // The local player's entry is written from VipLevel rather than requested from the
                // server.
                if (roleIds[i] == MyPlayerInfo.Instance().RoleID)
                {
                    RoleVipLvData _findData = _roleVipInfoCache.Find((RoleVipLvData item) => { return (item != null && item.roleUID == roleIds[i]); });

                    if (_findData == null)
                    {
                        RoleVipLvData temp = new RoleVipLvData();
                        temp.roleUID = roleIds[i];
                        temp.vipLv = (byte)VipLevel;
                        _roleVipInfoCache.Add(temp);
                    }
                    else
                    {

                        _findData.vipLv = (byte)VipLevel;

                    }

                    continue;
                }


                RoleVipLvData findData = _roleVipInfoCache.Find((RoleVipLvData item) => { return (item != null && item.roleUID == roleIds[i]); });
                if (findData != null)
                {
                    // Cached IDs are set to zero in the caller's array so that the query below
                    // skips them.
                    roleIds[i] = 0;
                    continue;
                }
                else
                {
                    isSendToServer = true;
                }


            }
        }

        // When every ID is cached, the whole cache is published and no request is sent.
        if (!isSendToServer && _roleVipInfoCache != null)
        {
            GUIGlobalEvent.Instance().SetRoleVipInfoRst(_roleVipInfoCache);
            return;
        }

        // Sends each batch of ten as soon as it is full, and zero IDs are never added.
        List<UInt64> data = new List<UInt64>();
        for (int i = 0; i < roleIds.Length; i++)
        {
            if (roleIds[i] != 0)
            {
                data.Add(roleIds[i]);
            }

            if (data.Count == _roleIdsOfLength)
            {
                NetworkProxy.SendCGQueryRoleVipLvReq(data.ToArray());
                data.Clear();
                continue;
            }

        }

        // A partial final batch is padded with zeros to ten IDs. For example, 23 uncached IDs
        // produce two requests of ten, then a third with three IDs and seven zeros.
        int lastIdCount = _roleIdsOfLength - data.Count;
        if (data.Count > 0 && data.Count < _roleIdsOfLength)
        {
            for (int i = 0; i < lastIdCount; i++)
            {
                data.Add(0);
            }
        }

        if (data.Count == _roleIdsOfLength)
        {
            NetworkProxy.SendCGQueryRoleVipLvReq(data.ToArray());
        }


    }
    /// <summary>
    /// Merges the server results into the cache by roleUID and replaces the levels of known roles.
    /// It then publishes the whole cache and, when the union flag is on, forwards the raw array to
    /// UnionManager.
    /// </summary>
    void OnRequestRoleVipInfoRst(RoleVipLvData[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] != null)
            {
                if (_roleVipInfoCache == null) { _roleVipInfoCache = new List<RoleVipLvData>(); }

                RoleVipLvData _findData = _roleVipInfoCache.Find((RoleVipLvData item) => { return (item != null && item.roleUID == data[i].roleUID); });

                if (_findData == null)
                {
                    _roleVipInfoCache.Add(data[i]);
                }
                else
                {
                    _findData.roleUID = data[i].roleUID;
                    _findData.vipLv = data[i].vipLv;
                }
            }

        }

        if (_roleVipInfoCache != null && _roleVipInfoCache.Count > 0)
        {
            GUIGlobalEvent.Instance().SetRoleVipInfoRst(_roleVipInfoCache);

        }

        if (UnionManager.Instance().InUnionMark)
        {
            UnionManager.Instance().UnionMembersVipInfoDelegate(data);
        }

    }


    /// <summary>
    /// 制作VIP形象
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="vipLevel"></param>
    /// <param name="pivot"></param>
    /// <param name="depth"></param>
    /// <param name="eType"></param>
    /// <returns></returns>
    public VipImage CreateVipImage(GameObject parent, uint vipLevel, UIWidget.Pivot pivot, int depth, VipImage.Type eType = VipImage.Type.Triangle)
    {
        // Builds a parent named "offset" that holds the VipImage, and a child named "vip" that
        // holds the sprite. The parent is moved at the end so the badge lines up with the pivot.
        GameObject VipImgParent = new GameObject();
        VipImgParent.transform.parent = parent.transform;
        VipImgParent.transform.localScale = Vector3.one;
        VipImgParent.transform.localRotation = Quaternion.identity;
        VipImgParent.transform.localPosition = Vector3.zero;
        VipImgParent.name = "offset";

        GameObject VipImgObj = new GameObject();
        VipImgObj.transform.parent = VipImgParent.transform;
        VipImgObj.transform.localScale = Vector3.one;
        VipImgObj.transform.localRotation = Quaternion.identity;
        VipImgObj.name = "vip";

        VipImage vipImage = VipImgParent.AddComponent<VipImage>();

        if (vipImage != null)
        {
            vipImage.SetBasic(VipImgParent, depth, pivot);
        }

        int maxTotalWidth = 0;
        int maxHeight = 0;

        // If the atlas or sprite is unavailable, the width and height stay 0, so the pivot shifts
        // below move nothing.
        UIAtlas vipAtlasObj = UIAtlasManager.Ins.GetAtlas("VipAtlasRef");

        if (vipAtlasObj != null)
        {
            UIAtlas vipAtlas = vipAtlasObj.GetComponent<UIAtlas>();

            if (vipAtlas != null)
            {
                UISprite vipSprite = VipImgObj.AddComponent<UISprite>();

                if (vipSprite != null)
                {
                    vipSprite.atlas = vipAtlas;

                    //VIP形象图标名称添加
                    string vipNameStr = string.Empty;

                    // Triangle badges use the sprite name "V" plus the level, and other types use
                    // "vip" plus the level.
                    if(eType == VipImage.Type.Triangle)
                    {
                        vipNameStr = string.Format("V{0}", vipLevel);
                    }
                    else
                    {
                        vipNameStr = string.Format("vip{0}", vipLevel);;
                    }

                    vipSprite.spriteName = vipNameStr;

                    // Level 0 gets a 2 by 2 sprite instead of its natural pixel size.
                    if(vipLevel == 0)
                    {
                        vipSprite.width = 2;
                        vipSprite.height = 2;
                    }
                    else
                    {
                        vipSprite.MakePixelPerfect();
                    }
 

                    vipSprite.depth = depth;
                    // A left pivot makes the sprite extend rightward from the child's origin, and
                    // the shifts below rely on that.
                    vipSprite.pivot = UIWidget.Pivot.Left;

                    VipImgObj.transform.localPosition = Vector3.zero;
                    vipImage.SetSprite(vipSprite, eType);

                    maxTotalWidth += vipSprite.width;
                    maxHeight = vipSprite.height > maxHeight ? vipSprite.height : maxHeight;
                }
            }
        }

        // Shifts horizontally by the sprite width. For example, a 40 by 20 sprite moves 0 for left
        // pivots, -40 for right pivots and -20 for centred ones.
        switch (pivot)
        {
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.BottomLeft:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(0, 0, 0);
                }
                break;
            case UIWidget.Pivot.TopRight:
            case UIWidget.Pivot.Right:
            case UIWidget.Pivot.BottomRight:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(-maxTotalWidth, 0, 0);
                }
                break;
            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.Center:
            case UIWidget.Pivot.Bottom:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(-maxTotalWidth / 2f, 0, 0);
                }
                break;
            default:
                break;
        }

        // Shifts vertically by half the height. With a height of 20, bottom pivots move up 10 and
        // top pivots move down 10.
        switch (pivot)
        {
            case UIWidget.Pivot.BottomLeft:
            case UIWidget.Pivot.Bottom:
            case UIWidget.Pivot.BottomRight:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(0, maxHeight / 2f, 0);
                }
                break;
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.Center:
            case UIWidget.Pivot.Right:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(0, 0, 0);
                }
                break;
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.Top:
            case UIWidget.Pivot.TopRight:
                {
                    VipImgParent.transform.localPosition = VipImgParent.transform.localPosition + new Vector3(0, -maxHeight / 2f, 0);
                }
                break;
            default:
                break;
        }
        return vipImage;
    }


    /// <summary>
    /// 购买回调统计信息
    /// </summary>
    /// <param name="autoUse"></param>
    /// <param name="result"></param>
    /// <param name="goodId"></param>
    /// <param name="goodCount"></param>
    private void OnBuyMallGoodsRst(bool autoUse, int result, uint goodId, uint goodCount)
    {
        // Only a successful purchase whose mall and item configs are both found produces a consume
        // event for the SDK.
        EBuyMallGoodsResponseCode eRes = (EBuyMallGoodsResponseCode)result;
        if(eRes == EBuyMallGoodsResponseCode.E_BMGRC_SUCCESS)
        {
            ItemMallConfig itemMallCfg = ItemMallConfigManager.Instance().GetConfigByIndex((int)goodId);
            if(itemMallCfg != null)
            {
                ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV((uint)itemMallCfg.ItemId);
                if(itemCfg != null)
                {
                    string shopType = string.Format("未知商城{0}", itemMallCfg.StoreType.ToString());
                    switch(itemMallCfg.StoreType)
                    {
                        case 0:
                            shopType = "荣誉商城";
                            break;

                        case 1:
                            shopType = "钻石商城";
                            break;

                        case 2:
                            shopType = "勋章商城";
                            break;

                        case 3:
                            shopType = "绑钻商城";
                            break;
                    }
                     
                    string param5 = string.Format("{0} 道具:{1}", shopType, itemCfg.id.ToString());
                    // The crystal value is the count times the unit price, so 3 items at 50 give
                    // "150".
                    string param6 = (goodCount * itemMallCfg.UnitPrice).ToString();
                    string param7 = goodCount.ToString();
                    string param8 = itemMallCfg.ItemId.ToString();
                    string param9 = itemMallCfg.ItemName.ToString();
                    string param10 = GameInfo.Instance().SERVER_GROUP_ID.ToString();

                    UnityEngine.Debug.Log("北美consume start");
                    Hashtable ht = new Hashtable();
                    ht.Add("crystal", param6);
                    ht.Add("amount", param7);
                    ht.Add("itemId", param8);
                    ht.Add("itemName", param9);
                    ht.Add("serverId", param10);

                    // The hashtable keys become the JSON field names passed to LogEvent_Consume.
                    string jsonPram = React.JsonSerializer.Encode(ht);
                    SDKManager_NorthUSA.Instance.LogEvent_Consume(jsonPram);
                }
            }
        }
    }
}
