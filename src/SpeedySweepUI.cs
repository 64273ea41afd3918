/*
 * Drives the quick-sweep dialog. It subscribes to global events in InitMenuProc and removes the
 * same handlers in DestroyMenuProc. It fills its labels from the level map passed in through the
 * refresh event and caches that level's ID for the sweep buttons. Single and five-times sweeps go
 * to the world map UI, and results return through the wipe-out event, which shows the rewards and
 * updates the remaining count. Levelling up or going to clean the bag closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂在LevelMenu里面
/// </summary>
public class SpeedySweepUI : UILogicBase<SpeedySweepUI>
{
    /// <summary>
    /// UI对象，打开对话框的时候赋值
    /// </summary>
    public SpeedySweepAccessor m_accessor;

    /// <summary>
    /// Set by RefreshUIData and reset to 0 on destroy. Both sweep buttons pass this value, so a
    /// refresh must have run before either is used.
    /// </summary>
    private int cacheLevelId;

    #region override method

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuSpeedySweep;
        }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<SpeedySweepAccessor>();
        }
        GUIGlobalEvent.Instance().OnRefreshActionPoint += RefreshActionPoint;
        GUIGlobalEvent.Instance().OnSpeedySweepRefreshData += RefreshUIData;
        GUIGlobalEvent.Instance().OnRefreshWipeOutDatas += HandleOnRefreshWipeOutDatas;
        GUIGlobalEvent.Instance().OnLevelUpCallBack += SpeedySweepUI_OnLevelUpCallBack;
        GUIGlobalEvent.Instance().OnHandleCloseUIWhenGotoCleanBag += SpeedySweepUI_OnHandleCloseUIWhenGotoCleanBag;
    }
    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();
        this.cacheLevelId = 0;
        GUIGlobalEvent.Instance().OnRefreshActionPoint -= RefreshActionPoint;
        GUIGlobalEvent.Instance().OnSpeedySweepRefreshData -= RefreshUIData;
        GUIGlobalEvent.Instance().OnRefreshWipeOutDatas -= HandleOnRefreshWipeOutDatas;
        GUIGlobalEvent.Instance().OnLevelUpCallBack -= SpeedySweepUI_OnLevelUpCallBack;
        GUIGlobalEvent.Instance().OnHandleCloseUIWhenGotoCleanBag -= SpeedySweepUI_OnHandleCloseUIWhenGotoCleanBag;
    }
    #endregion

    #region private method
    private void RefreshActionPoint(int curPoint, int maxPoint, int count)
    {
        string actionPointStr = curPoint.ToString() + "/" + maxPoint.ToString();
        m_accessor.m_apoint.text = actionPointStr;
    }
    private void RefreshUIData(LevelMap levelMap)
    {
        // A null map closes the dialog instead of leaving old data on screen.
        if (levelMap == null)
        {
            CloseDialogBtnOnClick();
            return;
        }
        WorldMapConfig wmc;
        uint levelId = Helper.GetLevelid(levelMap.ID, out wmc);
        LevelConfig levelConfig = LevelConfigManager.Instance().GetLevelConfig((int)levelId);
        // A missing level config leaves the labels and the cached ID unchanged.
        if (levelConfig == null)
        {
            return;
        }
        m_accessor.m_levelName.text = levelMap.wmc.Name;
        m_accessor.m_costAp.text = levelMap.wmc.ActionPointCost.ToString();
        m_accessor.m_coin.text = levelConfig.SweepMoney.ToString();
        m_accessor.m_exp.text = levelConfig.SweepExp.ToString();
        this.cacheLevelId = levelMap.ID;
        // The five-times sweep is enabled only with at least 5 sweeps left. For example, with 4
        // remaining it is disabled while the single sweep stays available.
        this.m_accessor.m_multiSweepBtn.isEnabled = levelMap.GetRemainSweepNum() >= 5;
        RefreshSweepCount(levelMap);
    }
    /// <summary>
    /// 单扫
    /// </summary>
    private void OneSweepBtnOnClick()
    {
        ComponentSingleton<WorldMapUI>.Ins.HandleRaidEvent(this.cacheLevelId,1, WorldMapManager.ELevelNandu.normal);
    }
    /// <summary>
    /// 多扫
    /// </summary>
    private void MultiSweepBtnOnClick()
    {
        // Requests 5 sweeps, the same number that enables this button.
        ComponentSingleton<WorldMapUI>.Ins.HandleRaidEvent(this.cacheLevelId, 5, WorldMapManager.ELevelNandu.normal);
    }
    private void HandleOnRefreshWipeOutDatas(List<GCMobileCopySweepRst> sweepRst, LevelMap info)
    {
        if (sweepRst == null || sweepRst.Count == 0 || info == null)
        {
            return;
        }

        // The count updates at once, before the reward view's callback runs. When that callback
        // runs, the dialog stays open only if Helper.RefreshSpeedySweepUI returns true.
        ComponentSingleton<SweepRewardUI>.Ins.RefreshSweepRewards(sweepRst, () =>
            {
                if (!Helper.RefreshSpeedySweepUI())
                {
                    CloseDialogBtnOnClick();
                }
            });
        RefreshSweepCount(info);
    }
    private void RefreshSweepCount(LevelMap info)
    {
        // Shows a localized prefix followed by remaining sweeps over today's limit. For example, 3
        // remaining and a limit of 10 give "3/10" after the prefix.
        m_accessor.m_countLabel.text = GUIHelper.ParseStringTable(1050710) +
            info.GetRemainSweepNum().ToString() + "/" + info.wmc.SweepLimitToday.ToString();
    }
    private void CloseDialogBtnOnClick()
    {
        // Hides only after the daily-task check calls back.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => Hide(true));
    }
    private void AddActionPointBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().AddActionPoint();
    }

    /// <summary>
    /// 升级了关闭界面
    /// </summary>
    void SpeedySweepUI_OnLevelUpCallBack()
    {
        // Once the player confirms the message, any reward view that is showing is closed,
        // followed by this dialog.
        Helper.showOpMsgWithOK(1012022, () =>
            {
                if (ComponentSingleton<SweepRewardUI>.Ins.IsShowAndActive())
                {
                    ComponentSingleton<SweepRewardUI>.Ins.Hide(true);
                }
                this.CloseDialogBtnOnClick();
            });
    }

    void SpeedySweepUI_OnHandleCloseUIWhenGotoCleanBag()
    {
        // Hides directly, without the daily-task check that the close button runs.
        Hide(true);
    }
    #endregion
}
