/*
 * Shows the rewards from opening a box as a grid of item cells, cloned from itemsgo under
 * itemNode. Show moves the node to the origin, stops any running sequence and starts setitemAnim;
 * close uses the kept handle to stop it, parks the node and destroys the cells. setitemAnim hides
 * the visitor's buttons, rebuilds the cells, then plays a timed reveal: the box icon grows and
 * bursts, cells fly out to their slots, rarity marks fade in and two buttons return. item_list and
 * items_pos are filled together, so a cell's index matches its target slot.
 */
using System.Collections.Generic;
using Msg.ClientMessage;
using UnityEngine;

public class rewardnode : MonoBehaviour
{
    public GameObject itemsgo;
    public GameObject itemNode;
    public GameObject m_qijibaozangico;
    public GameObject m_headlaber;
    public GameObject[] animobjs;
    private float Paddingx = 146.0f;
    private float Paddingy = 162.0f;
    private int MaxColumns = 5;
    private List<GameObject> item_list = new List<GameObject>();

    public GameObject m_rewardinfouinode;

    private bool m_clickOnetimebutton = true;

    private List<Vector3> items_pos = new List<Vector3>();

    private Coroutine m_animCoroutine;

    /// <summary>
    /// clickOnetimebutton picks whether buttons[0] or buttons[1] returns at the end; buttons[2]
    /// returns either way.
    /// </summary>
    System.Collections.IEnumerator setitemAnim(ItemInOpenValueableBoxReward[] itemlist, bool clickOnetimebutton)
    {
        m_qijibaozangico.SetActive(true);
        // Tweens of 0.001 seconds act as an instant set: the icon at normal scale, and the icon
        // and header fully transparent.
        TweenScale.Begin(m_qijibaozangico, 0.001f, Vector3.one);
        TweenAlpha.Begin(m_qijibaozangico, 0.001f, 0.0f);
        TweenAlpha.Begin(m_headlaber,0.001f,0.0f);

        bool isSuperRare = false;
        OpenValueableboxConfig SuperRarecfg = null;
        UIVisitor _thisvisitor = gameObject.GetComponent<UIVisitor>();
        if (_thisvisitor)
        {
            for(int i=0;i< _thisvisitor.buttons.Length; i++)
            {
                _thisvisitor.buttons[i].gameObject.SetActive(false);
            }
        }
        clearitems();
        yield return 0;
        int length = itemlist.Length;
        Vector3 firstpos = Vector3.zero;
        // Over five items, the first row is laid out for all five columns and raised half a row: x
        // starts at -292 and the rows sit at 81 and -81. Up to five items form one row centred on
        // 0, so three items sit at -146, 0 and 146.
        if (length > MaxColumns)
        {
            firstpos.x = (MaxColumns - 1) * Paddingx * -0.5f;
            firstpos.y = 0.5f * Paddingy;
        }
        else
        {
            firstpos.x = (length - 1) * Paddingx * -0.5f;
            firstpos.y = 0.0f;

        }
        items_pos.Clear();
        // item_src maps each cell back to its itemlist index, because skipped entries make the two
        // indexes differ.
        List<int> item_src = new List<int>();
        for (int i = 0; i < length; i++)
        {
            // Entries without a positive itemID get no cell, but slots come from the itemlist
            // index, so such an entry leaves its slot empty.
            if (itemlist[i].itemID <= 0)
            {
                continue;
            }
            Vector3 pos = new Vector3(firstpos.x + Paddingx * (i % MaxColumns), firstpos.y - Paddingy * (i / MaxColumns));
            items_pos.Add(pos);
            GameObject go = NGUITools.AddChild(itemNode, itemsgo);
            go.SetActive(true);
            // Cells start at zero scale, 40 units below the icon; the reveal loop later enables
            // their Animator and tweens them to their slots.
            go.transform.localScale = Vector3.zero;
            go.transform.localPosition =m_qijibaozangico.transform.localPosition- new Vector3(0, 40, 0);          
            UIVisitor itemvisitor = go.GetComponent<UIVisitor>();
            ItemConfig itemcfg = ItemConfigManager.Instance().GetItemConfigFromCSV(itemlist[i].itemID);
            GUIHelper.FormatEquipView(itemvisitor.sprites[0], itemcfg, itemvisitor.sprites[1]);
            itemvisitor.labels[1].text = itemcfg.name;     
            PressShowItemInfo.Get(go, m_rewardinfouinode.transform, itemcfg, go.GetComponent<BoxCollider>(), 20);
            UIEventListener.Get(go).onPress += itemonpress;
            GUIHelper.PlayVFXByName("ui_flash_16", itemvisitor.vipParentTs, Vector3.one, Vector3.zero, 3f);        

            string itemnumstr = string.Empty;
            // Counts of 10000 or more go through a string-table format with the count divided by
            // 10000, so 25000 passes 2.
            if (itemlist[i].itemNum / 10000 > 0)
            {
                itemnumstr = string.Format(GUIHelper.ParseStringTable(1050527),itemlist[i].itemNum / 10000);
            }
            else
            {
                itemnumstr = itemlist[i].itemNum.ToString();
            }

            itemvisitor.labels[0].text = itemnumstr;

            itemvisitor.sprites[2].enabled = false;
            itemvisitor.sprites[3].enabled = false;

            if (itemcfg.type == 5ul)
            {
                int LastLevel = GUIHelper.GetGemLevel(itemcfg);
                itemvisitor.labels[2].text = string.Format("Lv{0}", LastLevel);
            }

            item_list.Add(go);
            item_src.Add(i);
        }

        //稀有状态
        for (int i = 0; i < item_list.Count; i++)
        {
            UIVisitor itemvisitor = item_list[i].GetComponent<UIVisitor>();
            OpenValueableboxConfig cfg = OpenValueableboxConfigManager.Instance().getitemcfg(itemlist[item_src[i]].configID);
            if (cfg != null)
            {
                // Rarity 1 shows the chaoxiyou mark plus sprites 3 and 4; rarity 2 shows only the
                // xiyou mark.
                if (cfg.itemRare == 1)
                {
                    itemvisitor.sprites[2].enabled = true;
                    itemvisitor.sprites[2].spriteName = "chaoxiyou";
                    itemvisitor.sprites[2].MakePixelPerfect();
                    itemvisitor.sprites[3].enabled = true;
                    itemvisitor.sprites[4].enabled = true;
                    isSuperRare = true;
                    SuperRarecfg = cfg;
                }
                else if (cfg.itemRare == 2)
                {
                    itemvisitor.sprites[2].enabled = true;
                    itemvisitor.sprites[2].spriteName = "xiyou";
                    itemvisitor.sprites[2].MakePixelPerfect();

                }
                // The marks turn transparent at once so they fade in only after the cells land.
                TweenAlpha.Begin(itemvisitor.sprites[2].gameObject, 0.001f, 0.0f);
                TweenAlpha.Begin(itemvisitor.sprites[3].gameObject, 0.001f, 0.0f);
                TweenAlpha.Begin(itemvisitor.sprites[4].gameObject, 0.001f, 0.0f);
            }
        }

        // Counting from this wait, the icon fades in over 0.5 s while it grows to 1.5 over 1 s.
        // The sound plays at 0.88 s, and at 1.08 s the icon bursts to scale 5 and fades out with a
        // flash.
        yield return new WaitForSeconds(0.080f);
        TweenAlpha.Begin(m_qijibaozangico, 0.5f, 1.0f);
        TweenScale.Begin(m_qijibaozangico, 1.0f,new Vector3(1.5f,1.5f,1.0f));
        yield return new WaitForSeconds(0.8f);
        GUISFXHelper.PlaySFX(E_SfxType.qijibaozang);
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(m_qijibaozangico, 0.5f, new Vector3(5, 5, 1.0f));
        TweenAlpha.Begin(m_qijibaozangico, 0.5f, 0.0f);
        GUIHelper.PlayVFXByName("ui_flash_12", m_qijibaozangico.transform, new Vector3(300f, 300f, 1f), Vector3.zero, 3f);
        // The loop runs over the full itemlist length, so each skipped entry still costs a 0.08 s
        // step; eight cells take 0.64 s to launch.
        for (int i = 0; i < length; i++)
        {
            if(i< item_list.Count && i < items_pos.Count)
            {
                item_list[i].GetComponent<Animator>().enabled = true;
                TweenAlpha tweenalpha = TweenAlpha.Begin(item_list[i], 0.3f, 1.0f);   
                TweenPosition tweenpos = TweenPosition.Begin(item_list[i], 0.3f, items_pos[i]);
            }

            yield return new WaitForSeconds(0.08f);
        }
        m_qijibaozangico.SetActive(false);
        yield return new WaitForSeconds(1f);
        // After a one-second pause the rarity marks fade in over 0.5 s; the header fade restarts
        // for each cell but ends the same way.
        for (int i = 0; i < item_list.Count; i++)
        {
            UIVisitor itemvisitor = item_list[i].GetComponent<UIVisitor>();
            TweenAlpha.Begin(itemvisitor.sprites[2].gameObject, 0.5f, 1.0f);
            TweenAlpha.Begin(itemvisitor.sprites[3].gameObject, 0.5f, 1.0f);
            TweenAlpha.Begin(itemvisitor.sprites[4].gameObject, 0.5f, 1.0f);
            TweenAlpha.Begin(m_headlaber, 0.1f, 1.0f);
        }

        yield return new WaitForSeconds(0.5f);
        if (_thisvisitor)
        {
            if (clickOnetimebutton)
            {
                _thisvisitor.buttons[0].gameObject.SetActive(true);
            }
            else
            {
                _thisvisitor.buttons[1].gameObject.SetActive(true);
            }
            _thisvisitor.buttons[2].gameObject.SetActive(true);
        }
    }

