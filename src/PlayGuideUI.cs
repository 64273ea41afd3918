/*
 * Builds a scrolling play guide menu from config data. When the global play guide event delivers
 * an array of configs, each entry with at least one sub entry unlocked at the player's level
 * becomes a row: an icon, a title and a stack of unlocked sub entries, each with description text
 * and link buttons. Row and sub entry heights are measured after the text is set. The rows are
 * then stacked from top to bottom using the heights stored in m_pgudata. Clicking a row icon or a
 * link button forwards its jump ID to the global event handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class PlayGuideAccessor : UIAccessorBase 
{
    /// <summary>
    /// Table that receives one child per play guide row.
    /// </summary>
    public UITableEX m_clippingEx;
}
public class PlayGuideBtn : MonoBehaviour
{
    public UISprite  m_icon;
    public UILabel   m_text;
    /// <summary>
    /// Jump ID passed to PlayGuideJumpSystem when this button is clicked; SetBtn fills it in.
    /// </summary>
    public int       m_jumsysetmID;
}
public class PlayGuideElement : MonoBehaviour
{
    public UISprite m_Icon;
    public UISprite m_bkg_0;
    public UITableEX m_subelementEx;
    public UILabel  m_iconText;

    /// <summary>
    /// Cached in Awake; UpdateContentPos moves the row through it.
    /// </summary>
    public Transform m_Trans;

    /// <summary>
    /// Back reference set by CreateContentElement so that a click on the row can find its jump ID.
    /// </summary>
    public PlayGuideUIData m_data;

    void Awake()
    {
        m_Trans = transform;
    }
}
/// <summary>
/// Per-row record: index holds the config ID and height the row's final height after sub entries
/// are added, which UpdateContentPos uses for stacking.
/// </summary>
public class PlayGuideUIData
{
    public int index;
    public PlayGuideElement pge;
    public int height;
    public int jumpID;
}
public class PlayGuideUI : UILogicBase<PlayGuideUI> 
{
    /// <summary>
    /// 80 px. Half of it (40) centres the sub table, and the whole of it is the part of the sub
    /// stack that the row background already covers.
    /// </summary>
    private const int SUBBKG_E_HEIGHT                       = (40 << 1);
    private const int SUBBKG_E_HEIGHT_HALF                  = (SUBBKG_E_HEIGHT >> 1);
    /// <summary>
    /// Vertical gap in px between stacked rows.
    /// </summary>
    private const int TEMPLET_OFFSET                        = 3;
    /// <summary>
    /// Font size taken as one line of sub entry text; the label height minus this is the extra
    /// height that more lines add.
    /// </summary>
    private const int SUBTEXTLABEL_FONTSIZE                 = 22;
    private const int SUBTEXTLABEL_FONTSIZE_HALF            = (SUBTEXTLABEL_FONTSIZE >> 1);

    public PlayGuideAccessor m_accessor;

    /// <summary>
    /// Rows in creation order; UpdateContentPos lays them out in this order and DestroyMenuProc
    /// empties it.
    /// </summary>
    private List<PlayGuideUIData> m_pgudata                 = new List<PlayGuideUIData>();
    
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuPlayGuide; }
    }
    
    protected override bool GameCameraMark
    {
        get { return true; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (uiCtrlObj != null) 
        {
            m_accessor = uiCtrlObj.GetComponent<PlayGuideAccessor>();
        }

        // InitUIData runs each time the global event fires; DestroyMenuProc removes this handler,
        // so the two must stay paired.
        GUIGlobalEvent.Instance().OnPlayGuideInitDatas += InitUIData;
    }

    protected override void DestroyMenuProc()
    {
        m_pgudata.Clear();

        GUIGlobalEvent.Instance().OnPlayGuideInitDatas -= InitUIData;

        base.DestroyMenuProc();
    }
    /// <summary>
    /// Rows are all created first and positioned afterwards, because each position depends on the
    /// heights set during creation.
    /// </summary>
    private void InitUIData(PlayGuideConfig[] cfgs)
    {
        if (cfgs == null)
        {
            Logger.LogError("playguideconfigs is null! please check!");
            return;
        }

        foreach (PlayGuideConfig cfg in cfgs)
        {
            if (cfg == null)
                continue;
            //藏起来的
            if (IsLevelLimit(cfg) == true)
                continue;
            CreateContentElement(cfg);
        }

        UpdateContentPos();
    }
    /// <summary>
    /// Returns true (hide) when the config is null, has no sub list, or has no non-null sub entry
    /// with levelLimit at or below the player's level. Example: sub limits 10 and 20 with player
    /// level 15 give false, so the row is shown.
    /// </summary>
    private Boolean IsLevelLimit(PlayGuideConfig pgc)
    {
        if (pgc == null)
            return true;

        if (pgc.subConfigs != null)
        {
            Boolean isLimiy = true;

            for (int i = 0; i < pgc.subConfigs.Count; ++i )
            {
                if(pgc.subConfigs[i] == null)
                    continue;

                if (pgc.subConfigs[i].levelLimit <= MyPlayerInfo.Instance().Level)
                    isLimiy = false;
            }

            return isLimiy;
        }

        return true;
    }
    private void CreateContentElement(PlayGuideConfig cfg)
    {
        if (cfg == null)
            return;
    
        PlayGuideElement pge = AddContentElement();
        if (pge != null)
        {
            PlayGuideUIData pgd = new PlayGuideUIData();
            pgd.index = cfg.ID;
            pgd.pge = pge;
            pgd.jumpID = cfg.linkJumpID;
            pge.m_data = pgd;

            // The clickable part is the icon's parent; OnPGELinkClick finds this row again by
            // searching upward from the clicked object.
            GUIHelper.RegistButtonEvent(pge.m_Icon.transform.parent.gameObject, OnPGELinkClick);

            pge.m_Icon.atlas = UIAtlasManager.Ins.GetAtlas(cfg.iconAtlas);
            pge.m_Icon.spriteName = cfg.iconName;
            pge.m_iconText.text = cfg.Name;

            // Sum of the background heights of the sub entries added so far; CreateSubPlayGuide
            // advances it through the ref parameter.
            int subOffset = 0;
            if (cfg.subConfigs != null)
            {
                for (int i = 0; i < cfg.subConfigs.Count; ++i )
                {
                    // Same level test as IsLevelLimit, applied per sub entry, so only unlocked sub
                    // entries are built.
                    if (cfg.subConfigs[i] == null || cfg.subConfigs[i].levelLimit > MyPlayerInfo.Instance().Level)
                        continue;
                    CreateSubPlayGuide(pge, cfg.subConfigs[i], ref subOffset);
                }
            }

            Vector3 subvect = pge.m_subelementEx.transform.localPosition;
            // Centres the sub stack: y = subOffset / 2 - 40. Example: sub entries totalling 180 px
            // give y = 50.
            subvect.y = subOffset * 0.5f - SUBBKG_E_HEIGHT_HALF;
            pge.m_subelementEx.transform.localPosition = subvect;

            pgd.height = pge.m_bkg_0.height;
            // The background only grows, by the part of the sub stack beyond the first 80 px.
            // Example: a background of 100 with subOffset 180 becomes 200, while subOffset 90
            // leaves it at 100.
            if (subOffset > pgd.height)
            {
                pgd.height += (subOffset - SUBBKG_E_HEIGHT);
                pge.m_bkg_0.height = pgd.height;
            }
            m_pgudata.Add(pgd);
        }
    }
    private void OnPGELinkClick(GameObject go)
    {
        PlayGuideElement pge = go.GetComponentInParent<PlayGuideElement>();
        if (pge != null && pge.m_data != null)
        {
            GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(pge.m_data.jumpID);
        }
    }
    /// <summary>
    /// Stacks rows downward from y = 0. Each row is centred half its height below the running top
    /// cY, which then drops by the row's height plus 3. Example: heights 100 and 200 put the rows
    /// at -50 and -203 and leave cY at -306.
    /// </summary>
    private void UpdateContentPos()
    {
        float scY = 0;
        float cY = 0;

        for (int i = 0; i < m_pgudata.Count; ++i)
        {
            PlayGuideUIData pgd = m_pgudata[i];
            if(pgd == null)
                continue;
            scY = cY - (pgd.height * 0.5f);
            pgd.pge.m_Trans.localPosition = new Vector3(0,scY,0);

            cY -= (pgd.height + TEMPLET_OFFSET);
        }
    }
    /// <summary>
    /// Returns null when the table added no child; a child without a PlayGuideElement also yields
    /// null, and CreateContentElement then builds nothing.
    /// </summary>
    private PlayGuideElement AddContentElement()
    {
        Transform trans = m_accessor.m_clippingEx.Add(string.Empty,false,false);
        if (trans == null)
            return null;

        trans.parent = m_accessor.m_clippingEx.transform;
            

        PlayGuideElement pge = trans.GetComponent<PlayGuideElement>();
        return pge;
    }

    //////////////////////////////////////////////////////////////////////////
    /// sub play guide 
    //////////////////////////////////////////////////////////////////////////
    private void CreateSubPlayGuide(PlayGuideElement pge, SubPlayGuideConfig subCfg,ref int offset)
    {
        // Each sub entry is placed below the earlier ones at y about -offset, and offset then
        // grows by its background height so that the next one follows it.
        if (subCfg == null)
            return;

        if (pge != null)
        {
            //add sub panel
            Transform trans = pge.m_subelementEx.Add(string.Empty, false, false);
            trans.parent = pge.m_subelementEx.transform;

            //set desc content
            SubPlayGuideElement spge = trans.GetComponent<SubPlayGuideElement>();
            if (spge != null)
            {
                // The label keeps a fixed width of limitStrCount characters at its font size and
                // grows in height to fit the text; for example, 20 characters at 22 px give a
                // width of 440.
                spge.m_explain.overflowMethod = UILabel.Overflow.ResizeHeight;
                spge.m_explain.width = subCfg.limitStrCount * spge.m_explain.fontSize;
                spge.m_explain.text = subCfg.expainText;

                //set play guide btn link
                if (subCfg.playguideLinks != null)
                {
                    for (int i = 0; i < subCfg.playguideLinks.Length; ++i )
                    {
                        if (subCfg.playguideLinks[i] == null)
                            continue;

                        // Links above the player's level are not shown.
                        if (subCfg.playguideLinks[i].levelLimit > MyPlayerInfo.Instance().Level)
                            continue;

                        SetBtn(spge, subCfg.playguideLinks[i]);
                    }
                }

                // The label height is read after the text is set, so it reflects the line count.
                // Example: three lines at 66 px give 33, placing the entry at y = -offset - 22,
                // and a background of 80 grows to 80 + 44 = 124.
                int yOffsetByLine = (int)(spge.m_explain.height * 0.5f);
                trans.localPosition = new Vector3(42, -offset - (yOffsetByLine - SUBTEXTLABEL_FONTSIZE_HALF), 0);

                int bheight = spge.m_bkge.height;
                bheight = bheight + (spge.m_explain.height - SUBTEXTLABEL_FONTSIZE);
                spge.m_bkge.height = bheight;

                offset += bheight;
            }
        }
    }
    private int LimitStringLengthInLine(string str,int limitStrCount, out string lastStr)
    {
        StringBuilder sb = new StringBuilder();
        lastStr = NGUIText.StripSymbols(str);

        string sub;
        int bpos = 0;
        int line = 1;

        while (bpos < lastStr.Length && limitStrCount < lastStr.Length)
        {
            if (bpos + limitStrCount > lastStr.Length)
            {
                sub = lastStr.Substring(bpos, lastStr.Length - bpos);
                sb.Append(sub);
                break;
            }
            sub = lastStr.Substring(bpos, limitStrCount);
            sb.Append(sub);
            sb.Append("\n");

            bpos += limitStrCount;

            line += 1;
        }
        
        if (line > 1)
        {
            int bpL = 0; int bpR = 0;
            lastStr = sb.ToString();

            int tLength = str.Length + line - 1;
            sb.Length = 0;
            for (int i = 0; i < tLength; ++i )
            {
                if(bpL >= lastStr.Length || bpR >= str.Length)
                    break;
                if (str[bpR] != lastStr[bpL])
                {
                    if (lastStr[bpL] != '\n')
                    {
                        sb.Append(str[bpR]);
                        bpR += 1;
                    }
                    else
                    {
                        sb.Append(lastStr[bpL]);
                        bpL += 1;
                    }
                    continue;
                }
                sb.Append(str[bpR]);
                bpL += 1;
                bpR += 1;
            }
            lastStr = sb.ToString();
        }
        else
        {
            lastStr = str;
        }
        return line;
    }
    private void SetBtn(SubPlayGuideElement spge,PlayGuideLink pgl)
    {
        if (pgl == null)
            return;

        // Adds a button child to the sub entry's button table; if that child has no PlayGuideBtn,
        // it is destroyed again.
        Transform trans = spge.m_btnEx.Add(string.Empty, true, false);
        trans.parent = spge.m_btnEx.transform;

        PlayGuideBtn pgb = trans.GetComponent<PlayGuideBtn>();
        if (pgb != null)
        {
            pgb.m_icon.atlas = UIAtlasManager.Ins.GetAtlas(pgl.atlas);
            pgb.m_icon.spriteName = pgl.icon;
            // The icon is first sized to its sprite, then scaled by iconscale from the link
            // config.
            pgb.m_icon.MakePixelPerfect();
            pgb.m_text.text = pgl.name;
            pgb.m_icon.transform.localScale = new Vector3(pgl.iconscale, pgl.iconscale, 1);
            pgb.m_jumsysetmID = pgl.jumpsystemId;

            GUIHelper.RegistButtonEvent(pgb.gameObject, OnLinkBtnClick);
        }
        else
        {
            GameObject.Destroy(trans.gameObject);
        }
    }
    private void OnLinkBtnClick(GameObject go)
    {
        // The jump ID comes from the clicked button's own component, as stored by SetBtn.
        PlayGuideBtn pgb = go.GetComponent<PlayGuideBtn>();
        if (pgb != null)
        {
            GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(pgb.m_jumsysetmID);
        }
    }
    private void ExitBtnOnClick() 
    {
        GUIGlobalEventHandler.Instance().PlayGuideExit();
    }
}
