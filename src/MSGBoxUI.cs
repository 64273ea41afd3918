/*
 * A single reusable popup (UILogicBase<MSGBoxUI>) shows a message with OK only, OK and Cancel, or
 * no buttons. Callers pass text and a type to CreateMsgBox; ShowMsgBox then opens the window, or
 * re-lays out the private overload at once if it is already open. InitMenuProc fetches the
 * accessor, sets depth, render queue and z, then lays out from the stored fields. An optional
 * ignore ID ties the box to the static IgnoreDict, which records the toggle state on OK. Once an
 * ID is stored as true, later calls skip the box and run the OK path directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MSGBoxUI : UILogicBase<MSGBoxUI>
{
    /// <summary>
    /// 消息弹出框样式类型
    /// </summary>
    /// 
    public enum MSGTYPE
    {
        ONLY_OK = 0,   // 只有确定按钮
        OK_AND_CANCEL, // 确定与取消按钮
        NO_BUTTON,     // 无按钮
    }

    public MSGBoxUIAccessor m_accessor;
    public Action delegateOnOK;
    public Action delegateOnCancel;
    private string m_strMsg = string.Empty;
    private string m_addMsg = string.Empty;
    private MSGTYPE m_MsgBoxType = MSGTYPE.ONLY_OK;
    /// <summary>
    /// Shared by every instance and kept across windows; maps an ignore ID to the toggle state
    /// saved on OK, where true means later boxes with that ID are skipped.
    /// </summary>
    private static Dictionary<string, bool> IgnoreDict = new Dictionary<string, bool>();
    private bool ShowToggle = false;
    private bool toggleValue = false;
    private string curIgnorID = string.Empty;
    private string m_InputInfo = string.Empty;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuMSGBox; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    /// <summary>
    /// TryGetValue leaves flag false for an unknown ID, so unknown IDs report false; a null ID
    /// throws from the dictionary.
    /// </summary>
    public static bool IsIgnore(string ignoreID)
    {
        bool flag = false;
        if (IgnoreDict.TryGetValue(ignoreID, out flag))
        {

        }

        return flag;
    }

    public string InputInfo { get { return m_InputInfo; } }

    #region Unity UI Navigation
    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        // m_accessor is only fetched here, and the lines below dereference it without a check.
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<MSGBoxUIAccessor>();

        }

        GUIHelper.SetSepicelDepth(GetWinObj().transform, m_accessor.m_Panel, 14);
        GUIHelper.SetRenderQueue(m_accessor.m_Panel, GUIMenuConfig.E_RenderQueueStartAt.HintAndMSGBox);

        if (m_accessor.m_popupUIAnim != null)
        {
            // One above the main panel, so the popup animation panel draws over the box.
            m_accessor.m_popupUIAnim.MUIPanel.depth = m_accessor.m_Panel.depth + 1;
        }

        Vector3 newPos = GetWinObj().transform.localPosition;
        newPos.z = -250;
        GetWinObj().transform.localPosition = newPos;

        // The same layout call ShowMsgBox makes for an open window, so both paths display
        // identical content.
        string msgToBeShow = m_strMsg + m_addMsg;
        ShowMsgBox(m_MsgBoxType, msgToBeShow);
    }

    /// <summary>
    /// Resets message, type and toggle state so the next box starts clean; the delegates are not
    /// reset here.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        m_strMsg = string.Empty;
        m_addMsg = string.Empty;
        m_MsgBoxType = MSGTYPE.ONLY_OK;
        ShowToggle = false;
        toggleValue = false;
        curIgnorID = string.Empty;
        base.DestroyMenuProc();
    }

    #endregion

    #region set interface

    /// <summary>
    /// Clears curIgnorID, so ShowMsgBox also clears both delegates; callers must assign
    /// delegateOnOK and delegateOnCancel after this call.
    /// </summary>
    public void CreateMsgBox(MSGTYPE _type, string _strMsg)
    {
        this.curIgnorID = string.Empty;
        this.m_addMsg = string.Empty;
        this.m_strMsg = _strMsg;
        m_MsgBoxType = _type;
        ShowMsgBox();
    }

    /// <summary>
    /// Delegates are kept on this path, so delegateOnOK must be set before the call because it may
    /// run at once. First call with "X": no entry, so the toggle shows unchecked. User checks it
    /// and presses OK, storing true. Next call: ShowToggle = !true = false, and ConfirmBtnOnClick
    /// runs without showing the box.
    /// </summary>
    public void CreateMsgBox(MSGTYPE _type, string _strMsg, string ignoreID)
    {
        if (ignoreID == null)
        {
            Logger.LogError("IgnoreID is null !" + _strMsg);
            return;
        }
        curIgnorID = ignoreID;
        if (IgnoreDict.ContainsKey(ignoreID))
        {
            ShowToggle = !IgnoreDict[ignoreID];
            toggleValue = IgnoreDict[ignoreID];
        }
        else
        {
            ShowToggle = true;
            toggleValue = false;
        }
        if (ShowToggle)
        {
            this.m_addMsg = string.Empty;
            this.m_strMsg = _strMsg;
            m_MsgBoxType = _type;
            ShowMsgBox();
        }
        else
        {
            ConfirmBtnOnClick();
        }
    }

    /// <summary>
    /// 显示相关消息提示
    /// </summary>
    private void ShowMsgBox()
    {
        try
        {
            // With no ignore ID, callbacks left over from an earlier box are dropped.
            if (string.IsNullOrEmpty(curIgnorID))
            {
                delegateOnOK = null;
                delegateOnCancel = null;
            }

            if (!IsShow)
            {
                Show();
                // Show may leave the window hidden, so the animation and sound only play when it
                // really opened.
                if (IsShow)
                {
                    if (m_accessor.m_popupUIAnim != null)
                    {
                        m_accessor.m_popupUIAnim.PlayAnim();
                    }

                    GUISFXHelper.DialogPopCommonSfx();
                }

            }
            else
            {
                string msgToBeShow = m_strMsg + m_addMsg;
                ShowMsgBox(m_MsgBoxType, msgToBeShow);
            }
        }
        catch (Exception ex)
        {
            // Any failure while opening is logged and the window is hidden rather than left half
            // built.
            Logger.LogException(ex);
            Hide();
        }
    }
    public void SetMsgBoxTitle(string title)
    {
        m_accessor.m_lblTopTitle.text = title;
    }

    public void SetOkText(string text)
    {
        m_accessor.m_lblOk.text = text;
    }

    public void SetCancelText(string text)
    {
        m_accessor.m_lblCancel.text = text;
    }

    public void SetRechargeState()
    {
        SetCancelText(GUIHelper.ParseStringTable(1050093));
        SetOkText(GUIHelper.ParseStringTable(1050089));
        m_accessor.m_spCancel.spriteName = OpenActivityUI.goldBtnSprite;
    }

    /// <summary>
    /// Does nothing if either label is missing. A non-empty charge message moves the message label
    /// to y = 65 and colours the tip white when enough, red otherwise. An empty message leaves the
    /// layout unchanged.
    /// </summary>
    public void SetCostText(string chargeMsg, bool enough)
    {
        if (m_accessor.m_lblChargeTip == null || m_accessor.m_MSGLabel == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(chargeMsg))
        {
            m_accessor.m_MSGLabel.transform.localPosition = new Vector3(m_accessor.m_MSGLabel.transform.localPosition.x,
                65, m_accessor.m_MSGLabel.transform.localPosition.z);
                Vector3 pos = m_accessor.m_lblChargeTip.transform.localPosition;
                m_accessor.m_lblChargeTip.text = chargeMsg;
            m_accessor.m_lblChargeTip.color = enough ? Color.white : Color.red;
        }
    }
    #endregion

    #region inner function

    /// <summary>
    /// 初始化MessageBox，并显示
    /// </summary>
    /// <param name="_MsgBoxType"></param>
    /// <param name="_MsgInfo"></param>
    private void ShowMsgBox(MSGTYPE _MsgBoxType, string _MsgInfo)
    {
        // The ignore toggle is only visible for boxes created with an ignore ID, and its last
        // saved value is restored.
        GUIHelper.ShowActive(m_accessor.m_toggle.transform, ShowToggle);
        if (ShowToggle)
        {
            m_accessor.m_toggle.value = toggleValue;
        }
        m_accessor.m_MSGLabel.GetComponent<UILabel>().text = _MsgInfo;

        switch (_MsgBoxType)
        {
            case MSGTYPE.ONLY_OK:
                {
                    m_accessor.m_MessageConfirmBtn.gameObject.SetActive(true);
                    // A single button is centred at x = 0; y and z keep their prefab values.
                    m_accessor.m_MessageConfirmBtn.localPosition = new Vector3(0, m_accessor.m_MessageConfirmBtn.localPosition.y, m_accessor.m_MessageConfirmBtn.localPosition.z);
                    m_accessor.m_MessageCancelBtn.gameObject.SetActive(false);
                }
                break;
            case MSGTYPE.OK_AND_CANCEL:
                {
                    m_accessor.m_MessageConfirmBtn.gameObject.SetActive(true);
                    m_accessor.m_MessageCancelBtn.gameObject.SetActive(true);
                    // Two buttons sit symmetrically: confirm at x = 100, cancel at x = -100.
                    m_accessor.m_MessageConfirmBtn.localPosition = new Vector3(100, m_accessor.m_MessageConfirmBtn.localPosition.y, m_accessor.m_MessageConfirmBtn.localPosition.z);
                    m_accessor.m_MessageCancelBtn.localPosition = new Vector3(-100, m_accessor.m_MessageCancelBtn.localPosition.y, m_accessor.m_MessageCancelBtn.localPosition.z);
                }
                break;
            case MSGTYPE.NO_BUTTON:
                {
                    m_accessor.m_MessageConfirmBtn.gameObject.SetActive(false);
                    m_accessor.m_MessageCancelBtn.gameObject.SetActive(false);
                }
                break;
            default:
                {
                    Logger.LogWarning("Unknown message box type : " + _MsgBoxType);
                }
                break;
        }
    }

    /// <summary>
    /// 单击OK事件
    /// </summary>
    private void ConfirmBtnOnClick()
    {
        // Saves the current toggle state under the active ignore ID; Cancel never writes to
        // IgnoreDict.
        if (!string.IsNullOrEmpty(curIgnorID) && m_accessor != null)
        {
            IgnoreDict[curIgnorID] = m_accessor.m_toggle.value;
        }
        // The box hides before the callback runs, so a callback that opens a new box finds this
        // one closed.
        Hide(true);
        if (delegateOnOK != null)
        {
            delegateOnOK();
            ClearEvents();
        }
    }

    /// <summary>
    /// 单击cancel事件 
    /// </summary>
    private void CancelBtnOnClick()
    {
        Hide(true);
        if (delegateOnCancel != null)
        {
            delegateOnCancel();
            ClearEvents();
        }
    }

    /// <summary>
    /// If a callback reopened the box with new delegates, the window is showing again and those
    /// delegates are kept; otherwise both are cleared.
    /// </summary>
    private void ClearEvents()
    {
        if (!IsShowAndActive())
        {
            delegateOnOK = null;
            delegateOnCancel = null;
        }
    }

    #endregion
}
