/*
 * Holds the popup prefab's scene references, set in the inspector. PopupUI reads them through
 * m_accessor to fill labels, set panel depths, build the button list and carousels, and switch
 * between the ordinary, activity, single, multi and server layouts.
 */
using UnityEngine;

public class PopupUIAccessor : UIAccessorBase
{
    public UITableEX m_itemRootEx;

    public UILabel m_lblTitle;
    public UILabel m_lblActivityTime;
    public UILabel m_lblContent;
    public UILabel m_lblFeedback;

    public UIPanel m_leftC_Panel;
    public UIPanel m_right_panel;

    public GameObject m_left_bottom_btn;
    public UITexture m_btnTexture;

    public Transform m_C_main;
    public Transform m_T_main;

    public UITableEX m_tableEx;
    public UITableEX m_activityEx;

    public UIPanel m_T_sub_panel;
    public UIPanel m_activityPanel;
    public UIPanel m_activityBtnPanel;

    public Transform m_ordinary;
    public Transform m_activity;
    public UILabel m_confirmLabel;

    public Transform m_blackBg;

    /// <summary>
    /// Scroll bar parts passed to the ordinary carousel; the m_A_ set serves the activity carousel.
    /// </summary>
    public UITableEX m_barEx;
    public Transform m_barThumb;
    public Transform m_barRoot;

    public UITableEX m_A_barEx;
    public Transform m_A_barThumb;
    public Transform m_A_barRoot;
    //single/multi RightC
    public Transform m_transMulti;
    public Transform m_transSingle;

    public Transform m_multi_RightC;
    public Transform m_single_RightC;
    public Transform m_right_container_template;

    public Transform m_ordinary_exit_btn;

    public UISprite m_pop_left_btn;

    public Transform m_transMain;

    //server content
    public Transform m_transServerMain;
    public UILabel m_lblServerContent;
    public UIPanel m_serverContentPanel;

    //bg
    public UISprite m_uiBg;
}
