/*
 * Keeps the tower screen in step with global events. InitTowerLayers clears the floor rows.
 * RefreshTowerDatas is then raised once per floor and either makes a row or updates the row that
 * floor already has, so there is one row per floor across refreshes. Other events fill energy, the
 * climbing and held-floor rewards, the prices and the three currencies. The buttons only send
 * requests back through the global handler; none of them changes the screen itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tower screen: the floors (a player holding each floor already climbed, the monster of each
/// floor above), the climbing reward (taken once, twice or three times), the held floor's reward,
/// time and energy. A floor row's labels are floor, holder and force; its button 0 starts that floor.
/// The loading screen that opened with it goes when the floors arrive.
/// </summary>
public class TowerUI : UILogicBase<TowerUI>
{
    private TowerAccessor m_accessor;
    /// <summary>
    /// Floor number to its row; the key keeps repeated data for a floor from adding a second row.
    /// </summary>
    private Dictionary<int, Transform> m_layerRows = new Dictionary<int, Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuTower; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<TowerAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnInitTowerLayers += InitTowerLayers;
        ge.OnRefreshTowerDatas += RefreshTowerDatas;
        ge.OnRefreshTowerEnergyPoint += RefreshTowerEnergyPoint;
        ge.OnRefreshTowerOwnPVEData += RefreshTowerOwnPVEData;
        ge.OnRefreshTowerOwnPVPData += RefreshTowerOwnPVPData;
        ge.OnRefreshTowerVipBtns += RefreshTowerVipBtns;
        ge.OnRefreshCoin += RefreshCoin;
        ge.OnRefreshBlueCrystal += RefreshBlueCrystal;
        ge.OnRefreshRedCrystal += RefreshRedCrystal;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnInitTowerLayers -= InitTowerLayers;
        ge.OnRefreshTowerDatas -= RefreshTowerDatas;
        ge.OnRefreshTowerEnergyPoint -= RefreshTowerEnergyPoint;
        ge.OnRefreshTowerOwnPVEData -= RefreshTowerOwnPVEData;
        ge.OnRefreshTowerOwnPVPData -= RefreshTowerOwnPVPData;
        ge.OnRefreshTowerVipBtns -= RefreshTowerVipBtns;
        ge.OnRefreshCoin -= RefreshCoin;
        ge.OnRefreshBlueCrystal -= RefreshBlueCrystal;
        ge.OnRefreshRedCrystal -= RefreshRedCrystal;
        m_layerRows.Clear();
        base.DestroyMenuProc();
    }

    private void InitTowerLayers()
    {
        // Rows are taken out of the table as well as the dictionary, so the next floor data starts
        // a fresh list.
        foreach (Transform row in m_layerRows.Values)
        {
            m_accessor.m_towerDatasEX.Remove(row);
        }
        m_layerRows.Clear();
    }

    private void RefreshTowerDatas(UITowerData towerData)
    {
        Transform row;
        if (!m_layerRows.TryGetValue(towerData.layer, out row))
        {
            row = m_accessor.m_towerDatasEX.Add(string.Empty, true, false);
            m_layerRows.Add(towerData.layer, row);
            // The floor is copied into a local int so that the click handler starts the floor this
            // row was made for.
            int layer = towerData.layer;
            UIEventListener.Get(row.GetComponent<UIVisitor>().buttons[0].gameObject).onClick = go =>
            {
                GUIGlobalEventHandler.Instance().TowerStart(layer);
            };
        }
        UIVisitor visitor = row.GetComponent<UIVisitor>();
        visitor.labels[0].text = towerData.layer.ToString();
        // Only a player-held floor shows a name and force. Any other type looks up its main
        // monster and leaves force blank, and an unknown monster leaves the name blank too.
        if (towerData.type == E_UI_TOWER_TYPE.Player)
        {
            visitor.labels[1].text = towerData.name;
            visitor.labels[2].text = towerData.force.ToString();
        }
        else
        {
            MonsterConfig monster = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(towerData.mainMonsterId);
            visitor.labels[1].text = monster != null ? monster.Name : string.Empty;
            visitor.labels[2].text = string.Empty;
        }
        // Checked on every floor update, so the first floor to arrive hides a UI loading screen; a
        // loading screen of another type stays up.
        if (ComponentSingleton<LoadingUI>.Ins.IsShow && ComponentSingleton<LoadingUI>.Ins.LoadingType == LoadingUI.E_LOADING_TYPE.UI)
        {
            ComponentSingleton<LoadingUI>.Ins.Hide();
        }
    }

    private void RefreshTowerEnergyPoint(int energy, int maxEnergy)
    {
        // With 35 and 60 the label reads 35/60.
        m_accessor.m_energyPoint.text = energy + "/" + maxEnergy;
    }

    /// <summary>
    /// The climbing reward can be taken when it holds coin.
    /// </summary>
    private void RefreshTowerOwnPVEData(int oneKeyRewardFloor, int lastPVEFloor, int pveCoinNum, int pveExpsNum)
    {
        m_accessor.m_PVERewardLabel.text = lastPVEFloor.ToString();
        m_accessor.m_PVEAward_coin.text = pveCoinNum.ToString();
        m_accessor.m_PVEAward_exp.text = pveExpsNum.ToString();
        GUIHelper.ShowActive(m_accessor.m_PVERewardBtn, pveCoinNum > 0);
    }

    /// <summary>
    /// Floor 0 means the player holds no floor.
    /// </summary>
    private void RefreshTowerOwnPVPData(int occupyFloor, long remainTime, uint challengeTimes, long protectTime, int rewardItem, int alreadyGetRes)
    {
        m_accessor.m_PVPLayer.text = occupyFloor.ToString();
        m_accessor.m_PVPChallengeTime.text = challengeTimes.ToString();
        m_accessor.m_AwardItemCount.text = alreadyGetRes.ToString();
        // The times are turned into float seconds for countdowns shown as hours, minutes and
        // seconds.
        TimeCoolDown.Begin(m_accessor.m_PVPRemainTime.gameObject, System.Convert.ToSingle(remainTime)).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
        TimeCoolDown.Begin(m_accessor.m_PVPProtectTime.gameObject, System.Convert.ToSingle(protectTime)).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
        ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV((uint)rewardItem);
        // An item ID with no config leaves the previous icon in place.
        if (itemCfg != null)
        {
            GUIHelper.FormatEquipView(m_accessor.m_AwardItemIcon, itemCfg, m_accessor.m_AwardItemBG, true);
        }
    }

    /// <summary>
    /// The prices of taking the climbing reward twice and three times.
    /// </summary>
    private void RefreshTowerVipBtns(int vipLevel, int cost2x, int cost3x)
    {
        // Slot 0, the single take, gets no price here.
        m_accessor.m_Pvetoggle_crystals[1].text = cost2x.ToString();
        m_accessor.m_Pvetoggle_crystals[2].text = cost3x.ToString();
    }

    private void RefreshCoin(string coin)
    {
        m_accessor.m_coin.text = coin;
    }

    private void RefreshBlueCrystal(string blue)
    {
        m_accessor.m_blueCrystal.text = blue;
    }

    private void RefreshRedCrystal(string red)
    {
        m_accessor.m_redCrystal.text = red;
    }

    private void PVEReward1BtnOnClick()
    {
        // The number passed is how many times the climbing reward is taken, matching the three
        // reward buttons.
        GUIGlobalEventHandler.Instance().GetTowerPVEReward(1);
    }

    private void PVEReward2BtnOnClick()
    {
        GUIGlobalEventHandler.Instance().GetTowerPVEReward(2);
    }

    private void PVEReward3BtnOnClick()
    {
        GUIGlobalEventHandler.Instance().GetTowerPVEReward(3);
    }

    private void PVPRewardBtnOnClick()
    {
        // The held floor's reward always asks for a single take.
        GUIGlobalEventHandler.Instance().GetTowerPVPReward(1);
    }

    private void AddEnergyBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().AddEnergyPoint();
    }

    private void CloseBtnOnClick()
    {
        // Closing is left to the global handler rather than hiding this screen here.
        GUIGlobalEventHandler.Instance().ExitTowerMenu();
    }
}
