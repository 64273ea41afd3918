/*
 * Fills an equipment info panel from one item, or blanks it when the item is null. Every widget
 * reference is optional and is null-checked before use. The basic, random and suit labels are
 * stacked downward, and the gem slot table goes below the lowest one that has text. Gem slot rows
 * are added to a table and tracked, so the next refresh can remove them. The last item is kept for
 * the inlay click handler, and one line effect object is kept across refreshes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EquipmentInfos : MonoBehaviour
{
    public UISprite m_equipinfo_icon;
    public UISprite m_equipinfo_QualityBG;
    public UILabel m_equipinfo_nameTag;
    public UILabel m_equipinfo_nameTagLv;
    public UILabel m_equipinfo_name;
    public UILabel m_equipinfo_job;
    public UILabel m_equipinfo_evaluation;
    public UILabel m_equipinfo_basicAttrValue;
    public UILabel m_equipinfo_randomAttribute;
    public UILabel m_equipinfo_suitAttribute;
    public UITableEX m_equipinfo_gemSlots;
    public UILabel m_equipinfo_binding;
    public UILabel m_equipinfo_level;

    public Transform m_HasEquiped;

    public Transform m_IconRoot;
    public Transform m_equipEvaluationRoot;
    public Transform m_equipNameRoot;

    /// <summary>
    /// Rows that this component added to the gem table. ClearGems removes them from the table
    /// before each refresh.
    /// </summary>
    List<Transform> m_equipGems = new List<Transform>();
    /// <summary>
    /// The item from the latest RefreshInfos call, or null after a clear. TurnToInlayMenu reads it
    /// when a gem slot is clicked.
    /// </summary>
    UIItem cacheItem;

    /// <summary>
    /// Read only while RefreshInfos builds the basic attribute text for type 3 items. It is true
    /// only during RefreshInfoAndNotShowSkillInfo.
    /// </summary>
    bool notShowAccessorySkillInfo = false;
    Color NORMALCOLOR = Color.white;
    /// <summary>
    /// The line effect created under the icon's parent. It is reused, re-bound or destroyed on
    /// later refreshes instead of being rebuilt each time.
    /// </summary>
    GameObject lineVFX = null;

    public void RefreshInfoAndNotShowSkillInfo(UIItem _item)
    {
        // The flag is set before the refresh and reset on both paths, so an exception cannot leave
        // later refreshes without skill info. The exception is logged and not rethrown.
        notShowAccessorySkillInfo = true;
        try
        {
            RefreshInfos(_item);
            notShowAccessorySkillInfo = false;
        }
        catch (Exception e)
        {
            Logger.LogException(e);
            notShowAccessorySkillInfo = false;
        }
    }
        
    public void RefreshInfos(UIItem _item, bool addGemSlotCollider = false)
    {
        // Cached even when null, which stops the inlay click handler from acting on a stale item.
        cacheItem = _item;

        // Rows from the previous item are removed first so they do not pile up with the new ones.
        // This is skipped without a table because ClearGems calls into it.
        if(m_equipinfo_gemSlots!=null)
            ClearGems();

        if(_item!=null)
        {
            //Icon
            if(m_equipinfo_icon!=null&& m_equipinfo_QualityBG!=null)
            {
                m_equipinfo_icon.enabled = true;
                m_equipinfo_QualityBG.enabled = true;
                GUIHelper.FormatEquipView(m_equipinfo_icon, _item, m_equipinfo_QualityBG);
            }

            //Level
            if(m_equipinfo_level!=null)
            {
                m_equipinfo_level.text = _item.GetLevelString();
            }

            //type
            if(m_equipinfo_nameTag!=null)
            {
                m_equipinfo_nameTag.text = _item.GetTypeExplain();
            }

            //equip level
            if(m_equipinfo_nameTagLv!=null)
            {
                m_equipinfo_nameTagLv.text = string.Format(GUIHelper.ParseStringTable(1050168,new object[0]),_item.Cfg.level_limit);
                // Red when the player's level is below the item's level limit, e.g. level 40
                // against a limit of 45.
                m_equipinfo_nameTagLv.color = MyPlayerInfo.Instance().Level < _item.Cfg.level_limit ? Color.red : NORMALCOLOR;
            }
            
            //Job
            if(m_equipinfo_job!=null)
            {
                m_equipinfo_job.text = _item.GetJob();
                m_equipinfo_job.color = _item.IsMyClass() ? NORMALCOLOR : Color.red;
            }

            //name
            if(m_equipinfo_name!=null)
            {
                // The quality colour wraps the name, "[-]" closes it, and the level string follows
                // in a fixed colour.
                m_equipinfo_name.text = GUIHelper.SetQulityItemColor(_item.GetItemName(), (int)_item.Cfg.quality)+"[-] [FFC766]"+_item.GetLevelString();
            }

            //evaluation
            if(m_equipinfo_evaluation!=null)
            {
                m_equipinfo_evaluation.text = _item.Evaluation.ToString();
            }

            //BasicAttribute
            if(m_equipinfo_basicAttrValue!=null)
            {
                if(_item.Cfg.type == 3)//饰品类型需特殊处理
                {
                    // The flag picks the accessory text that leaves out skill information.
                    if(notShowAccessorySkillInfo)
                        m_equipinfo_basicAttrValue.text = _item.GetAccessoryBasicAttrInfoNotShowSkillInfo();
                    else
                        m_equipinfo_basicAttrValue.text = _item.GetAccessoryAttributeInfo();
                }
                else
                    m_equipinfo_basicAttrValue.text = _item.GetBasicAttributeValue()+" "+_item.GetBasicAttributeTitle();
            }
            
            if(m_equipinfo_randomAttribute!=null)
            {
                //RandomAttribute
                m_equipinfo_randomAttribute.text = _item.GetAllAttachExplain();
                // Placed just below the basic attribute label, using that label's height plus 5.
                // For example, a label at y -100 with height 40 puts this one at y -145.
                SetRandomLabelPos();
            }

            if(m_equipinfo_suitAttribute!=null)
            {
                // Passes this component along with the item. This component's RefreshSuitInfo is
                // what fills the suit label and then positions the gem slots.
                GUIGlobalEventHandler.Instance().RequestRefreshSuitInfo(_item,this);
            }
            else
            {
                // With no suit label nothing else will move the gem table, so it is positioned
                // here from the random or basic label.
                SetGemSlotPos();
            }

            //Binding
            if(m_equipinfo_binding!=null)
            {
                m_equipinfo_binding.text = _item.IsBind ? GUIHelper.ParseStringTable(1050169,new object[0]) : GUIHelper.ParseStringTable(1050170,new object[0]);
            }

            //GemSlots
            if(m_equipinfo_gemSlots!=null)
            {
                RefreshEquipGems(_item,addGemSlotCollider);
            }

            // Shown only when the item sits in the equip region.
            if(m_HasEquiped!=null)
                GUIHelper.ShowActive(m_HasEquiped,_item.itemRegion == E_ITEMOP_REGION_CSharp.EQUIP);
        }
        else
        {
            if(m_equipinfo_icon!=null)
                GUIHelper.ClearIconAttachs(m_equipinfo_icon.transform);
            if(m_equipinfo_icon!=null)
                m_equipinfo_icon.enabled = false;
            if(m_equipinfo_QualityBG!=null)
                m_equipinfo_QualityBG.enabled = false;

            if(m_equipinfo_level!=null)
                m_equipinfo_level.text = string.Empty;
            if(m_equipinfo_nameTag!=null)
                m_equipinfo_nameTag.text = string.Empty;
            if(m_equipinfo_nameTagLv!=null)
                m_equipinfo_nameTagLv.text = string.Empty;
            if(m_equipinfo_job!=null)
                m_equipinfo_job.text = string.Empty;
            if(m_equipinfo_name!=null)
                m_equipinfo_name.text = string.Empty;
            if(m_equipinfo_evaluation!=null)
                m_equipinfo_evaluation.text = string.Empty;
            if(m_equipinfo_basicAttrValue!=null)
                m_equipinfo_basicAttrValue.text = string.Empty;
            if(m_equipinfo_randomAttribute!=null)
                m_equipinfo_randomAttribute.text = string.Empty;
            if(m_equipinfo_suitAttribute != null)
                RefreshSuitInfo(false,false,string.Empty,0,0,0,0);
            if(m_equipinfo_binding!=null)
                m_equipinfo_binding.text = string.Empty;
            if(m_HasEquiped!=null)
                GUIHelper.ShowActive(m_HasEquiped,false);
        }

        // Runs for both branches. With a null item the handler returns early, so any existing
        // effect stays in place.
        HandleLineVFX(_item);
    }

    void HandleLineVFX(UIItem _item)
    {
        if(_item != null)
        {
            // Three cases: the item wants an effect and none exists, so one is created; it wants
            // one and one exists, so it is re-bound to the item; it wants none and one exists, so
            // it is destroyed and the field is cleared.
            if(_item.HasLineVFX)//logic
            {
                if(lineVFX == null)//no visual
                {
                    if(m_equipinfo_icon!=null)
                    {
                        // Nothing is created when there is no icon, so lineVFX stays null and
                        // creation is tried again on the next refresh.
                        lineVFX = _item.GetLineVFXGo(m_equipinfo_icon.transform.parent, false, true);
                        Logger.Log("Create "+lineVFX.transform.parent.parent.name);
                    }
                }
                else//logic wants visual&&visual is already there
                {
                    _item.SetLineVFXGo(lineVFX, true);
                    Logger.Log("Set "+lineVFX.transform.parent.parent.name);
                }
            }
            else if(lineVFX != null)//logic don't want visual&&visual is here
            {
                GameObject.Destroy(lineVFX);
                lineVFX = null;
            }
        }
    }

    void SetRandomLabelPos()
    {
        if(m_equipinfo_basicAttrValue!=null)
        {
            Vector3 pos = m_equipinfo_basicAttrValue.transform.localPosition;
            // The 5 adds a gap below the basic label.
            pos.y -= (m_equipinfo_basicAttrValue.height+5);
            m_equipinfo_randomAttribute.transform.localPosition = pos;
        }
    }

    void SetSuitLabelPos()
    {
        if(m_equipinfo_randomAttribute!=null&&m_equipinfo_suitAttribute!=null)
        {
            Vector3 pos = m_equipinfo_randomAttribute.transform.localPosition;
            // Unlike the random label, no extra gap is added here.
            pos.y -= m_equipinfo_randomAttribute.height;
            m_equipinfo_suitAttribute.transform.localPosition = pos;
        }
    }

    void SetGemSlotPos()
    {
        // The table goes 33 units below the lowest stacked label with text, in the order suit,
        // random, basic, and keeps its own x. For example, a random label at y -145 with height 60
        // puts it at y -238.
        if(m_equipinfo_gemSlots!=null)
        {
            if(m_equipinfo_suitAttribute!=null&&!string.IsNullOrEmpty(m_equipinfo_suitAttribute.text))
            {
                Vector3 pos = m_equipinfo_suitAttribute.transform.localPosition;
                pos.x = m_equipinfo_gemSlots.transform.localPosition.x;
                pos.y -= (m_equipinfo_suitAttribute.height+33);
                m_equipinfo_gemSlots.transform.localPosition = pos;
            }
            else
            {
                // With no suit text and no random label the table is left where it is, and the
                // basic label is not used as a fallback.
                if(m_equipinfo_randomAttribute==null)
                    return;

                if(!string.IsNullOrEmpty(m_equipinfo_randomAttribute.text))
                {
                    Vector3 pos = m_equipinfo_randomAttribute.transform.localPosition;
                    pos.x = m_equipinfo_gemSlots.transform.localPosition.x;
                    pos.y -= (m_equipinfo_randomAttribute.height+33);
                    m_equipinfo_gemSlots.transform.localPosition = pos;
                }
                else
                {
                    if(m_equipinfo_basicAttrValue==null)
                        return;
                    
                    Vector3 pos = m_equipinfo_basicAttrValue.transform.localPosition;
                    pos.x = m_equipinfo_gemSlots.transform.localPosition.x;
                    pos.y -= (m_equipinfo_basicAttrValue.height+33);
                    m_equipinfo_gemSlots.transform.localPosition = pos;
                }
            }
        }
    }

    /// <summary>
    /// Moves three roots to fixed local positions. Nothing in this class calls it, so callers
    /// decide when this layout applies.
    /// </summary>
    public void SetUnderElementPos()
    {
        if(m_equipEvaluationRoot!=null)
            m_equipEvaluationRoot.localPosition = new  Vector3(-3.8f,-285,0);
        
        if(m_IconRoot!=null)
            m_IconRoot.localPosition = new Vector3(94,-215,0);
        
        if(m_equipNameRoot!=null)
            m_equipNameRoot.localPosition = new Vector3(0,-30,0);
    }
    
    void ClearGems()
    {
        if(m_equipGems.Count > 0)
        {
            foreach (var item in m_equipGems)
            {
                // Each tracked row is removed from the table, and the list is then emptied so the
                // next refresh starts from zero.
                m_equipinfo_gemSlots.Remove(item);
            }
            m_equipGems.Clear();
        }
    }
    
    public void RefreshEquipGems(UIItem _item, bool addCollider)
    {
        // A null slot array adds no rows. An empty array also skips the table reposition.
        if(_item.GemSlots==null)
            return;

        if(_item.GemSlots.Length>0)
        {
            // The hole configuration is looked up by the item's config id and gives a hint type
            // for each hole. When it is missing, empty unlocked slots show no hint.
            EquipHoleConfig cfg = EquipConfigManager.Instance().GetEquipHoleConfigFromCSV(_item.Cfg.id);
            uint[] gemLevelType=null;
            if(cfg!=null)
            {
                gemLevelType=cfg.holeStoneTypeList;
            }
                    
            for (int i = 0; i < _item.GemSlots.Length; i++)
            {
                // A null entry gets no row, but the index still advances, so hint entries stay
                // aligned with the item's slot positions.
                if(_item.GemSlots[i]==null)
                    continue;

                Transform gem = m_equipinfo_gemSlots.Add(string.Empty,false,false);
                var visitor = gem.GetComponent<UIVisitor>();
                // The collider is 50 by 50, centred at z -5. Rows are created fresh on each
                // refresh, so the collider and click handler are added only once per row.
                if(addCollider)
                {
                    BoxCollider bc = visitor.gameObject.AddComponent<BoxCollider>();
                    bc.center = new Vector3(0,0,-5);
                    bc.size = new Vector3(50,50,1);
                    GUIHelper.RegistButtonEvent(gem.gameObject,TurnToInlayMenu);
                }
                bool unlock = _item.GemSlots[i].UnLock;

                if(unlock)
                {
                    // On unlocked slots the third sprite is hidden. Locked slots show it in the
                    // else branch below.
                    GUIHelper.ShowActive(visitor.sprites[2].transform,false);
                    // there is a gem ,the gem
                    if(_item.GemSlots[i].GemID != 0)
                    {
                        GUIHelper.ShowActive(visitor.sprites[0].transform,true);
                        visitor.sprites[0].atlas = _item.GemSlots[i].GetGemAtlas();
                        visitor.sprites[0].spriteName = _item.GemSlots[i].GetGemIconName();
                        visitor.sprites[0].MakePixelPerfect();

                        // The first label shows the gem level from the slot's gem config.
                        visitor.labels[0].text = GUIHelper.GetGemLevelStr(_item.GemSlots[i].cfg);

                        // The two background sprite names mark a filled slot against an empty or
                        // locked one.
                        visitor.sprites[1].spriteName = "xiangqiandi1";
                    }
                    else
                    {
                        //hint gem
                        if(gemLevelType!=null)
                        {
                            GUIHelper.ShowActive(visitor.sprites[0].transform,true);
                            // gemLevelType must have an entry at every index where an unlocked
                            // slot is empty.
                            GUIHelper.SetEquipGemHint(gemLevelType[i], visitor.sprites[0],unlock);
                        }else{
                            GUIHelper.ShowActive(visitor.sprites[0].transform,false);
                        }
                        
                        visitor.sprites[1].spriteName = "xiangqiandi2";
                    }

                    visitor.sprites[1].MakePixelPerfect();
                }
                else
                {
                    visitor.sprites[1].spriteName = "xiangqiandi2";
                    visitor.sprites[1].MakePixelPerfect();
                    GUIHelper.ShowActive(visitor.sprites[0].transform,false);
                    GUIHelper.ShowActive(visitor.sprites[2].transform,true);
                }

                m_equipGems.Add(gem);
            }

            // Set once after all rows are added, so the table lays them out in a single pass.
            m_equipinfo_gemSlots.repositionNow = true;
        }
    }

    void TurnToInlayMenu(GameObject o)
    {
        if(cacheItem == null)
            return ;
        
        // Items for another class show message 1001008 and do not open the inlay view.
        if(!cacheItem.IsMyClass())
        {
            Helper.showOpMsg(1001008);
            return;
        }

        // The strengthen button is clicked first, then the quick inlay is started on the cached
        // item.
        GUIGlobalEvent.Instance().ClickCommonBtn(CommonUI.EButtonType.Strengthen,true);
        ComponentSingleton<StrengthenUI>.Ins.QuickInlay(cacheItem);
    }

    public void RefreshSuitInfo(bool hasSuit ,bool active, string name , int curCount, int allCount, int proType, int propertyValue )
    {
        if(hasSuit)
        {
            // Head and detail use the same colour: one for an active set and another for an
            // inactive one.
            string head = active?"[E237E4]":"[C2B9AD]";
            string detail = active?"[E237E4]":"[C2B9AD]";
            if(m_equipinfo_suitAttribute!=null)
            {
                // The counts become text like "2/4", and the value becomes text like "+30".
                string plusCount = curCount.ToString()+"/"+allCount.ToString();
                string plusValue = "+"+propertyValue.ToString();
                // Korean puts the property text before the value. Every other language puts the
                // value first, e.g. "+30" then the property text.
                switch(LocalizationRectiflerBase.CurLocaliztionType)
                {
                	case E_LocalizationType.Korean:
                        m_equipinfo_suitAttribute.text = head+name+plusCount+" "+(active?GUIHelper.ParseStringTable(1050171,new object[0]):GUIHelper.ParseStringTable(1050172,new object[0]))+"\n[-]"+detail+GUIHelper.ConvertProperty(proType,false)+" "+plusValue+"[-]";
                        break;
                    default:
                        m_equipinfo_suitAttribute.text = head+name+plusCount+" "+(active?GUIHelper.ParseStringTable(1050171,new object[0]):GUIHelper.ParseStringTable(1050172,new object[0]))+"\n[-]"+detail+plusValue+" "+GUIHelper.ConvertProperty(proType,false)+"[-]";
                        break;
                }
            }
            // The suit label is placed directly under the random label before the gem table is
            // placed under it.
            SetSuitLabelPos();
        }
        else
        {
            // With empty text, SetGemSlotPos falls back to the random label and then the basic
            // label.
            if(m_equipinfo_suitAttribute!=null)
                m_equipinfo_suitAttribute.text = string.Empty;
        }
        
        // Called in both branches, so the gem table always follows the final suit text.
        SetGemSlotPos();
    }

    void OnDestroy()
    {
        // Only the tracking list is emptied here; the rows themselves are not removed from the
        // table.
        m_equipGems.Clear();
    }
}
