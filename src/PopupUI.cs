/*
 * Fills and runs a popup window from data delivered by the OnPopupDataToUI event: an array of text
 * entries, an array of textures and a flag that picks the server layout. When there are text
 * entries, the ordinary layout is built, with left buttons that each show one entry's title and
 * content, plus a texture carousel reached through the left-bottom button. When there are no
 * entries but there are textures, the activity layout shows only the carousel. The carousel is a
 * LoopSliderPage that advances every three seconds, and clicking one of its textures in the
 * ordinary layout opens a game system once the player's level allows it. InitMenuProc must run
 * first, because it finds the accessor and subscribes the event that DestroyMenuProc unsubscribes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupUI : UILogicBase<PopupUI>
{
    public PopupUIAccessor m_accessor;
    PopupData[] m_popupDatas;
    Vector3 m_transOriVec;
    /// <summary>
    /// True while the left-bottom button has switched the content area to the texture view;
    /// PopupBtnOnClick clears it.
    /// </summary>
    bool m_bLimitActivity = false;
    List<GameObject> m_btnGoList;
    /// <summary>
    /// True when the latest data had text entries; it gates texture clicks, the left-bottom texture
    /// updates and the close callback.
    /// </summary>
    bool m_bOrdinary = false;
    bool m_isServer = false;

    UIScrollView m_rightScrollView = null;

    PopupDataTexture[] m_texts;
    LoopSliderPage m_sliderPage = null;

    /// <summary>
    /// Child panels are set one depth above the popup's root panel and the activity button panel
    /// two above, so the buttons draw over the activity textures. If uiCtrlObj is null, m_accessor
    /// keeps its serialized value, and every later step reads it.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (uiCtrlObj != null)
            m_accessor = uiCtrlObj.GetComponent<PopupUIAccessor>();

        SetUIBG();

        UIPanel uiPanel = m_accessor.GetComponent<UIPanel>();
        GUIHelper.SetSepicelDepth(GetWinObj().transform, uiPanel, 9);
        GUIHelper.SetRenderQueue(uiPanel, GUIMenuConfig.E_RenderQueueStartAt.Popup);

        m_accessor.m_leftC_Panel.depth = uiPanel.depth + 1;
        m_accessor.m_right_panel.depth = uiPanel.depth + 1;
        m_accessor.m_serverContentPanel.depth = uiPanel.depth + 1;
        m_accessor.m_T_sub_panel.depth = uiPanel.depth + 1;
        m_accessor.m_activityPanel.depth = uiPanel.depth + 1;
        m_accessor.m_activityBtnPanel.depth = uiPanel.depth + 2;

        GUIGlobalEvent.Instance().OnPopupDataToUI += PopupDataToUI;
        GUIGlobalEvent.Instance().OnUILoadingHideCallback += RoleUI_OnUILoadingHideCallback;

        m_transOriVec = m_accessor.transform.localPosition;
    }

    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();

        m_bLimitActivity = false;
        GUIGlobalEvent.Instance().OnPopupDataToUI -= PopupDataToUI;
        GUIGlobalEvent.Instance().OnUILoadingHideCallback -= RoleUI_OnUILoadingHideCallback;
    }

    void SetUIBG()
    {
        //仅 登录界面才设定UIBG
        if ((GameStateCity.Instance() == null)&&(GameStatePlay.Instance() == null))
        {
            // The background takes the first sprite in the login atlas; if the atlas isn't found,
            // the prefab's sprite stays.
            UIAtlas bgAtlas = UIAtlasManager.Ins.GetAtlas("LoginUIBGAtlasRef");
            if (bgAtlas != null)
            {
                m_accessor.m_uiBg.atlas = bgAtlas;
                m_accessor.m_uiBg.spriteName = bgAtlas.spriteList[0].name;
            }
        }
    }

    /// <summary>
    /// Example: two entries and no textures build two buttons, select the first and lock the
    /// left-bottom button. Two entries and three textures instead open the texture view and start
    /// the carousel. No entries and null textures leave both layouts as they were.
    /// </summary>
    void PopupDataToUI(PopupData[] datas, PopupDataTexture[] texts, bool isServer)
    {
        m_popupDatas = datas;
        m_texts = texts;
        m_isServer = isServer;

        GUIHelper.ShowActive(m_accessor.m_transServerMain, isServer);
        GUIHelper.ShowActive(m_accessor.m_transMain, !isServer);

        //ordinary
        if (datas != null && datas.Length > 0)
        {
            m_bOrdinary = true;

            InitOrdinay();
            if (!HasTexture)
            {
                // SendMessage calls the method by name on this object, so this acts as a click on
                // the first button; the branch guarantees at least one entry exists.
                SendMessage("PopupBtnOnClick", m_btnGoList[0]);
                m_accessor.m_left_bottom_btn.GetComponent<BoxCollider>().enabled = false;
                m_accessor.m_pop_left_btn.enabled = true;
            }
            else
                SendMessage("LeftBottomBtnOnClick", m_accessor.m_left_bottom_btn);

            JudgeOrdinaryIsSingle();
        }
        else
        {
            m_bOrdinary = false;
            //activity
            if (texts != null)
                InitActivity();
        }
    }

    public void InitOrdinay()
    {
        GUIHelper.ShowActive(m_accessor.m_activity, false);
        InitLeftBtn();
        // The ordinary carousel uses 620x420 textures and its own scroll bar parts; the activity
        // carousel uses 724x442.
        InitContentTexture(m_accessor.m_tableEx, 620, 420, m_accessor.m_barEx, m_accessor.m_barThumb, m_accessor.m_barRoot);
        SwitchTexture();
    }

    /// <summary>
    /// A single entry with no textures switches to the single layout and moves the right content
    /// template under its container, placed at the container's origin.
    /// </summary>
    void JudgeOrdinaryIsSingle()
    {
        if (m_bOrdinary && !HasTexture && m_popupDatas != null && m_popupDatas.Length == 1)
        {
            GUIHelper.ShowActive(m_accessor.m_transMulti, false);
            GUIHelper.ShowActive(m_accessor.m_transSingle, true);

            m_accessor.m_right_container_template.parent = m_accessor.m_single_RightC;
            GUIHelper.ShowActive(m_accessor.m_right_container_template, true);
            m_accessor.m_right_container_template.localPosition = Vector3.zero;
        }
    }

    void InitActivity()
    {
        GUIHelper.ShowActive(m_accessor.m_ordinary, false);
        GUIHelper.ShowTransform(m_accessor.m_activity);
        InitContentTexture(m_accessor.m_activityEx, 724, 442, m_accessor.m_A_barEx, m_accessor.m_A_barThumb, m_accessor.m_A_barRoot);
        SwitchTexture();
    }

    /// <summary>
    /// trans has one slot per texture entry, and an empty entry leaves its slot null, so slot i
    /// matches m_texts[i] and each item is named by that index. Example: textures [A, null, B] give
    /// trans [a, null, b], with items named "0" and "2". Each item gets its texture at the given
    /// size and a TextureDataVisitor carrying its entry, which OnTextureOnClick reads.
    /// </summary>
    void InitContentTexture(UITableEX tableEx, int width, int height, UITableEX barEX = null, Transform barThumb = null, Transform barBGRoot = null)
    {
        if (m_texts == null || tableEx == null)
            return;

        Transform[] trans = new Transform[m_texts.Length];
        for (int i = 0; i < m_texts.Length; ++i )
        {
            if (m_texts[i] == null || m_texts[i].m_texture == null)
                continue;

            Transform t = tableEx.Add(string.Empty);
            t.name = i.ToString();

            trans[i] = t;

            UITexture texture = t.GetComponent<UITexture>();
            if (texture != null)
            {
                texture.mainTexture = m_texts[i].m_texture;
                texture.width = width;
                texture.height = height;
            }

            TextureDataVisitor v = t.GetComponent<TextureDataVisitor>();
            if (v == null)
            {
                v = t.gameObject.AddComponent<TextureDataVisitor>();
            }
            v.m_textData = m_texts[i];
        }

        m_sliderPage = LoopSliderPage.InitSliderPage(tableEx.gameObject, trans, barEX, barThumb, barBGRoot);

        if (trans == null)
            return;

        foreach (Transform t in trans)
        {
            if (t == null)
                continue;

            // Each item needs a BoxCollider; drags go to the slider and clicks go to
            // OnTextureOnClick.
            UIEventListener uield = UIEventListener.Get(t.GetComponent<BoxCollider>().gameObject);
            uield.onDrag = m_sliderPage.OnSliderPageDragEvent;
            uield.onClick = OnTextureOnClick;

            // The slider's move callbacks are the same for every item, so repeating the assignment
            // adds nothing; they are set only when at least one item exists.
            m_sliderPage.OnMoveRightEnd = MoveEnd;
            m_sliderPage.OnMoveLeftEnd = MoveEnd;
            m_sliderPage.OnMoveLeftBefore = MoveBefore;
            m_sliderPage.OnMoveRightBefore = MoveBefore;
        }
    }

    /// <summary>
    /// In the ordinary layout, the first texture, if present, is shown on the left-bottom button at
    /// 188x128. Automatic sliding starts only with more than one texture entry, counting empty
    /// ones.
    /// </summary>
    void SwitchTexture()
    {
        if (!HasTexture)
            return;

        if (m_bOrdinary && m_texts[0] != null)
        {
            m_accessor.m_btnTexture.mainTexture = m_texts[0].m_texture;
            m_accessor.m_btnTexture.width = 188;
            m_accessor.m_btnTexture.height = 128;
        }

        if (m_texts != null && m_texts.Length > 1)
        {
            StartCoroutine(SwitchTextrueAnim());
        }
    }

    bool HasTexture
    {
        get{return m_texts != null && m_texts.Length > 0 ? true : false;}
    }

    /// <summary>
    /// Waits one frame, then moves the carousel left every three seconds. The loop has no exit, so
    /// it lasts as long as Unity keeps the coroutine running on this component.
    /// </summary>
    IEnumerator SwitchTextrueAnim()
    {
        yield return null;
        while (true)
        {
            yield return new WaitForSeconds(3);

            if (m_sliderPage != null)
                m_sliderPage.MoveLeft();
        }
    }

    /// <summary>
    /// Creates one button per entry and stores its index in UIVisitor.Index so PopupBtnOnClick can
    /// find the entry. labels[0] shows the button title, sprites[1] shows the promotion badge, and
    /// sprites[0] is the selection highlight that LastClickedBtn toggles.
    /// </summary>
    void InitLeftBtn()
    {
        m_btnGoList = new List<GameObject>();
        int length = 0;
        for (int i = 0; i < m_popupDatas.Length; ++i )
        {
            if (m_popupDatas[i] != null)
                length++;
        }

        for (int i = 0; i < m_popupDatas.Length; ++i)
        {
            Transform t = m_accessor.m_itemRootEx.Add(string.Empty);
            m_btnGoList.Add(t.gameObject);
            UIVisitor uiv = t.GetComponent<UIVisitor>();
            if (uiv != null)
            {
                //display
                uiv.Index = i;

                uiv.labels[0].text = m_popupDatas[i].m_btnTitle;

                uiv.sprites[1].spriteName = GetPromotionSpriteName(m_popupDatas[i].m_sign);
            }

            UIEventListener.Get(t.gameObject).onClick = PopupBtnOnClick;
        }

        // The confirm label keeps its prefab text when this string-table lookup is empty.
        string btnContent = GUIHelper.ParseStringTable(1030000);

        if (m_accessor != null && m_accessor.m_confirmLabel != null && !string.IsNullOrEmpty(btnContent))
        {
            m_accessor.m_confirmLabel.text = btnContent;
        }
    }

    void RoleUI_OnUILoadingHideCallback()
    {
    }

    IEnumerator ShowPopupAnim()
    {
        yield return new WaitForSeconds(1);

        GUIHelper.ShowActive(m_accessor.m_blackBg, true);

        m_accessor.transform.localPosition = m_transOriVec;
    }

    /// <summary>
    /// An id of 0 means no target. The popup is hidden before the target system opens; an id that
    /// passes SysCanOpen but has no case below only hides the popup.
    /// </summary>
    void OpenSys(int sysID)
    {
        if (sysID == 0)
        {
            return;
        }

        //check
        if (!SysCanOpen(sysID))
        {
            return;
        }


        Hide(true);
        Logger.Log("open sys: " + sysID);
        switch ((POPUP_OPENSYS_ID)sysID)
        {
            case POPUP_OPENSYS_ID.POS_ONATE:
            {
                TotalLoginManager.Instance().OnEnter();
                break;
            }
            case POPUP_OPENSYS_ID.POS_DAYLINE:
            {
                DailyMissionManager.Instance().OnEnter();
                break;
            }
            case POPUP_OPENSYS_ID.POS_MIS:
                {
                    Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_PET:
                {
                    Helper.QuickOpenMenu(E_COMMON_UI.PET);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_MALL:
                {
                    ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal, E_StoreSubType.All);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_ACTIVITY:
                {
                    OpenActivityManager.Instance().OnEnter();
                    break;
                }
            case POPUP_OPENSYS_ID.POS_LOTTERY:
                {
                    GlobalEvent.Instance().OpenLotteryBoxUI();
                    break;
                }
        }
    }

    /// <summary>
    /// Looks up the required level for the target system and compares it with the player's level.
    /// Example: with parValue 20 and level 15, a message box shows the system name and 20, and the
    /// call returns false. Ids with no case, or with no config found, return true.
    /// </summary>
    bool SysCanOpen(int id)
    {
        string sysName = string.Empty;
        WorldParConfig parConfig = null;
        switch ((POPUP_OPENSYS_ID)id)
        {
            case POPUP_OPENSYS_ID.POS_ONATE:
                {
                    parConfig = WorldParConfigManager.Instance().getParConfig(84u);
                    sysName = GUIHelper.ParseStringTable(1050652);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_DAYLINE:
                {
                    parConfig = WorldParConfigManager.Instance().getParConfig(58u);
                    sysName = GUIHelper.ParseStringTable(1050320);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_MIS:
                {
                    parConfig = WorldParConfigManager.Instance().getParConfig(16u);
                    sysName = GUIHelper.ParseStringTable(1050653);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_PET:
                {
                    parConfig = WorldParConfigManager.Instance().getParConfig(3u);
                    sysName = GUIHelper.ParseStringTable(1050175);
                    break;
                }
            case POPUP_OPENSYS_ID.POS_MALL:
                {
                    parConfig = WorldParConfigManager.Instance().getParConfig(59u);
                    sysName = GUIHelper.ParseStringTable(1050654);
                    break;
                }
        }

        if (parConfig != null)
        {
            if (MyPlayerInfo.Instance().Level >= parConfig.parValue)
            {
                return true;
            }
            else
            {
                ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, string.Format(GUIHelper.ParseStringTable(1050605), sysName, parConfig.parValue));
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the badge sprite for a promotion sign; any other sign gives an empty name.
    /// </summary>
    string GetPromotionSpriteName( E_POPUP_PROMOTION_SIGN sign)
    {
        switch (sign)
        {
            case E_POPUP_PROMOTION_SIGN.PROMOTION:
                {
                    return "cuxiao";
                }
            case E_POPUP_PROMOTION_SIGN.NEW:
                {
                    return "zuixin";
                }
            case E_POPUP_PROMOTION_SIGN.ACTIVITY:
                {
                    return "huodong";
                }
        }

        return string.Empty;
    }
    #region MyWndBase override

    /// <summary>
    /// Fixed answers given to the window base class.
    /// </summary>
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuPopup;
        }
    }

    protected override bool GameCameraMark
    {
        get
        {
            return true;
        }
    }
    protected override bool NeedInUIList
    {
        get
        {
            return false;
        }
    }
    #endregion

    GameObject m_lastClickedBtn = null;
    /// <summary>
    /// Setting a different button moves the highlight sprite from the old button to the new one.
    /// Null clears the highlight, and setting the same button does nothing.
    /// </summary>
    GameObject LastClickedBtn
    {
        get { return m_lastClickedBtn;}
        set
        {
            if (m_lastClickedBtn != value)
            {
                if (m_lastClickedBtn != null)
                {
                    UIVisitor _uivisitor = m_lastClickedBtn.GetComponent<UIVisitor>();
                    if (_uivisitor != null)
                    {
                        _uivisitor.sprites[0].enabled = false;
                    }
                }

                if (value != null)
                {
                    UIVisitor _uivisitor = value.GetComponent<UIVisitor>();
                    if (_uivisitor != null)
                    {
                        _uivisitor.sprites[0].enabled = true;
                    }
                }

                m_lastClickedBtn = value;
            }
        }
    }

    /// <summary>
    /// Shows the clicked entry in the content area. The right scroll view is looked up once and
    /// reset, so each entry starts from the beginning.
    /// </summary>
    void PopupBtnOnClick(GameObject go)
    {
        LastClickedBtn = go;

        UIVisitor uiv = go.GetComponent<UIVisitor>();
        if (uiv != null)
        {
            if (m_rightScrollView == null)
            {
                m_rightScrollView = m_accessor.m_right_panel.GetComponent<UIScrollView>();
            }

            m_rightScrollView.ResetPosition();

            m_accessor.m_lblTitle.text = m_popupDatas[uiv.Index].m_contentTitle;

            // The server layout reads only contentList[1]. The normal layout reads entries 0 to 2
            // as time, content and feedback, so it needs at least three.
            if (m_isServer)
            {
                m_accessor.m_lblTitle.fontSize = 36;

                m_accessor.m_lblServerContent.text = m_popupDatas[uiv.Index].m_contentList[1];
                m_accessor.m_lblServerContent.ResizeCollider();
            }
            else
            {
                m_accessor.m_lblActivityTime.text = m_popupDatas[uiv.Index].m_contentList[0];
                m_accessor.m_lblContent.text = m_popupDatas[uiv.Index].m_contentList[1];
                m_accessor.m_lblFeedback.text = m_popupDatas[uiv.Index].m_contentList[2];

                m_accessor.m_lblContent.ResizeCollider();
            }
        }

        GUIHelper.ShowTransform(m_accessor.m_C_main);
        GUIHelper.HideTransform(m_accessor.m_T_main);

        // Cleared so the next left-bottom click switches to the texture view rather than back.
        m_bLimitActivity = false;
    }
    /// <summary>
    /// Toggles between the texture view and the first button's content, clearing the highlight on
    /// the way in; switching back reselects the first button through PopupBtnOnClick.
    /// </summary>
    void LeftBottomBtnOnClick(GameObject go)
    {
        LastClickedBtn = null;

        m_bLimitActivity = !m_bLimitActivity;

        if (m_bLimitActivity)
        {
            GUIHelper.HideTransform(m_accessor.m_C_main);
            GUIHelper.ShowTransform(m_accessor.m_T_main);
        }
        else
        {
            if (m_btnGoList != null)
                SendMessage("PopupBtnOnClick", m_btnGoList[0]);
        }
    }

    void OnTextureOnClick(GameObject go)
    {
        TextureDataVisitor v = go.GetComponent<TextureDataVisitor>();
        // Texture clicks open a system only in the ordinary layout and not while a guide is
        // running.
        if (v != null && v.m_textData != null && m_bOrdinary && !TSingleton<GuideHandler>.Instance().InGuide)
        {
			Logger.Log("TextureData clicked! "+v.m_textData.m_ID+" "+v.m_textData.m_texture);
            OpenSys(v.m_textData.m_ID);
        }
    }
    void MoveEnd()
    {
        SetLeftTextureAfterMove();
    }
    /// <summary>
    /// Fades the left-bottom button texture out over 0.3 s before each slide;
    /// SetLeftTextureAfterMove fades it back in.
    /// </summary>
    void MoveBefore()
    {
        TweenAlpha.Begin(m_accessor.m_btnTexture.gameObject, 0.3f, 0.0f);
    }
    /// <summary>
    /// The value from GetMemberIndex(0) is used as an index into m_texts, with -1 meaning no
    /// texture. In the ordinary layout, that texture is shown on the left-bottom button at 188x128
    /// and faded back to full alpha.
    /// </summary>
    void SetLeftTextureAfterMove()
    {
        int index = m_sliderPage.GetMemberIndex(0);

        if (m_texts != null && index != -1)
            Logger.Log("SetLeftTextureAfterMove "+m_texts[index].m_ID);

        if (index != -1 && m_bOrdinary)
        {
            m_accessor.m_btnTexture.mainTexture = m_texts[index].m_texture;
            m_accessor.m_btnTexture.width = 188;
            m_accessor.m_btnTexture.height = 128;
            TweenAlpha.Begin(m_accessor.m_btnTexture.gameObject, 0.3f, 1.0f);
        }
    }

    void ExitBtnOnClick()
    {
        CloseAndSendCallback();
    }

    void ConfirmBtnOnClick()
    {
        CloseAndSendCallback();
    }

    /// <summary>
    /// Only the activity layout fires the global close callback; the ordinary layout just hides.
    /// </summary>
    void CloseAndSendCallback()
    {
        Hide(true);

        if (!m_bOrdinary)
            GUIGlobalEvent.Instance().PopupUICloseCallback();
    }
}
