/*
 * Builds a combat-rating screen that shows, for each game system, the player's power share as a
 * bar and lets the player jump to that system. InitMenuProc attaches two global event handlers and
 * then sends a power request. The response handler AllSystemPowerPercentsRes stores the percents,
 * builds one FEData per system, creates the rows and starts the bar animation. With UI animation
 * on, coroutines run in a fixed chain: popup slide, title fade, total bar fill, then a row-by-row
 * flip reveal. With animation off, everything is set to its final state at once, and a separate
 * defeat-rate event positions a picture number by its digit count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightEvaluationUI : UILogicBase<FightEvaluationUI>
{
    /// <summary>
    /// Fetched from uiCtrlObj in InitMenuProc; InitPanel, InitAnim and the event handlers use it
    /// without a null check.
    /// </summary>
    private FightEvaluationAccessor m_accessor = null;
    private int m_totalMaxPower = 0;
    /// <summary>
    /// Power share per system, indexed by the system type value, so index 0 is not read here; it is
    /// replaced wholesale by the array from the server response.
    /// </summary>
    private float[] m_powerPercents = new float[FightEvaluationManager.SYSTEMLENGTH];
    /// <summary>
    /// One row's state: bOpen decides whether the row's button works, and bOpen together with
    /// bActive decides which status label shows.
    /// </summary>
    private class FEData
    {
        public E_FIGHTEVALUATION_TYPE E_Type;
        public bool bOpen;
        public bool bActive;
        public FightEvaluationConfig cfg;
    }
    private List<FEData> m_lstFEData = new List<FEData>();
    /// <summary>
    /// Icon offsets indexed by system type minus one, because InitFEDatas gives the first config
    /// type 1.
    /// </summary>
    private Vector3[] m_iconVec3 = 
    {
        new Vector3(-0.63f, -4.53f, 0.00f),
        new Vector3(0.00f, -4.23f, 0.00f),
        new Vector3(-0.92f, -7.71f, 0.00f),
        new Vector3(2.56f, -6.67f, 0.00f),
        new Vector3(2.51f, -0.34f, 0.00f),

        new Vector3(0.00f, -1.03f, 0.00f),
        new Vector3(2.86f, -8.00f, 0.00f),
        new Vector3(0.00f, -8.00f, 0.00f),
        new Vector3(3.00f, 0.00f, 0.00f),
        new Vector3(6.00f, -8.00f, 0.00f),

        new Vector3(2.00f, 1.00f, 0.00f),
        new Vector3(0.00f, -4.00f, 0.00f),
        new Vector3(-3.14f, -4.13f, 0.00f),
    };
    /// <summary>
    /// Row display order: InitUI walks this list by index, so this list, not m_lstFEData, fixes the
    /// order the rows appear in.
    /// </summary>
    private List<E_FIGHTEVALUATION_TYPE> m_listSortIndex = new List<E_FIGHTEVALUATION_TYPE>();
    private List<FEUIvisitor> m_lstItemVisitor = new List<FEUIvisitor>();

    /// <summary>
    /// Both handlers are attached before AllSystemPowerReq is sent, so its response reaches
    /// AllSystemPowerPercentsRes.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<FightEvaluationAccessor>();
        }

        InitSortIndex();

        GUIGlobalEvent.Instance().OnAllSystemPowerPercentsRes += AllSystemPowerPercentsRes;
        GUIGlobalEvent.Instance().OnFightingDefeatRes += FightingDefeatRes;
        //注册背景ACPanel
        InitPanel();

        GUIGlobalEventHandler.Instance().AllSystemPowerReq();
        
        InitAnim();
    }

    /// <summary>
    /// Detaches the two handlers attached in InitMenuProc, and clears the row data and visitors so
    /// the next open starts with empty lists.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();

        GUIGlobalEvent.Instance().OnAllSystemPowerPercentsRes -= AllSystemPowerPercentsRes;
        GUIGlobalEvent.Instance().OnFightingDefeatRes -= FightingDefeatRes;
        m_lstFEData.Clear();
        m_lstItemVisitor.Clear();
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuFightEvaluation; }
    }
    protected override bool GameCameraMark 
    {
        get
        {
            return true;
        }
    }
    /// <summary>
    /// Gives both the main panel and the popup animation panel the same ACPopup render-queue start.
    /// </summary>
    private void InitPanel()
    {
        UIPanel panel = m_accessor.GetComponent<UIPanel>();
        GUIHelper.SetRenderQueue(panel, GUIMenuConfig.E_RenderQueueStartAt.ACPopup);
        UIPanel ACPanel = m_accessor.m_popupUIAnim.GetComponent<UIPanel>();
        GUIHelper.SetRenderQueue(ACPanel, GUIMenuConfig.E_RenderQueueStartAt.ACPopup);
    }
    private void InitSortIndex()
    {
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.STRENGTH);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.PET);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.WING);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.SKILL);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.GUARDIAN);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.REFINED);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.GEM);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.EQUIP);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.TEMPLE);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.MAYA);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.ASTROLOGY);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.SUPPLICATION);
        m_listSortIndex.Add(E_FIGHTEVALUATION_TYPE.ARTIFACT);
    }
    private void InitUI()
    {
        for (int i = 0; i < m_lstFEData.Count; ++i)
        {
            // Row i shows the data whose type equals m_listSortIndex[i]; a type with no data is
            // skipped and gets no row.
            FEData data = m_lstFEData.Find((FEData x) => { return x.E_Type == m_listSortIndex[i]; });
            if (data == null)
            {
                continue;
            }

            // 常规项
            Transform trans = m_accessor.m_systemEx.Add(string.Empty);
            // Rows without an FEUIvisitor are created but never filled or added to
            // m_lstItemVisitor.
            FEUIvisitor visitor = trans.GetComponent<FEUIvisitor>();

            if (visitor != null)
            {
                m_lstItemVisitor.Add(visitor);
                visitor.Index = i;
                visitor.m_sysType = data.E_Type;
                // icon、文本初始化
                if (data.cfg != null)
                {
                    visitor.labels[0].text = data.cfg.Name;
                    visitor.sprites[0].spriteName = data.cfg.Icon;

                    // The second sprite is switched on only for the STRENGTH row.
                    if (data.E_Type == E_FIGHTEVALUATION_TYPE.STRENGTH)
                    {
                        visitor.sprites[1].enabled = true;
                    }

                    visitor.sprites[0].MakePixelPerfect();
                    // The icon is resized by MakePixelPerfect and then moved to a per-type offset;
                    // type 1 uses m_iconVec3[0].
                    visitor.sprites[0].transform.localPosition = m_iconVec3[(int)data.E_Type - 1];
                }

                // 数据初始化
                bool bComplete = data.bOpen && data.bActive;
                // Share for this type; for example, 0.4 fills the bar to 40% through
                // LabelCountDownAnim.
                float reward = m_powerPercents[(int)data.E_Type];
                // labels[1] shows unless the row is both open and active; labels[2] shows only
                // when it is.
                visitor.labels[1].enabled = !bComplete;
                visitor.labels[2].enabled = bComplete;
                visitor.m_progressBar.precision = 2;

                // 未开启文本
                if (data.bOpen && !data.bActive)
                {
                    // Rows that are open but inactive, such as a pet unlocked only by config, get
                    // table string 1050282; closed rows keep labels[1]'s existing text.
                    visitor.labels[1].text = GUIHelper.ParseStringTable(1050282);
                }

                // 按钮
                GUIHelper.SetButtonActive(data.bOpen, visitor.buttons[0].GetComponent<UIButton>());

                // 战评项动效的初始化
                if (IsUIAnimOpen)
                {
                    // With animation on, each row starts transparent with its button hidden, and
                    // ItemFlipAnim restores both later.
                    BattleHUDUI.AlphaGradual(visitor.mTrans, 0f, 0f);
                    GUIHelper.ShowActive(visitor.buttons[0].transform, false);
                }
                
                // 滑动条计数动效
                if (reward > 0)
                {
                    // A positive share fills gradually; a zero or negative share is set directly
                    // with the thumb hidden, because the fill loop would not run for it.
                    StartCoroutine(LabelCountDownAnim(reward, visitor.m_progressBar));
                }
                else
                {
                    visitor.m_progressBar.value = reward;
                    visitor.m_progressBar.thumb.gameObject.SetActive(false);
                }

                // 按钮按下事件
                UIEventListener.Get(visitor.buttons[0].gameObject).onClick = ItemOnClick;
            }
        }
        // Without animation the scroll view is reset here; with animation, ItemFlipAnim resets it
        // after the last row.
        if (!IsUIAnimOpen)
        {
            StartCoroutine(ScrollViewReset());
        }
        DisplayTopRankInfo();
    }
    /// <summary>
    /// Waits for the end of the frame so ResetPosition runs after the rows added during this frame.
    /// </summary>
    private IEnumerator ScrollViewReset()
    {
        yield return new UnityEngine.WaitForEndOfFrame();
        m_accessor.m_systemScrollView.ResetPosition();
    }

    /// <summary>
    /// Raises bar.value from 0 toward reward. timeDur grows by 3 per second with animation on and
    /// by 2 without, and Lerp clamps its factor at 1, so a fill takes about 1/3 s or 1/2 s; for
    /// example, reward 0.6 at rate 2 reads 0.3 after 0.25 s. endAction runs once the target is
    /// reached, and a bar with reward of at least 1 hides its thumb.
    /// </summary>
    private IEnumerator LabelCountDownAnim(float reward,UIProgressBar bar,Action endAction = null)
    {
        float timeDur = 0f;
        float tempR = 0f;
        // A reward of zero or less skips the loop, so endAction runs immediately.
        while (tempR < reward)
        {
            if (IsUIAnimOpen)
            {
                timeDur += Time.deltaTime * 3;
            }
            else
            {
                timeDur += Time.deltaTime * 2;
            }
            tempR = Mathf.Lerp(0, reward, timeDur);
            if (tempR > reward)
            {
                tempR = reward;
            }
            bar.value = tempR;
            yield return null;
        }
        if (endAction != null)
        {
            endAction();
        }
        if (bar.thumb && reward >= 1)
        {
            bar.thumb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// First link of the animated chain: a 0.3 s pause, the popup slide, a wait for the slide's own
    /// duration, a 0.2 s title fade-in, then TopInfoAnim.
    /// </summary>
    private IEnumerator PopupIE()
    {
        yield return new WaitForSeconds(0.3f);
        m_accessor.m_popupUIAnim.PlayAnim(0f);

        yield return new WaitForSeconds(m_accessor.m_popupUIAnim.m_BasePosition.duration);

        TweenAlpha.Begin(m_accessor.m_TransLblTopTitle.gameObject, 0.2f, 1f);

        StartCoroutine(TopInfoAnim(m_accessor.m_fightProgress));
    }

    private IEnumerator TopInfoAnim(UIProgressBar bar)
    {
        // The total bar target is server power divided by the max total; for example, 45000 of
        // 60000 gives 0.75. It is read before the waits, so it uses the power at chain start.
        float totalPowerPercent = MyPlayerInfo.Instance().ServerPower * 1f / m_totalMaxPower;

        yield return new WaitForSeconds(0.3f);
        BattleHUDUI.AlphaGradual(m_accessor.m_TransFightProgress, 0.3f, 1);

        yield return new WaitForSeconds(0.3f);
        // PlayItemFlipAnim is passed as endAction, so the rows flip in only after the total bar
        // has filled.
        StartCoroutine(LabelCountDownAnim(totalPowerPercent, bar, PlayItemFlipAnim));
    }

    /// <summary>
    /// With animation off the rows were never hidden, so there is nothing to flip.
    /// </summary>
    private void PlayItemFlipAnim()
    {
        if (!IsUIAnimOpen)
        {
            return;
        }

        StartCoroutine(ItemFlipAnim());
    }

    /// <summary>
    /// Reveals rows in visitor order, 0.1 s apart: each button reappears, the row fades in and
    /// rotates from 120 degrees on X to rest over 0.2 s. After the fifth row, the top info fades in
    /// and m_BigCollider is disabled.
    /// </summary>
    private IEnumerator ItemFlipAnim()
    {
        if (m_lstItemVisitor != null)
        {
            int i = 0;
            foreach (FEUIvisitor visitor in m_lstItemVisitor)
            {
                GUIHelper.ShowActive(visitor.buttons[0].transform, true);
                BattleHUDUI.AlphaGradual(visitor.mTrans, 0f, 1f);
                TweenRotation.Begin(visitor.mTrans.gameObject, 0.2f, Quaternion.Euler(Vector3.zero)).from = new Vector3(120, 0, 0);
                yield return new WaitForSeconds(0.1f);
                i++;
                if (i == 5)
                {
                    BattleHUDUI.AlphaGradual(m_accessor.m_TransTopInfo, 0.3f, 1);
                    m_accessor.m_BigCollider.enabled = false;
                }
            }
        } 
        StartCoroutine(ScrollViewReset());
    }

    /// <summary>
    /// Without animation, the collider is disabled and the popup is placed at its tween end
    /// position, fully opaque. With animation, the progress, top info and title start transparent
    /// and the popup is reset so PlayAnim can run later.
    /// </summary>
    private void InitAnim()
    {
        if (!IsUIAnimOpen)
        {
            m_accessor.m_BigCollider.enabled = false;
            m_accessor.m_popupUIAnim.transform.localPosition = m_accessor.m_popupUIAnim.m_BasePosition.to;
            m_accessor.m_popupUIAnim.MUIPanel.alpha = 1;
            return;
        }
        m_accessor.m_popupUIAnim.enabled = true;  
        BattleHUDUI.AlphaGradual(m_accessor.m_TransFightProgress, 0f, 0f);
        BattleHUDUI.AlphaGradual(m_accessor.m_TransTopInfo, 0f, 0f);
        TweenAlpha.Begin(m_accessor.m_TransLblTopTitle.gameObject, 0, 0);
        m_accessor.m_popupUIAnim.ResetState();
    }
    /// <summary>
    /// The clicked object is the row's button, and its parent holds the FEUIvisitor that carries
    /// the system type. This menu is hidden before the target menu opens.
    /// </summary>
    private void ItemOnClick(GameObject go)
    {
        FEUIvisitor visitor = go.transform.parent.GetComponent<FEUIvisitor>();
        if (visitor != null)
        {
            Hide(true);
            OpenSystem(visitor.m_sysType);
        }
    }
    /// <summary>
    /// Maps a type to a menu. Wing and guardian open BAG, and gem and refined open STRENGTH, so
    /// each of these also raises FightEvaluationOpenSystem with its type. EQUIP opens BAG without
    /// the event, and unlisted types do nothing.
    /// </summary>
    private void OpenSystem(E_FIGHTEVALUATION_TYPE type)
    {
        switch (type)
        {
            case E_FIGHTEVALUATION_TYPE.PET:
                Helper.QuickOpenMenu(E_COMMON_UI.PET);
                break;
            case E_FIGHTEVALUATION_TYPE.EQUIP:
                Helper.QuickOpenMenu(E_COMMON_UI.BAG);
                break;
            case E_FIGHTEVALUATION_TYPE.SKILL:
                Helper.QuickOpenMenu(E_COMMON_UI.SKILL);
                break;
            case E_FIGHTEVALUATION_TYPE.MAYA:
                Helper.QuickOpenMenu(E_COMMON_UI.MAYA);
                break;
            case E_FIGHTEVALUATION_TYPE.ASTROLOGY:
                Helper.QuickOpenMenu(E_COMMON_UI.ASTROLOGY);
                break;
            case E_FIGHTEVALUATION_TYPE.TEMPLE:
                Helper.QuickOpenMenu(E_COMMON_UI.TEMPLE);
                break;
            case E_FIGHTEVALUATION_TYPE.WING:
                Helper.QuickOpenMenu(E_COMMON_UI.BAG);
                GUIGlobalEvent.Instance().FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE.WING);
                break;
            case E_FIGHTEVALUATION_TYPE.GUARDIAN:
                Helper.QuickOpenMenu(E_COMMON_UI.BAG);
                GUIGlobalEvent.Instance().FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE.GUARDIAN);
                break;
            case E_FIGHTEVALUATION_TYPE.STRENGTH:
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                break;
            case E_FIGHTEVALUATION_TYPE.GEM:
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                GUIGlobalEvent.Instance().FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE.GEM);
                break;
            case E_FIGHTEVALUATION_TYPE.REFINED:
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                GUIGlobalEvent.Instance().FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE.REFINED);
                break;
            case E_FIGHTEVALUATION_TYPE.SUPPLICATION:
                Helper.QuickOpenMenu(E_COMMON_UI.SUPPLICATION);
                break;
            case E_FIGHTEVALUATION_TYPE.ARTIFACT:
                Helper.QuickOpenMenu(E_COMMON_UI.ARTIFACT);
                break;
            default: 
                break;
        }
    }
    private void DisplayTopRankInfo()
    {
        m_accessor.m_lblFightCurMax.text = MyPlayerInfo.Instance().ServerPower.ToString();
        // Uses a level bracket of ten: level 37 gives low 30 and high 39, which is inserted as
        // "30~39" into table string 1029001.
        int low = (MyPlayerInfo.Instance().Level / 10) * 10;
        int high = (MyPlayerInfo.Instance().Level / 10) * 10 + 9;
        string strRankInfoBegin = GUIHelper.ParseStringTable(1029001);
        string strRankInfoEnd = GUIHelper.ParseStringTable(1029002);
        // A null table string is assigned unformatted.
        if (strRankInfoBegin != null)
        {
            strRankInfoBegin = string.Format(strRankInfoBegin, low + "~" + high);
        }
        m_accessor.m_lblRankInfoBegin.text = strRankInfoBegin;
        m_accessor.m_lblRankdInfoEnd.text = strRankInfoEnd;
    }

    /// <summary>
    /// Colour bands: 0 to 0.5 is green, above 0.5 up to 0.8 is blue, and above 0.8 up to 0.9 is
    /// purple. Anything else, including negative values and values above 0.9, is orange; for
    /// example, 0.85 is purple and 0.95 is orange.
    /// </summary>
    public static Color GetColorByPercent(float percent)
    {
        if (percent <= 0.5 && percent >= 0)
        {
            return GUIHelper.ColorGreen;
        }
        else if (percent > 0.5 && percent <= 0.8)
        {
            return GUIHelper.ColorBlue;
        }
        else if (percent > 0.8 && percent <= 0.9)
        {
            return GUIHelper.ColorPurple;
        }
        else
        {
            return GUIHelper.ColorOrange;
        }
    }

    /// <summary>
    /// When OpenActivityJumpMark is set, this jumps through Helper instead of hiding the menu.
    /// </summary>
    private void ExitButtonOnClick()
    {
        if (GameInfo.Instance().OpenActivityJumpMark)
        {
            Helper.OpenActivityJumpMark();
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Order matters here: the percents must be stored before InitFEDatas reads them for the
    /// guardian row, and the rows must exist before any animation reveals them.
    /// </summary>
    private void AllSystemPowerPercentsRes(float[] powerPercents, int totalMaxPower)
    {
        m_powerPercents = powerPercents;
        m_totalMaxPower = totalMaxPower;
        InitFEDatas();
        ResortFEDatas();
        InitUI();
        if (!IsUIAnimOpen)
        {
            // Without animation the total bar fills with no endAction, so no row flip follows.
            StartCoroutine(LabelCountDownAnim(MyPlayerInfo.Instance().ServerPower * 1f / m_totalMaxPower, this.m_accessor.m_fightProgress));
        }
        else
        {
            StartCoroutine(PopupIE());
        }
    }

    /// <summary>
    /// Builds one FEData per first-level config. Entry i gets type i+1 and the open state
    /// SystemIsOpen[i+1], and active equals open except for the two cases below.
    /// </summary>
    private void InitFEDatas()
    {
        FightEvaluationConfig[] ss = FightEvaluationConfigManager.Instance().GetSystemFirstCfg();
        for (int i = 0; i < ss.Length; i++)
        {
            FEData tempData = new FEData();
            tempData.E_Type = (E_FIGHTEVALUATION_TYPE)(i + 1);
            tempData.cfg = ss[i];
            tempData.bOpen = FightEvaluationManager.Instance().SystemIsOpen[i+1];
            tempData.bActive = tempData.bOpen;
            // A closed pet that has a level-1 pet/wing config is shown open but inactive, so its
            // button works and the not-open text shows. Without that config it stays closed and
            // inactive, and an open pet is active.
            if (tempData.E_Type == E_FIGHTEVALUATION_TYPE.PET)
            {
                if (!tempData.bOpen)
                {
                    FightEvaluationConfig cfgP = FightEvaluationConfigManager.Instance().GetPetWingConfigByLevel((E_FIGHTEVALUATION_TYPE)(i + 1), 1);
                    if (cfgP != null)
                    {
                        tempData.bOpen = true;
                        tempData.bActive = false;
                    }
                    else
                    {
                        tempData.bActive = false;
                    }
                }
                else
                {
                    tempData.bActive = true;
                }
            }
            else if (tempData.E_Type == E_FIGHTEVALUATION_TYPE.GUARDIAN)
            {
                // Guardian activity depends only on a positive power share, not on its open flag.
                if (m_powerPercents[(int)tempData.E_Type] > 0)
                {
                    tempData.bActive = true;
                }
                else
                {
                    tempData.bActive = false;
                }
            }
            m_lstFEData.Add(tempData);
        }
    }
    /// <summary>
    /// Sorts the open entries first, then stable-sorts by active, so active entries lead and each
    /// group keeps the open-first order.
    /// </summary>
    private void ResortFEDatas()
    {
        SortBubbleByOpen(m_lstFEData);
        List<FEData> tempData = new List<FEData>();
        List<FEData> disActiveData = new List<FEData>();
        for (int i = 0; i < m_lstFEData.Count; ++i)
        {
            if (m_lstFEData[i].bOpen)
            {
                tempData.Add(m_lstFEData[i]);
            }
            else
            {
                tempData.Add(m_lstFEData[i]);
            }
        }


        SortBubbleByActive(tempData);
        SortBubbleByActive(disActiveData);
        m_lstFEData.Clear();

        m_lstFEData.AddRange(tempData);
        m_lstFEData.AddRange(disActiveData);
    }

    /// <summary>
    /// Bubble sort that moves entries with bOpen true ahead of false ones. Equal neighbours are
    /// never swapped, so their relative order is kept.
    /// </summary>
    private static void SortBubbleByOpen(List<FEData> lstData)
    {
        for (int i = 0; i < lstData.Count - 1; ++i)
        {
            for (int j = 0; j < lstData.Count - 1 - i; ++j)
            {
                if (SortMatch(lstData[j].bOpen, lstData[j+1].bOpen))
                {
                    FEData temp = lstData[j];
                    lstData[j] = lstData[j + 1];
                    lstData[j + 1] = temp;
                }
            }
        }
    }
    private static void SortBubbleByActive(List<FEData> lstData)
    {
        for (int i = 0; i < lstData.Count - 1; ++i)
        {
            for (int j = 0; j < lstData.Count - 1 - i; ++j)
            {
                if (SortMatch(lstData[j].bActive, lstData[j + 1].bActive))
                {
                    FEData temp = lstData[j];
                    lstData[j] = lstData[j + 1];
                    lstData[j + 1] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Returns true only for false followed by true, the one out-of-order pair in a true-first
    /// sort.
    /// </summary>
    private static bool SortMatch(bool left, bool right)
    {
        if ((left && !right) || left == right)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Shows the defeat rate as picture digits, then repositions the number by its length after a
    /// short wait.
    /// </summary>
    private void FightingDefeatRes(int defeatRate)
    {
        m_accessor.m_picNum.RefreshNumList(defeatRate);
        StartCoroutine(AdjustPicNumPos(defeatRate.ToString()));
    }

    private IEnumerator AdjustPicNumPos(string strDefeatRate)
    {
        // Waits for about one frame's time before repositioning the digits built by
        // RefreshNumList.
        yield return new WaitForSeconds(Time.deltaTime);
        // Shorter numbers sit further right: 3 or more digits at x 16, 2 digits at x 30 and 1
        // digit at x 40; for example, 85 goes to x 30.
        if (strDefeatRate.Length >= 3)
        {
            m_accessor.m_picNum.transform.localPosition = new Vector3(16, 0, 0);
        }
        else if (strDefeatRate.Length == 2)
        {
            m_accessor.m_picNum.transform.localPosition = new Vector3(30, 0, 0);
        }
        else if (strDefeatRate.Length == 1)
        {
            m_accessor.m_picNum.transform.localPosition = new Vector3(40, 0, 0);
        }
    }
}
