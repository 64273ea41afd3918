/*
 * Drives a card-recharge screen: channel buttons pick a card type, and that type's config rows
 * fill a three-column grid of pooled items. Tapping an item opens a card-number and password form,
 * and its OK sends a CGMolRechargeReq. InitMenuProc must run first, since it wires the channel
 * buttons and loads the first channel. PayBtnOnClick stores the picked item in m_MOLPayInfo for
 * OkButtonOnClick, and the isClickMOLPay busy flag set on sending is cleared by MOLPayResult,
 * IgnoreButtonOnClick or ExitBtnOnClick. SetAllHeight sets the grid's scroll limit, which DragItem
 * enforces.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Msg.ClientMessage;
using Game;
using GCGame;
using GCGame.Table;
using Obj;

/// <summary>
/// m_listItems needs at least one entry, since entry 0 is the template CreateMoreItem clones and
/// its parent is the container that scrolls.
/// </summary>
public class MOLPayAccessor : UIAccessorBase
{
    [SerializeField]
    public List<SetMOLInfo> m_listItems;
    public GameObject m_Inputs;
    /// <summary>
    /// MOLSerial and MOLPSW are labels that cancel and success blank; the values actually sent come
    /// from the AccountName and AccountPSW inputs.
    /// </summary>
    public UILabel MOLSerial;
    public UILabel MOLPSW;
    [SerializeField]
    public List<GameObject> m_listChannels;
    public UIPanel m_itemScrollView;
    public UIPanel m_HintPanel;
    public UIInput AccountName;
    public UIInput AccountPSW;
}

public class MOLPayUI : UILogicBase<MOLPayUI>
{
    public MOLPayAccessor m_UIAccessor;
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuMOLPay;
        }
    }
    protected override bool NeedInUIList
    {
        get
        {
            return false;
        }
    }
    private Transform ChooseTip;
    /// <summary>
    /// Set when a request goes out, so OkButtonOnClick ignores further presses until a result,
    /// cancel or exit clears it.
    /// </summary>
    private bool isClickMOLPay;
    public SetMOLInfo m_MOLPayInfo;

    public MOLTYPE m_MOLTYPE = MOLTYPE.DtacHappy;

    /// <summary>
    /// Visible height of the grid; DragItem scrolls only by the amount the full height exceeds
    /// this.
    /// </summary>
    float m_ItemViewHeight = 510f;
    /// <summary>
    /// Serves as both column spacing and row height, so the cells are 215 units each way.
    /// </summary>
    float m_ItemWidth = 215f;
    private int m_itemColumnCount = 3;
    float m_ItemViewAllHeight = 510f;

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (uiCtrlObj != null)
        {
            m_UIAccessor = uiCtrlObj.GetComponent<MOLPayAccessor>();
        }

        if (m_UIAccessor == null)
        {
            Logger.Log("MOLPAYUI.m_UIAccessor is null!");
        }
        UIPanel uiPanel = m_UIAccessor.GetComponent<UIPanel>();
        GUIHelper.SetSepicelDepth(GetWinObj().transform, uiPanel, 8);
        GUIHelper.SetRenderQueue(uiPanel, GUIMenuConfig.E_RenderQueueStartAt.MOLPay);
        // The list panel sits one depth above the root and the hint panel two above it, so hints
        // draw over the items.
        m_UIAccessor.m_itemScrollView.depth = uiPanel.depth + 1;
        m_UIAccessor.m_HintPanel.depth = uiPanel.depth + 2;
        SetyChannelBtn();
        // No channel is chosen yet, so the first channel fills the list even when it is the default.
        m_MOLTYPE = 0;
        ChooseChannel(m_UIAccessor.m_listChannels[0]);
    }

    private void SetyChannelBtn()
    {
        if (m_UIAccessor.m_listChannels == null)
        {
            Logger.Log("Channals is null!");
            return;
        }
        for (int i = 0; i < m_UIAccessor.m_listChannels.Count; i++)
        {
            // Plain assignment replaces any earlier handler, so calling this again does not stack
            // clicks.
            UIEventListener.Get(m_UIAccessor.m_listChannels[i]).onClick = ChooseChannel;
        }
    }
    private void SetMOLInfo(MOLTYPE mMOLTYPE)
    {
        if (m_MOLTYPE == mMOLTYPE)
        {
            return;
        }
        m_MOLTYPE = mMOLTYPE;
        var MOLPays = MOLPayConfigManager.Instance().GetMOLPayByType((int)mMOLTYPE);

        if (m_UIAccessor == null || m_UIAccessor.m_listItems == null)
        {
            return;
        }
        // A missing config list counts as zero rows, which hides every pooled item.
        int count = MOLPays == null ? 0 : MOLPays.Count;
        // The pool only grows: entries past count are hidden rather than destroyed, and the next
        // channel reuses them.
        CreateMoreItem(count);
        int ListCount = m_UIAccessor.m_listItems.Count;
        Logger.Log(ListCount + "/" + count);
        for (int i = 0; i < ListCount; i++)
        {
            if (i < count)
            {
                SetItemInfo(m_UIAccessor.m_listItems[i], MOLPays[i]);
            }
            else
            {
                if (m_UIAccessor.m_listItems[i] != null)
                {
                    m_UIAccessor.m_listItems[i].gameObject.SetActive(false);
                }
            }
        }
        SetAllHeight(count);
        // Moves the shared container back to zero, so a new channel starts at the top of its list.
        m_UIAccessor.m_listItems[0].gameObject.transform.parent.localPosition = Vector3.zero;
    }

    private void SetAllHeight(int itemCount)
    {
        // Rows are the count divided by three, rounded up; 7 items give 2 rows with 1 left over,
        // so 3 rows and a full height of 645.
        int k = itemCount / m_itemColumnCount;
        int j = itemCount % m_itemColumnCount;
        if (j > 0)
        {
            k++;
        }
        m_ItemViewAllHeight = m_ItemWidth * k;
    }

    private void SetItemInfo(SetMOLInfo MOLInfo, MOLPayConfig mMOLPayConfig)
    {

        if (MOLInfo != null)
        {
            MOLInfo.gameObject.SetActive(true);
            MOLInfo.SetInfo(mMOLPayConfig);

            UIEventListener mUIEventListener = UIEventListener.Get(MOLInfo.ItemButton);
            // Handlers are assigned, not added, so a reused item keeps exactly one click and one
            // drag handler.
            mUIEventListener.onClick = PayBtnOnClick;
            mUIEventListener.onDrag = DragItem;
           
        }
    }

    private void PayBtnOnClick(GameObject go)
    {
        Logger.Log(go.name);
        if (!isBtnClick())
        {
            return;
        }

        // The clicked object is the item's ItemButton, so the item component is read from its
        // parent.
        SetMOLInfo mSetMOLInfo = go.transform.parent.GetComponent<SetMOLInfo>();
        if (mSetMOLInfo != null)
        {
            Logger.Log(mSetMOLInfo.ID);

            m_MOLPayInfo = mSetMOLInfo;

            MOLPayConfig molconfig = MOLPayConfigManager.Instance().GeMOLPayConfigFromCSV(m_MOLPayInfo.ID);

            // Both inputs are blanked so a previous card's entry never carries over.
            m_UIAccessor.AccountName.value = string.Empty;
            m_UIAccessor.AccountPSW.value = string.Empty;

            // With a positive PSW both fields show, the card number at y -35 and the password at y
            // 35; otherwise the password field hides and the card number takes y 35.
            if (molconfig.PSW > 0)
            {
                m_UIAccessor.AccountPSW.gameObject.SetActive(true);
                m_UIAccessor.AccountName.transform.localPosition = new Vector3(0, -35, 0);
                m_UIAccessor.AccountPSW.transform.localPosition = new Vector3(0, 35, 0);
            }
            else
            {
                m_UIAccessor.AccountPSW.gameObject.SetActive(false);
                m_UIAccessor.AccountName.transform.localPosition = new Vector3(0, 35, 0);
                m_UIAccessor.AccountPSW.transform.localPosition = new Vector3(0, -35, 0);
            }

            GUIHelper.ShowTransform(m_UIAccessor.m_Inputs.transform);
        }
    }

    private void ChooseChannel(GameObject go)
    {
        int m_index = m_UIAccessor.m_listChannels.IndexOf(go);
        Logger.Log("Channel: " + m_index);
        if (m_index < 0)
        {
            return;
        }

        // Card type is list position plus one: the first button gives type 1 and the third gives
        // type 3.
        MOLTYPE mMOLTYPE = (MOLTYPE)(m_index + 1);

        if (m_MOLTYPE == mMOLTYPE)
        {
            return;
        }

        if (ChooseTip != null)
        {
            ChooseTip.gameObject.SetActive(false);
        }
        // ChooseTip keeps the highlighted child so the next choice can hide it; a channel without
        // a Selected child simply shows no highlight.
        ChooseTip = go.transform.FindChild("Selected");
        if (ChooseTip != null)
        {
            ChooseTip.gameObject.SetActive(true);
        }

        SetMOLInfo(mMOLTYPE);
    }

    public void CreateMoreItem(int itemCount)
    {
        int ListCount = m_UIAccessor.m_listItems.Count;
        if (ListCount >= itemCount)
        {
            return;
        }
        GameObject item = m_UIAccessor.m_listItems[0].gameObject;

        for (int i = ListCount; i < itemCount; i++)
        {
            GameObject new_item = UnityEngine.Object.Instantiate(item);
            new_item.transform.parent = item.transform.parent;
            new_item.transform.localScale = Vector3.one;
            int k = i / m_itemColumnCount;
            int j = i % m_itemColumnCount;
            // Index 4 gives row 1, column 1, so the position is (215, -215, -5); the grid fills
            // left to right in rows of three.
            new_item.transform.localPosition = new Vector3(j * m_ItemWidth, -k * m_ItemWidth, -5);
            m_UIAccessor.m_listItems.Add(new_item.GetComponent<SetMOLInfo>());
        }
    }

    private void ExitBtnOnClick()
    {
        isClickMOLPay = false;
        m_MOLTYPE = MOLTYPE.DtacHappy;
        Hide();
    }

    private void OkButtonOnClick()
    {
        Logger.Log("OkButtonOnClick" + isClickMOLPay.ToString());
        if (isClickMOLPay)
        {
            Logger.Log("在购买中请稍等！");
            return;
        }
        CGMolRechargeReq req = new CGMolRechargeReq();

        string MOLSerial = m_UIAccessor.AccountName.value;
        // An empty card number returns before the busy flag is set, so the user can retry at once.
        if (string.IsNullOrEmpty(MOLSerial))
        {
            Logger.Log("请输入卡号");
            return;
        }
        isClickMOLPay = true;
        req.molCardNo = MOLSerial;

        MOLPayConfig molconfig = MOLPayConfigManager.Instance().GeMOLPayConfigFromCSV(m_MOLPayInfo.ID);
        // The amount is the config's THB value cast to uint, and the card type is the channel
        // index plus one.
        req.money = (uint)molconfig.THB;

        req.molCardType = (int)m_MOLTYPE;

        string MOLPSW = string.Empty;
        // A card without a password (its field hidden) sends none; one with a password needs it.
        if (molconfig.PSW == 0)
        {
            MOLPSW = m_UIAccessor.AccountPSW.value;
            if (string.IsNullOrEmpty(MOLPSW))
            {
                MOLPSW = string.Empty;
            }
        }
        else
        {
            MOLPSW = m_UIAccessor.AccountPSW.value;
            if (string.IsNullOrEmpty(MOLPSW))
            {
                Logger.Log("请输入密码");
                // Cleared here because no request was sent.
                isClickMOLPay = false;
                return;
            }
        }


        req.molCardPassword = MOLPSW;
        Logger.Log("MOLSerial: " + MOLSerial + "/m_MOLTYPE: " + m_MOLTYPE.ToString());
        NetworkProxy.SendMsg(req);
    }

    private void IgnoreButtonOnClick()
    {
        isClickMOLPay = false;
        m_UIAccessor.MOLSerial.text = string.Empty;
        m_UIAccessor.MOLPSW.text = string.Empty;
        Logger.Log("IgnoreButtonOnClick");
        GUIHelper.HideTransform(m_UIAccessor.m_Inputs.transform);
    }

    public void MOLPayResult(GCMolRechargeRst MOLResult)
    {

        EMolRechargeErrorCode mMolRechargeErrorCode = (EMolRechargeErrorCode)MOLResult.errorCode;
        Logger.Log("MOL充值结果" + mMolRechargeErrorCode.ToString());
        if (mMolRechargeErrorCode == EMolRechargeErrorCode.G_SUCCESS)
        {
            m_UIAccessor.MOLSerial.text = string.Empty;
            m_UIAccessor.MOLPSW.text = string.Empty;
            Logger.Log("MOL充值成功！");
            GUIHelper.HideTransform(m_UIAccessor.m_Inputs.transform);
        }
        else
        {
            ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, MOLResult.errorMsg);
        }
        isClickMOLPay = false;

    }

    /// <summary>
    /// Starts at -3 so the first tap passes even at time zero: 0 minus -3 is 3, which is not under
    /// 3.
    /// </summary>
    private float btnclicktime = -3;
    private bool isBtnClick()
    {
        float fTimeTick = Time.realtimeSinceStartup;
        // Only accepted taps move the timestamp; after one at 10.0, a tap at 12.5 is dropped and
        // one at 13.0 passes.
        if (fTimeTick - btnclicktime < 3f)
        {
            return false;
        }
        btnclicktime = fTimeTick;
        return true;
    }

    public void CheckPayResult()
    {
        GUIHelper.HideTransform(m_UIAccessor.m_Inputs.transform);
    }

    public void DragItem(GameObject go, Vector2 delta)
    {
        // go is an item's button, so parent.parent is the container holding every item, and it is
        // what moves.
        Vector3 loaclpos = go.transform.parent.parent.localPosition;
        loaclpos.y += delta.y;
        // Clamped between 0 and the full height minus 510; with 7 items the limit is 135, while
        // with 3 items it is -295, which the lower clamp lifts to 0, so short lists do not scroll.
        if (loaclpos.y > m_ItemViewAllHeight - m_ItemViewHeight)
        {
            loaclpos.y = m_ItemViewAllHeight - m_ItemViewHeight;
        }
        if (loaclpos.y < 0)
        {
            loaclpos.y = 0;
        }

        go.transform.parent.parent.localPosition = loaclpos;
        Logger.Log(go.name + "/" + delta + "/" + loaclpos);

    }
}
