/// <summary>
/// The VIP screen: the player's VIP level and how far the top-up is from the next, one page a VIP
/// level (1 to 12) with its one-off package and its daily package (marked once claimed), and the detail
/// of a package with its claim button. Every button asks the VIP manager.
/// </summary>
public class VipUI : UILogicBase<VipUI>
{
    VipAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuVIP; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<VipAccessor>();
        m_accessor.m_secondView.SetActive(false);
        GUIGlobalEvent.Instance().OnSetRefreshVipBasicInfo += SetBasicInfo;
        GUIGlobalEvent.Instance().OnSetRefreshDetailVip += SetDetail;
        GUIGlobalEvent.Instance().OnSetSecondVipInfo += SetSecondInfo;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetRefreshVipBasicInfo -= SetBasicInfo;
        GUIGlobalEvent.Instance().OnSetRefreshDetailVip -= SetDetail;
        GUIGlobalEvent.Instance().OnSetSecondVipInfo -= SetSecondInfo;
        base.DestroyMenuProc();
    }

    void SetBasicInfo(uint curTotalCharge, uint dialogRecharge, string totalChargeStr, bool isMaxVip, uint vipLevel, uint nextLevel)
    {
        m_accessor.m_level.text = "VIP" + vipLevel;
        m_accessor.m_nextLevel.text = isMaxVip ? string.Empty : "VIP" + nextLevel;
        m_accessor.m_chargeText.text = totalChargeStr;
        m_accessor.m_chargeBar.value = dialogRecharge > 0 ? (float)curTotalCharge / dialogRecharge : 1f;
    }

    /// <summary>
    /// The page of a level: a package already claimed (its bit is set) carries the claimed mark.
    /// </summary>
    void SetDetail(int targetLevel, uint getRewards, uint getDailyRewards, int dailyStartVip)
    {
        m_accessor.m_pageLevel.text = "VIP" + targetLevel;
        m_accessor.m_packageGot.SetActive(VipManager.Instance().IsGet(targetLevel, getRewards));
        m_accessor.m_dailyGot.SetActive(VipManager.Instance().IsGet(targetLevel, getDailyRewards));
        m_accessor.m_secondView.SetActive(false);
    }

    void SetSecondInfo(string rewardStr, int price, bool canbeGet)
    {
        m_accessor.m_secondView.SetActive(true);
        m_accessor.m_rewardText.text = rewardStr;
        m_accessor.m_price.text = price.ToString();
        m_accessor.m_getBtn.isEnabled = canbeGet;
    }

    void RechargeBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RechargeVip();
    }

    void NextBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().NextVipShow();
    }

    void PrevBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().PreviousVipShow();
    }

    void PackageBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenVipSencondView(false);
    }

    void DailyBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenVipSencondView(true);
    }

    void GetBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().GetVipReward();
        m_accessor.m_secondView.SetActive(false);
    }

    void SecondCloseBtnOnClick()
    {
        m_accessor.m_secondView.SetActive(false);
    }

    void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().CloseVipUI();
    }
}
