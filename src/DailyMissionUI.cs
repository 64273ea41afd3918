/*
 * Drives the daily mission window, which has one panel per tab (level, rank, action point,
 * strength reward, fight count, tower count). Each panel is filled by an event handler that
 * receives mission data and creates or reuses row items cloned from the accessor's template.
 * InitMenuProc caches the accessor and root panel depth, subscribes the handlers, selects the
 * level tab and only then calls the open notification, so any handler invoked in response is
 * already subscribed; DestroyMenuProc removes the same subscriptions. Rows are cached per tab, so
 * repeated updates restyle existing rows, and reward icons are built only while a row's item
 * parent has no children. Each row's claim button reaches RewardCallback, which checks for a free
 * bag slot and forwards a claim by tab type, while CloseOnClick forgets the cached rows and resets
 * the tab and layout flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps per-tab row caches (the fields at the end) that outlive a single data update, so every
/// handler can be called again and again with fresh data for the same rows.
/// </summary>
public class DailyMissionUI : UILogicBase<DailyMissionUI>
{
    #region override func
    /// <summary>
    /// Base setup runs first; the accessor is then resolved once, and the root panel depth is read
    /// for stacking reward tooltips above this window.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (null == this._accessor)
        {
            this._accessor = this.uiCtrlObj.GetComponent<DailyMissionAccessor>();
        }
        this._rootPanelDepth = this.uiCtrlObj.GetComponent<UIPanel>().depth;
        // Eleven subscriptions follow, spread over two event hubs; DestroyMenuProc must remove
        // exactly the same set, or a destroyed window would keep receiving updates.
        GUIGlobalEvent.Instance().OnSetDailyMissionDelegate += this.SetRankRewardInfo;
        GUIGlobalEvent.Instance().OnSetReachLevelInfoDelegate += this.SetReachLevelInfo;
        GUIGlobalEvent.Instance().OnSetDailyMissionActionPointDelegate += this.SetActionPoint;
        GUIGlobalEvent.Instance().OnSetDailyMissionInnerTipsDelegate += this.SetTips;
        GUIGlobalEventHandler.Instance().OnDailyMissionApTipDelegate += this.SetApTip;
        GUIGlobalEventHandler.Instance().OnDailyMissionStrengthRewardTip += this.SetStrengthTip;
        GUIGlobalEvent.Instance().OnSetStrengthRewardDelegate += this.SetStrengthReward;
        GUIGlobalEvent.Instance().OnDailyMissionReachFightNumDelegate += this.SetFightNumReward;
        GUIGlobalEvent.Instance().OnDailyMissionReachTowerDelegate += this.SetTowerNumReward;
        GUIGlobalEventHandler.Instance().OnDailyMissionFightTip += this.SetFightTip;
        GUIGlobalEventHandler.Instance().OnDailyMissionTowerTip += this.SetTowerTip;
        // The tab is selected before the open notification below, so the level panel is already
        // the only visible one when data starts arriving.
        this.InitUI(EDailyMsToggle.Level);
        GUIGlobalEventHandler.Instance().ExcuteOpenDailyMissionUI();
    }

    /// <summary>
    /// Removes the same eleven handlers before base teardown; any handler added in InitMenuProc
    /// needs a matching removal here.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetDailyMissionDelegate -= this.SetRankRewardInfo;
        GUIGlobalEvent.Instance().OnSetReachLevelInfoDelegate -= this.SetReachLevelInfo;
        GUIGlobalEvent.Instance().OnSetDailyMissionActionPointDelegate -= this.SetActionPoint;
        GUIGlobalEvent.Instance().OnSetDailyMissionInnerTipsDelegate -= this.SetTips;
        GUIGlobalEventHandler.Instance().OnDailyMissionApTipDelegate -= this.SetApTip;
        GUIGlobalEventHandler.Instance().OnDailyMissionStrengthRewardTip -= this.SetStrengthTip;
        GUIGlobalEvent.Instance().OnSetStrengthRewardDelegate -= this.SetStrengthReward;
        GUIGlobalEvent.Instance().OnDailyMissionReachFightNumDelegate -= this.SetFightNumReward;
        GUIGlobalEvent.Instance().OnDailyMissionReachTowerDelegate -= this.SetTowerNumReward;
        GUIGlobalEventHandler.Instance().OnDailyMissionFightTip -= this.SetFightTip;
        GUIGlobalEventHandler.Instance().OnDailyMissionTowerTip -= this.SetTowerTip;
        base.DestroyMenuProc();
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuDailyMission;
        }
    }

    protected override bool GameCameraMark
    {
        get
        {
            return true;
        }
    }

    #endregion
    #region main ui logic

    /// <summary>
    /// Hooks every radio to SetToggle and paints the one matching type as selected and the others
    /// as dimmed, then switches panels. Null entries in the radio list are skipped.
    /// </summary>
    private void InitUI(EDailyMsToggle type)
    {
        for(int i = 0; i < this._accessor.radios.Count; ++i)
        {
            DailyMissionRadio radio = this._accessor.radios[i];
            if (null != radio)
            {
                radio.SetInfo(this.SetToggle);
                if (radio.type == type)
                {
                    radio.iconSprite.color = Color.white;
                    // Selected text colour is (255, 223, 0) in byte terms; unselected radios get
                    // (194, 184, 174) and a gray icon.
                    radio.textLabel.color = new Color(1.0f, 223.0f / 255.0f, 0.0f, 1.0f);
                    radio.GetComponent<UIToggle>().value = true;
                }
                else
                {
                    radio.textLabel.color = new Color(194.0f / 255.0f, 184.0f / 255.0f, 174.0f / 255.0f, 1.0f);
                    radio.iconSprite.color = Color.gray;
                }
            }
        }
        // SetToggle does the panel switch and the notification; it does nothing if type already
        // equals currentType.
        this.SetToggle(type);
    }

    /// <summary>
    /// For a real tab, exactly one of the six parents ends up active; passing Count would hide all
    /// of them. The early return keeps a repeated click on the same radio from notifying the
    /// handler again.
    /// </summary>
    private void SetToggle(EDailyMsToggle type)
    {
        // currentType starts as Count and CloseOnClick resets it to Count, so the first selection
        // after creation or after a close always goes through.
        if(type == this.currentType)
        {
            return;
        }
        this.currentType = type;
        this._accessor.levelParent.gameObject.SetActive(type == EDailyMsToggle.Level);
        this._accessor.rankParent.gameObject.SetActive(type == EDailyMsToggle.Rank);
        this._accessor.actionPointParent.gameObject.SetActive(type == EDailyMsToggle.ActionPoint);
        this._accessor.strengthRewardParent.gameObject.SetActive(type == EDailyMsToggle.StrengthReward);
        this._accessor.fightParet.gameObject.SetActive(type == EDailyMsToggle.FightNum);
        this._accessor.towerParet.gameObject.SetActive(type == EDailyMsToggle.TowerNum);
        // The handler is told about the new tab only after the panels have been switched.
        GUIGlobalEventHandler.Instance().SetDailyMissionUIToggle(this.currentType);
    }

    /// <summary>
    /// Returns the first cached rank row whose enableState equals state, or null when the list is
    /// missing, empty or has no match. SetRankRewardInfo calls it with false to reuse a row freed
    /// by a Delete update before cloning a new one.
    /// </summary>
    private DailyMissionItem GetDailyMissionItem(bool state)
    {
        if (null == this._items ||
           0 == this._items.Count)
        {
            return null;
        }
        for (int i = 0; i < this._items.Count; ++i)
        {
            DailyMissionItem item = this._items[i];
            if (null != item &&
               item.enableState == state)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Re-lays out the children of tsf when it carries a UIGrid; a null transform or a missing grid
    /// is ignored.
    /// </summary>
    private void SetGridItem(Transform tsf)
    {
        if (null == tsf)
        {
            return;
        }
        UIGrid grid = tsf.GetComponent<UIGrid>();
        if (null != grid)
        {
            grid.Reposition();
        }
    }
    #endregion
    #region alter Level

    /// <summary>
    /// Applies one rank reward change: NewData fills a free or new row under rankParent, and Delete
    /// marks the matching row as free. Mission id 0 is ignored entirely. Every other state ends
    /// with a grid re-layout, including a state that neither branch handles.
    /// </summary>
    private void SetRankRewardInfo(uint missionId, QualifyingGlobalRewardConfig data, EDailyMissionState state)
    {
        if (0 == missionId)
        {
            return;
        }
        if (EDailyMissionState.NewData == state)
        {
            // Free rows (enableState false) are reused first; only when none exists is a new
            // template cloned and added to the cache.
            DailyMissionItem missionItem = this.GetDailyMissionItem(false);
            if (null == missionItem)
            {
                Transform tsf = this._accessor.NewTemplate(this._accessor.rankParent);
                if (null != tsf)
                {
                    missionItem = tsf.GetComponent<DailyMissionItem>();
                    if (null == this._items)
                    {
                        this._items = new List<DailyMissionItem>();
                    }
                    this._items.Add(missionItem);
                }
            }
            if (null != missionItem)
            {
                missionItem.missionId = missionId;
                missionItem.type = EDailyMsToggle.Rank;
                missionItem.titleLabel.text = data.SuperRobotName;
                // Old reward icons are hidden before new ones are added, because a reused row may
                // still hold icons from its previous mission.
                this.RemoveRewardDetail(missionItem);
                // Reward type codes go through ConvertToItemId; a code without a mapping becomes
                // 0, and a 0 type with a 0 count adds no icon.
                this.SetRewardDetail(missionItem, this.ConvertToItemId(data.RewardType1), data.Reward1Num);
                this.SetRewardDetail(missionItem, this.ConvertToItemId(data.RewardType2), data.Reward2Num);
                // The row is marked as in use last, so GetDailyMissionItem(false) stops handing it
                // out.
                missionItem.callback = this.RewardCallback;
                missionItem.enableState = true;
            }           
        }
        else if (EDailyMissionState.Delete == state)
        {
            if (null == this._items ||
               0 == this._items.Count)
            {
                return;
            }
            // Only the first row with this id is freed; its title and icons stay until a later
            // NewData reuses the row.
            for (int i = 0; i < this._items.Count; ++i)
            {
                DailyMissionItem item = this._items[i];
                if (item.missionId == missionId)
                {
                    item.enableState = false;
                    break;
                }
            }
        }
        this.SetGridItem(this._accessor.rankParent);
    }

    /// <summary>
    /// Adds one reward icon to target. It looks up the item config by id, draws the icon and
    /// quality frame, shows the formatted count except for equipment, and registers a press
    /// tooltip. It is skipped only when both type and num are 0, so type 0 with num 5 still adds an
    /// icon.
    /// </summary>
    private void SetRewardDetail(DailyMissionItem target, int type, int num)
    {
        if (0 == type &&
           0 == num)
        {
            return;
        }
        GameObject item = target.CreateChild();
        if (null != item)
        {
            DailyMissionItemDetail detail = item.GetComponent<DailyMissionItemDetail>();
            if (null != detail)
            {
                ItemConfig config = ItemConfigManager.Instance().GetItemConfigFromCSV((uint)type);
                GUIHelper.FormatEquipView(detail.iconSprite, config, detail.qualitySprite, true);
                detail.countLabel.text = GUIHelper.IsEquip(config) ? string.Empty : this.ConventNum(num);
                // Tooltips are placed 5 depth steps above the root panel, so they draw over this
                // window's rows.
                PressShowItemInfo.Get(item, this._accessor.tipRoot.transform, config, item.GetComponent<Collider>(), this._rootPanelDepth + 5);
            }
        }
    }

    /// <summary>
    /// Same as the three-argument overload, plus an enhancement level label. It is used for level
    /// rewards and for the first reward of fight and tower rows.
    /// </summary>
    private void SetRewardDetail(DailyMissionItem target, int type, int num, int level)
    {
        if (0 == type &&
           0 == num)
        {
            return;
        }
        GameObject item = target.CreateChild();
        if (null != item)
        {
            DailyMissionItemDetail detail = item.GetComponent<DailyMissionItemDetail>();
            if (null != detail)
            {
                ItemConfig config = ItemConfigManager.Instance().GetItemConfigFromCSV((uint)type);
                if (null == config)
                {
                    // A missing config is only logged; the icon is still formatted with the null
                    // config.
                    Debug.LogError("config is null");
                }
                GUIHelper.FormatEquipView(detail.iconSprite, config, detail.qualitySprite, true);
                detail.countLabel.text = GUIHelper.IsEquip(config) ? string.Empty : this.ConventNum(num);
                // Level 3 shows "+3"; a level of 0 or below leaves the label empty.
                detail.levelLabel.text = level > 0 ? "+" + level : string.Empty;
                PressShowItemInfo.Get(item, this._accessor.tipRoot.transform, config, item.GetComponent<Collider>(), this._rootPanelDepth + 5);
            }
        }
    }

    /// <summary>
    /// Builds an action point reward icon from fixed sprites and a count only, with no item config
    /// and no tooltip. Unlike the other overloads it always adds a child, even when num is 0.
    /// </summary>
    private void SetRewardDetail(DailyMissionItem target, int num)
    {
        GameObject item = target.CreateChild();
        if (null != item)
        {
            DailyMissionItemDetail detail = item.GetComponent<DailyMissionItemDetail>();
            if (null != detail)
            {
                detail.iconSprite.spriteName = "tili_68";
                detail.qualitySprite.spriteName = "itemdi_64";
                detail.countLabel.text = this.ConventNum(num);
            }
        }
    }

    /// <summary>
    /// Count text for reward icons, formatted by GUIHelper.
    /// </summary>
    private string ConventNum(int num)
    {
        return GUIHelper.FormatNumStr(num);
    }

    /// <summary>
    /// Hides every child under the row's item parent without destroying it, so childCount is
    /// unchanged afterwards. A null target or item parent is ignored.
    /// </summary>
    private void RemoveRewardDetail(DailyMissionItem target)
    {
        if (null != target &&
           null != target.itemParent)
        {
            for (int i = 0; i < target.itemParent.transform.childCount; ++i)
            {
                target.itemParent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// One claim handler is shared by every row. A claim is refused with a message when the bag
    /// reports no empty slot (any slot value of -1 or lower). Otherwise the request is routed by
    /// the row's tab type with its missionId, and types outside the six tabs do nothing.
    /// </summary>
    private void RewardCallback(EDailyMsToggle type, uint missionId)
    {
        int slot = BagManager.Instance().getEmptySlot();
        if(-1 >= slot)
        {
            Helper.showOpMsgWithOK(69003, null);
            return;
        }
        switch(type)
        {
            case EDailyMsToggle.Level:
                GUIGlobalEventHandler.Instance().GetReachLevelReward(missionId);
                break;
            case EDailyMsToggle.Rank:
                GUIGlobalEventHandler.Instance().GetReward(missionId);
                break;
            case EDailyMsToggle.ActionPoint:
                GUIGlobalEventHandler.Instance().GetActionPoint(missionId);
                break;
            case EDailyMsToggle.StrengthReward:
                GUIGlobalEventHandler.Instance().GetStrengthReward(missionId);
                break;
            case EDailyMsToggle.FightNum:
                GUIGlobalEventHandler.Instance().GetFightReward(missionId);
                break;
            case EDailyMsToggle.TowerNum:
                GUIGlobalEventHandler.Instance().GetTowerReward(missionId);
                break;
            default:
                break;
        }
    }
    #endregion

    #region level screen

    /// <summary>
    /// Builds or refreshes one row per level milestone, keyed by config ID in _reachLevelDic. Each
    /// row ends in one of three looks: reached and claimed (button hidden, claimed text), reached
    /// and unclaimed (enabled button with white sprites), or not reached (black background,
    /// disabled button with black sprites). Unlike SetActionPoint, data is not checked for null.
    /// </summary>
    private void SetReachLevelInfo(List<ReachLevelConfig> data)
    {
        // Completion compares this level to each config's needLevel. At level 30, a needLevel of
        // 30 counts as reached and a needLevel of 31 does not.
        int playerLvl = MyPlayerInfo.Instance().Level;
        for (int i = 0; i < data.Count; ++i)
        {
            ReachLevelConfig configData = data[i];
            Transform tsf = this.GetReachLevelTransform((int)configData.ID);
            if (null == tsf)
            {
                tsf = this._accessor.NewTemplate(this._accessor.levelParent);
                // The result is stored even if NewTemplate returned null; the lookup then still
                // yields null, so the next call tries to clone again.
                this._reachLevelDic[(int)configData.ID] = tsf;
            }
            if (null != tsf)
            {
                tsf.gameObject.SetActive(true);
                // Before the first layout, rows start at y = -600; the one-time Reposition at the
                // end then places them with animation off.
                if(false == this.init)
                {
                    tsf.transform.localPosition = new Vector3(0.0f, -600.0f, 0.0f);
                }
                DailyMissionItem missionItem = tsf.GetComponent<DailyMissionItem>();
                if (null != missionItem)
                {
                    missionItem.missionId = configData.ID;
                    missionItem.callback = this.RewardCallback;
                    // Reward icons are added only while the row has none, so repeated updates
                    // don't stack duplicates.
                    if(0 == missionItem.itemParent.transform.childCount)
                    {
                        this.SetRewardDetail(missionItem, (int)configData.Item1ID, (int)configData.Item1Num, (int)configData.Item1Lv);
                        this.SetRewardDetail(missionItem, (int)configData.Item2ID, (int)configData.Item2Num, (int)configData.Item2Lv);
                        this.SetRewardDetail(missionItem, (int)configData.Item3ID, (int)configData.Item3Num, (int)configData.Item3Lv);
                    }
                    bool complete = playerLvl >= configData.needLevel;
                    if (complete)
                    {
                        missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050374), configData.needLevel);
                        missionItem.bgSprite.color = Color.white;
                        if(configData.HasReceive)
                        {
                            missionItem.rewardButton.gameObject.SetActive(false);
                            missionItem.rewardLabel.enabled = true;
                            missionItem.rewardLabel.text = GUIHelper.ParseStringTable(1050375);
                        }
                        else
                        {
                            missionItem.rewardButton.gameObject.SetActive(true);
                            missionItem.rewardButton.isEnabled = true;
                            UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                            for(int j = 0; j < sprites.Length; ++j) 
                            {
                                sprites[j].color = Color.white;
                            }
                            missionItem.rewardButtonText.text = GUIHelper.ParseStringTable(1050376);
                            missionItem.rewardLabel.enabled = false;
                        }
                    }
                    else
                    {
                        missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050377), configData.needLevel);
                        missionItem.titleLabel.effectStyle = UILabel.Effect.None;
                        missionItem.bgSprite.color = Color.black;
                        missionItem.rewardButton.gameObject.SetActive(true);
                        missionItem.rewardButton.isEnabled = false;
                        UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                        for(int j = 0; j < sprites.Length; ++j)
                        {
                            sprites[j].color = Color.black;
                        }
                        missionItem.rewardButtonText.text = GUIHelper.ParseStringTable(1050378);
                        missionItem.rewardLabel.enabled = false;
                    }
                }
            }
        }
        // Layout runs only once per open. init becomes true after the first Reposition and is
        // cleared by CloseOnClick, and it stays false if the level parent has no grid.
        UIGrid grid = this._accessor.levelParent.GetComponent<UIGrid>();
        if(null != grid &&
          false == this.init)
        {
            grid.enablePlayAnimation = false;
            grid.Reposition();
            this.init = true;
        }
    }
    #endregion

    #region action point screen

    /// <summary>
    /// Builds or refreshes action point rows, matched by the data index stored as missionId.
    /// Claimed entries (IsGetState) keep a visible but disabled button on a black background, and
    /// the rest get an enabled button. Null data does nothing, and the grid is re-laid out on every
    /// call.
    /// </summary>
    private void SetActionPoint(List<DailyMissionActionPoint> data)
    {
        if (null == data)
        {
            return;
        }
        for (int i = 0; i < data.Count; ++i)
        {
            DailyMissionItem missionItem = this.GetActionPointItem(data[i].index);
            if (null == missionItem)
            {
                Transform tsf = this._accessor.NewTemplate(this._accessor.actionPointParent);
                if (null != tsf)
                {
                    missionItem = tsf.GetComponent<DailyMissionItem>();
                    if (null != missionItem)
                    {
                        if (null == this._actionPoinItems)
                        {
                            this._actionPoinItems = new List<DailyMissionItem>();
                        }
                        this._actionPoinItems.Add(missionItem);
                    }
                }
            }
            if (null != missionItem)
            {
                if (0 == missionItem.itemParent.transform.childCount)
                {
                    // Action point rewards use the fixed-icon overload with the ap amount as the
                    // count, added once per row.
                    this.SetRewardDetail(missionItem, (int)data[i].ap);
                }
                missionItem.missionId = (uint)data[i].index;
                missionItem.gameObject.SetActive(true);
                missionItem.titleLabel.text = data[i].des;
                missionItem.type = EDailyMsToggle.ActionPoint;
                missionItem.callback = this.RewardCallback;
                if (data[i].IsGetState)                   
                {                   
                    missionItem.bgSprite.color = Color.black;
                    missionItem.rewardButton.gameObject.SetActive(true);
                    missionItem.rewardButton.isEnabled = false;
                    missionItem.rewardLabel.enabled = false;
                }
                else
                {
                    missionItem.bgSprite.color = Color.white;
                    missionItem.rewardButton.gameObject.SetActive(true);
                    missionItem.rewardButton.isEnabled = true;
                    missionItem.rewardLabel.enabled = false;
                }
            }
        }
        UIGrid grid = this._accessor.actionPointParent.GetComponent<UIGrid>();
        if(null != grid)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Linear search of the cached action point rows by missionId; returns null before the first
    /// row is cached.
    /// </summary>
    private DailyMissionItem GetActionPointItem(int index)
    {
        if(null == this._actionPoinItems)
        {
            return null;
        }
        for(int i = 0; i < this._actionPoinItems.Count; ++i)
        {
            DailyMissionItem item = this._actionPoinItems[i];
            if(item.missionId == index)
            {
                return item;
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Dictionary lookup by config ID; returns null when the id has no cached row.
    /// </summary>
    private Transform GetReachLevelTransform(int id)
    {
        if(null == this._reachLevelDic)
        {
            return null;
        }
        if(this._reachLevelDic.ContainsKey(id))
        {
            return this._reachLevelDic[id];
        }
        return null;
    }

    /// <summary>
    /// Forgets every cached row list and the level dictionary, then reports the close. Clearing
    /// drops only the references; the row GameObjects are not destroyed here.
    /// </summary>
    void CloseOnClick()
    {
        if (null != this._items)
        {
            this._items.Clear();
        }
        if (null != this._actionPoinItems)
        {
            this._actionPoinItems.Clear();
        }
        if(null != this._reachLevelDic)
        {
            this._reachLevelDic.Clear();
        }
        if (null != this._strengthRewardItems)
        {
            this._strengthRewardItems.Clear();
        }
        if(null != this._fightRewardItems)
        {
            this._fightRewardItems.Clear();
        }
        if(null != this._towerRewardItems)
        {
            this._towerRewardItems.Clear();
        }
        // Resetting to Count makes the next SetToggle apply. Clearing init lets the level rows get
        // their one-time layout again.
        this.currentType = EDailyMsToggle.Count;
        this.init = false;
        GUIGlobalEventHandler.Instance().SetCloseDailyMissionUI();
    }

    /// <summary>
    /// Shows a count badge on the radio for type when num is positive and hides it at 0 or below;
    /// the text is set either way. For example, num 3 shows "3", and num 0 hides both the sprite
    /// and the label.
    /// </summary>
    private void SetTips(EDailyMsToggle type, int num)
    {
        if(null == this._accessor.radios)
        {
            return;
        }
        for (int i = 0; i < this._accessor.radios.Count; ++i)
        {
            DailyMissionRadio radio = this._accessor.radios[i];
            if (radio.type == type)
            {
                radio.tipSprite.enabled = num > 0;
                radio.tipLabel.enabled = num > 0;
                radio.tipLabel.text = num.ToString();
            }
        }
    }

    /// <summary>
    /// The visible flag is not used; count alone decides whether the badge shows. The three
    /// handlers below do the same for their own tabs.
    /// </summary>
    private void SetApTip(bool visible, int count)
    {
        this.SetTips(EDailyMsToggle.ActionPoint, count);
    }

    private void SetStrengthTip(bool visible, int count)
    {
        this.SetTips(EDailyMsToggle.StrengthReward, count);
    }

    private void SetFightTip(bool visible, int count)
    {
        this.SetTips(EDailyMsToggle.FightNum, count);
    }

    private void SetTowerTip(bool visible, int count)
    {
        this.SetTips(EDailyMsToggle.TowerNum, count);
    }

    /// <summary>
    /// Maps rank reward type codes to fixed item ids. Codes 1 to 6 and 8 have entries; any other
    /// code, such as 0 or 7, returns 0.
    /// </summary>
    private int ConvertToItemId(int id)
    {
        int itemId = 0;
        switch(id)
        {
            case 1:
                itemId = 65535;
                break;

            case 2:
                itemId = 65534;
                break;

            case 3:
                itemId = 65529;
                break;

            case 4:
                itemId = 65531;
                break;

            case 5:
                itemId = 65532;
                break;

            case 6:
                itemId = 65533;
                break;

            case 8:
                itemId = 65530;
                break;
        }

        return itemId;
    }

    #region strength reward

    /// <summary>
    /// Builds or refreshes strength reward rows keyed by config ID. The checks run in order:
    /// received shows claimed text; otherwise iStrengthLv below ForgingGrade shows locked text on
    /// black; otherwise the button is enabled. With iStrengthLv 5, an unclaimed grade 8 row is
    /// locked and a grade 5 row is claimable.
    /// </summary>
    private void SetStrengthReward(List<ForgingEquipConfig> data, int iStrengthLv)
    {
        if(null == data)
        {
            return;
        }
        for(int i = 0; i < data.Count; ++i)
        {
            DailyMissionItem item = this.GetStrengthItem((int)data[i].ID);
            if(null == item)
            {
                Transform tsf = this._accessor.NewTemplate(this._accessor.strengthRewardParent);
                if(null != tsf)
                {
                    item = tsf.GetComponent<DailyMissionItem>();
                    if(null != item)
                    {
                        if(null == this._strengthRewardItems)
                        {
                            this._strengthRewardItems = new List<DailyMissionItem>();
                        }
                        this._strengthRewardItems.Add(item);
                    }
                }
            }
            if(null != item)
            {
                // Icons are added once per row; these rewards show no level label.
                if(0 == item.itemParent.transform.childCount)
                {
                    this.SetRewardDetail(item, (int)data[i].Item1ID, (int)data[i].Item1Num);
                    this.SetRewardDetail(item, (int)data[i].Item2ID, (int)data[i].Item2Num);
                    this.SetRewardDetail(item, (int)data[i].Item3ID, (int)data[i].Item3Num);
                }
                item.missionId = data[i].ID;
                item.gameObject.SetActive(true);
                item.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050379), data[i].ForgingGrade);
                item.type = EDailyMsToggle.StrengthReward;
                item.callback = this.RewardCallback;
                if(data[i].IsReceive)
                {
                    item.bgSprite.color = Color.white;
                    item.rewardButton.gameObject.SetActive(false);
                    item.rewardLabel.enabled = true;
                    item.rewardLabel.text = GUIHelper.ParseStringTable(1050375);
                }
                else if (iStrengthLv < data[i].ForgingGrade)
                {
                    item.bgSprite.color = Color.black;
                    item.rewardButton.gameObject.SetActive(false);
                    item.rewardLabel.enabled = true;
                    item.rewardLabel.text = GUIHelper.ParseStringTable(1050378);
                }
                else
                {
                    item.bgSprite.color = Color.white;
                    item.rewardButton.gameObject.SetActive(true);
                    item.rewardButton.isEnabled = true;
                    item.rewardLabel.enabled = false;
                }
            }
        }
        UIGrid grid = this._accessor.strengthRewardParent.GetComponent<UIGrid>();
        if(null != grid)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Linear search of the cached strength rows by missionId; returns null before the first row is
    /// cached.
    /// </summary>
    private DailyMissionItem GetStrengthItem(int id)
    {
        if(null == this._strengthRewardItems)
        {
            return null;
        }
        for(int i = 0; i < this._strengthRewardItems.Count; ++i)
        {
            DailyMissionItem item = this._strengthRewardItems[i];
            if(item.missionId == id)
            {
                return item;
            }
        }
        return null;
    }
    #endregion

    #region fight number

    /// <summary>
    /// Builds or refreshes fight count rows, caching them by ID in a list created on first use.
    /// Completion comes directly from each entry's CanBeGet flag instead of a comparison made here.
    /// Rows that are not reached hide the button and show the locked text in its place.
    /// </summary>
    private void SetFightNumReward(List<ReachFightNumConfig> data)
    {
        if(null == this._fightRewardItems)
        {
            this._fightRewardItems = new List<DailyMissionItem>();
        }

        for (int i = 0; i < data.Count; ++i)
        {
            // Find runs its predicate immediately, so capturing the loop variable i reads the
            // current entry.
            DailyMissionItem missionItem = this._fightRewardItems.Find(item => { return item.missionId == data[i].ID; });
            if (null == missionItem)
            {
                // New rows are activated at once; rows found in the cache keep their current
                // active state.
                Transform tsf = this._accessor.NewTemplate(this._accessor.fightParet);
                if (null != tsf)
                {
                    tsf.gameObject.SetActive(true);
                    missionItem = tsf.GetComponent<DailyMissionItem>();
                    if (null != missionItem)
                    {
                        this._fightRewardItems.Add(missionItem);
                    }
                }
            }
            if (null != missionItem)
            {
                missionItem.type = EDailyMsToggle.FightNum;
                missionItem.missionId = data[i].ID;
                missionItem.callback = this.RewardCallback;
                if (0 == missionItem.itemParent.transform.childCount)
                {
                    // Only the first reward carries a level label; the other two use the plain
                    // overload.
                    this.SetRewardDetail(missionItem, (int)data[i].Item1ID, (int)data[i].Item1Num, (int)data[i].Item1Level);
                    this.SetRewardDetail(missionItem, (int)data[i].Item2ID, (int)data[i].Item2Num);
                    this.SetRewardDetail(missionItem, (int)data[i].Item3ID, (int)data[i].Item3Num);
                }
            }
            // For rows that are reached, IsRev picks between the claimed text and an enabled claim
            // button with white sprites.
            bool complete = data[i].CanBeGet;
            if (complete)
            {
                missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050380), data[i].FightNum);
                missionItem.bgSprite.color = Color.white;
                if (data[i].IsRev)
                {
                    missionItem.rewardButton.gameObject.SetActive(false);
                    missionItem.rewardLabel.enabled = true;
                    missionItem.rewardLabel.text = GUIHelper.ParseStringTable(1050375);
                }
                else
                {
                    missionItem.rewardButton.gameObject.SetActive(true);
                    missionItem.rewardButton.isEnabled = true;
                    UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < sprites.Length; ++j)
                    {
                        sprites[j].color = Color.white;
                    }
                    missionItem.rewardButtonText.text = GUIHelper.ParseStringTable(1050376);
                    missionItem.rewardLabel.enabled = false;
                }
            }
            else
            {
                missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050381), data[i].FightNum);
                missionItem.titleLabel.effectStyle = UILabel.Effect.None;
                missionItem.bgSprite.color = Color.black;
                missionItem.rewardButton.gameObject.SetActive(false);
                missionItem.rewardButton.isEnabled = false;
                UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                for (int j = 0; j < sprites.Length; ++j)
                {
                    sprites[j].color = Color.black;
                }
                missionItem.rewardLabel.text = GUIHelper.ParseStringTable(1050378);
                missionItem.rewardLabel.enabled = true;
            }
        }
        UIGrid grid = this._accessor.fightParet.GetComponent<UIGrid>();
        if (null != grid)
        {
            grid.Reposition();
        }
    }
    #endregion

    #region tower number

    /// <summary>
    /// Follows the same flow as SetFightNumReward, but completion is computed here from the
    /// towerNum argument rather than a flag on each entry.
    /// </summary>
    private void SetTowerNumReward(List<ReachTowerConfig> data, uint towerNum)
    {
        if(null == this._towerRewardItems)
        {
            this._towerRewardItems = new List<DailyMissionItem>();
        }

        for (int i = 0; i < data.Count; ++i)
        {
            DailyMissionItem missionItem = this._towerRewardItems.Find(item => { return item.missionId == data[i].ID; });
            if (null == missionItem)
            {
                Transform tsf = this._accessor.NewTemplate(this._accessor.towerParet);
                if (null != tsf)
                {
                    tsf.gameObject.SetActive(true);
                    missionItem = tsf.GetComponent<DailyMissionItem>();
                    if (null != missionItem)
                    {
                        this._towerRewardItems.Add(missionItem);
                    }
                }
            }
            if (null != missionItem)
            {
                missionItem.type = EDailyMsToggle.TowerNum;
                missionItem.missionId = data[i].ID;
                missionItem.callback = this.RewardCallback;
                if (0 == missionItem.itemParent.transform.childCount)
                {
                    this.SetRewardDetail(missionItem, (int)data[i].Item1ID, (int)data[i].Item1Num, (int)data[i].Item1Level);
                    this.SetRewardDetail(missionItem, (int)data[i].Item2ID, (int)data[i].Item2Num);
                    this.SetRewardDetail(missionItem, (int)data[i].Item3ID, (int)data[i].Item3Num);
                }
            }
            // With towerNum 12, an entry with TowerNum 10 is reached and one with TowerNum 15 is
            // not; equal values count as reached.
            bool complete = towerNum >= data[i].TowerNum;
            if (complete)
            {
                missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050382), data[i].TowerNum);
                missionItem.bgSprite.color = Color.white;
                if (data[i].IsRcv)
                {
                    missionItem.rewardButton.gameObject.SetActive(false);
                    missionItem.rewardLabel.enabled = true;
                    missionItem.rewardLabel.text = GUIHelper.ParseStringTable(1050375);
                }
                else
                {
                    missionItem.rewardButton.gameObject.SetActive(true);
                    missionItem.rewardButton.isEnabled = true;
                    UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < sprites.Length; ++j)
                    {
                        sprites[j].color = Color.white;
                    }
                    missionItem.rewardButtonText.text = GUIHelper.ParseStringTable(1050376);
                    missionItem.rewardLabel.enabled = false;
                }
            }
            else
            {
                missionItem.titleLabel.text = string.Format(GUIHelper.ParseStringTable(1050383), data[i].TowerNum);
                missionItem.titleLabel.effectStyle = UILabel.Effect.None;
                missionItem.bgSprite.color = Color.black;
                missionItem.rewardButton.gameObject.SetActive(false);
                missionItem.rewardButton.isEnabled = false;
                UISprite[] sprites = missionItem.rewardButton.GetComponentsInChildren<UISprite>();
                for (int j = 0; j < sprites.Length; ++j)
                {
                    sprites[j].color = Color.black;
                }
                missionItem.rewardLabel.text = GUIHelper.ParseStringTable(1050378);
                missionItem.rewardLabel.enabled = true;
            }
        }
        UIGrid grid = this._accessor.towerParet.GetComponent<UIGrid>();
        if (null != grid)
        {
            grid.Reposition();
        }
    }
    #endregion

    /// <summary>
    /// The active tab. Count means no tab is selected, which forces the next SetToggle to apply.
    /// </summary>
    private EDailyMsToggle currentType = EDailyMsToggle.Count;
    /// <summary>
    /// Depth of the window's root panel, read in InitMenuProc; reward tooltips use this value plus
    /// 5.
    /// </summary>
    private int _rootPanelDepth = 0;
    private DailyMissionAccessor _accessor = null;
    /// <summary>
    /// Rank rows are reused by their enableState flag rather than looked up by mission id.
    /// </summary>
    private List<DailyMissionItem> _items = null;
    /// <summary>
    /// Action point rows, matched by the data index held in missionId.
    /// </summary>
    private List<DailyMissionItem> _actionPoinItems = null;
    private List<DailyMissionItem> _strengthRewardItems = null;
    private List<DailyMissionItem> _fightRewardItems = null;
    private List<DailyMissionItem> _towerRewardItems = null;
    /// <summary>
    /// Level rows by config ID. This is the only cache created up front rather than on first use.
    /// </summary>
    private Dictionary<int, Transform> _reachLevelDic = new Dictionary<int, Transform>();
    /// <summary>
    /// True once the level grid has had its first layout during this open.
    /// </summary>
    private bool init = false;
}