    private void itemonpress(GameObject go, bool isPressed)
    {
        if (!isPressed)
        {
            return;
        }

        // The info panel opens 185 units right of a cell in the screen's left half, or 155 left of
        // one in the right half, always at y 0.
        if (MenuPlatform.Ins.IsInXScreenLeftSide(go.transform))
        {
            m_rewardinfouinode.transform.localPosition = new Vector3(go.transform.localPosition.x + 185f, 0, 0);
        }
        else
        {
            m_rewardinfouinode.transform.localPosition = new Vector3(go.transform.localPosition.x - 155f, 0, 0);
        }
    }

    public void Show(ItemInOpenValueableBoxReward[] itemlist, bool clickOnetimebutton)
    {
        gameObject.transform.localPosition = Vector3.zero;
        // Stopping a running sequence first keeps two reveals from filling item_list at once; the
        // new run then clears the old cells.
        if (m_animCoroutine != null) StopCoroutine(m_animCoroutine);
        m_animCoroutine = StartCoroutine(setitemAnim( itemlist, clickOnetimebutton));
    }

    /// <summary>
    /// Builds the same layout without the reveal: cells go straight to their slots, one every 0.05
    /// s, with raw counts and with names taken from the box config rather than the item config.
    /// </summary>
    System.Collections.IEnumerator setitems(ItemInOpenValueableBoxReward[] itemlist)
    {
        clearitems();
        yield return 0;
        int length = itemlist.Length;
        Vector3 firstpos = Vector3.zero;
        if (length > MaxColumns)
        {
            firstpos.x = (MaxColumns - 1) * Paddingx * -0.5f;
            firstpos.y = 0.5f * Paddingy;
        }
        else
        {
            firstpos.x = (length - 1) * Paddingx * -0.5f;
            firstpos.y = 0.0f;

        }

        for (int i = 0; i < itemlist.Length; i++)
        {
            if (itemlist[i].itemID <= 0)
            {
                continue;
            }
            GameObject go = NGUITools.AddChild(itemNode, itemsgo);
            go.SetActive(true);
            go.transform.localPosition = new Vector3(firstpos.x + Paddingx * (i % MaxColumns), firstpos.y - Paddingy * (i / MaxColumns));
            UIVisitor itemvisitor = go.GetComponent<UIVisitor>();
            ItemConfig itemcfg = ItemConfigManager.Instance().GetItemConfigFromCSV(itemlist[i].itemID);
            GUIHelper.FormatEquipView(itemvisitor.sprites[0], itemcfg, itemvisitor.sprites[1]);         
            itemvisitor.labels[0].text = itemlist[i].itemNum.ToString();
            itemvisitor.sprites[2].enabled = false;
            itemvisitor.sprites[3].enabled = false;

            if (itemcfg.type == 5ul)
            {
                int LastLevel = GUIHelper.GetGemLevel(itemcfg);
                itemvisitor.labels[2].text = string.Format("Lv{0}", LastLevel);
            }
            OpenValueableboxConfig cfg = OpenValueableboxConfigManager.Instance().getitemcfg(itemlist[i].configID);
            if (cfg != null)
            {
                itemvisitor.labels[1].text = cfg.itemName;
                if (cfg.itemRare == 1)
                {
                    itemvisitor.sprites[2].enabled = true;
                    itemvisitor.sprites[2].spriteName = "chaoxiyou";
                    itemvisitor.sprites[2].MakePixelPerfect();
                    itemvisitor.sprites[3].enabled = true;
                    itemvisitor.sprites[4].enabled = true;
                }
                else if (cfg.itemRare == 2)
                {
                    itemvisitor.sprites[2].enabled = true;
                    itemvisitor.sprites[2].spriteName = "xiyou";
                    itemvisitor.sprites[2].MakePixelPerfect();
                }
            }

            item_list.Add(go);
            yield return new WaitForSeconds(0.05f);
        }
    }
    void clearitems()
    {
        // Destroys the cells only; items_pos is emptied separately when setitemAnim runs.
        for (int a = 0; a < item_list.Count; a++)
        {
            NGUITools.Destroy(item_list[a]);
        }
        item_list.Clear();
    }

    public void close()
    {
        // Stops the reward animation started by Show through its stored handle.
        if (m_animCoroutine != null) StopCoroutine(m_animCoroutine);
        m_animCoroutine = null;
        // The node is parked at x 2000 rather than deactivated, and Show brings it back to the
        // origin.
        gameObject.transform.localPosition = new Vector3(2000, 0, 0);
        clearitems();
    }
}
