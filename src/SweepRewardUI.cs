/*
 * Shows sweep results run by run in a scrolling panel. RefreshSweepRewards shows the window, hides
 * the close button and starts CoolShow on a copy of the results. CoolShow clones the reward
 * container. For each run it adds a titled block with enough background rows for the items plus
 * experience and gold, then adds the item cells one by one with short waits. It moves startPosY
 * down by the block height plus 20 so the next block sits below. At the end it adds a closing
 * block, shows the close button, calls the callback once and fills the union buff labels.
 */
using GM_Player;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//连续挑战界面

public class SweepRewardUI : UILogicBase<SweepRewardUI>
{
    private const uint _raidItemId = 12013; //奖杯
    /// <summary>
    /// Item ids for the experience and gold cells appended after each run's own items.
    /// </summary>
    private const uint _expItemId = 0xfffa;
    private const uint _goldItemId = 0xffff;

    /// <summary>
    /// Vertical gap added below each run's block when computing startPosY.
    /// </summary>
    private const float intervalDisOffset = 20.0f;//副本间距

    public SweepRewardAccessor m_accessor;

    /// <summary>
    /// The most recently cloned container, kept so CloseRaidReward can hide it.
    /// </summary>
    GameObject _lastParent;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSweepReward; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (null != uiCtrlObj)
        {
            m_accessor = uiCtrlObj.GetComponent<SweepRewardAccessor>();
        }

        // If LevelUpHintUI is open, it is placed 5 depth above this panel so it stays in front.
        ReCalculatePanelDepth();

    }

    protected override void DestroyMenuProc()
    {
        base.DestroyMenuProc();

        // Reset so the next showing starts at the top with no leftover callback.
        startPosY = 0;
        OnAnimEndCallback = null;
    }

    /// <summary>
    /// 如果升级界面也打开，重新设置升级界面的深度
    /// </summary>
    private void ReCalculatePanelDepth()
    {
        if (ComponentSingleton<LevelUpHintUI>.Ins.IsShowAndActive())
        {
            var panel = ComponentSingleton<LevelUpHintUI>.Ins.m_accessor.GetComponent<UIPanel>();
            panel.depth = m_accessor.GetComponent<UIPanel>().depth + 5;
        }
    }

    public void RefreshSweepRewards(List<GCMobileCopySweepRst> sweepRst, System.Action afterAnimCallback)
    {

        Show();

        GUIHelper.HideTransform(m_accessor.raidReward.closeBt111.transform);

        // The list is copied, so later changes to the caller's list do not reach the running
        // coroutine.
        List<GCMobileCopySweepRst> _sweepRst = new List<GCMobileCopySweepRst>(sweepRst);

        OnAnimEndCallback = afterAnimCallback;
        
        startPosY = 0;

        // Each call starts its own coroutine and clones its own container.
        StartCoroutine(CoolShow(_sweepRst));
    }

    private float startPosY;
    private System.Action OnAnimEndCallback;
    IEnumerator CoolShow(List<GCMobileCopySweepRst> rst)
    {
        //复制父节点
        GameObject newParent = UnityEngine.Object.Instantiate(m_accessor.raidReward.parent);
        // The clone takes the original's parent and local transform, and every run block is built
        // inside it.
        if (newParent != null)
        {
            newParent.transform.parent = m_accessor.raidReward.parent.transform.parent;
            newParent.transform.localPosition = m_accessor.raidReward.parent.transform.localPosition;
            newParent.transform.localScale = m_accessor.raidReward.parent.transform.localScale;
            newParent.transform.localRotation = m_accessor.raidReward.parent.transform.localRotation;
            _lastParent = newParent;
        }


        for (int j = 0; j < rst.Count; j++)
        {
            // A skipped run still uses its number, since titles are built from j + 1.
            if (rst[j] == null || rst[j].sweepPrizeItems == null)
                continue;

            ItemInMsg_CSharp[] items = rst[j].sweepPrizeItems;
            WaitForSeconds delta = new WaitForSeconds(0.2f);
            yield return delta;

            GameObject newObj = CreateTempalte(m_accessor.raidReward.template.gameObject, newParent);
            if (newObj == null)
            {
                yield break;
            }
            GUISFXHelper.PlaySFX(E_SfxType.jiangli_lingqu);

            //设置偏移
            Vector3 tempPos = newObj.transform.localPosition;
            newObj.transform.localPosition = new Vector3(tempPos.x, startPosY, tempPos.z);
            newObj.name = j.ToString();

            LevelReward reward = newObj.GetComponent<LevelReward>();
            if (reward != null)
            {
                reward.title.text = string.Format(GUIHelper.ParseStringTable(1050388), (j + 1).ToString());
                
                // Two extra cells hold experience and gold, in rows of five. For example, 7 cells
                // need 7/5 = 1 row plus 1 for the remainder, so 2 rows. 10 cells need exactly 2
                // rows.
                int itemsNum = FilterDataNum(items) + 2; //多一个经验项 和 一个金币(策划文档里说)
                int ItemShowBgCount = 0;
                if (itemsNum == 0)
                    itemsNum = 1;
                else
                    if (itemsNum % 5 > 0)
                        ItemShowBgCount = itemsNum / 5 + 1;
                    else
                        ItemShowBgCount = itemsNum / 5;

                for (int i = 0; i < ItemShowBgCount; i++)
                {
                    CreateTempalte(reward.tempalteBg.gameObject, reward.BgParent);
                }

                UIGrid grid = reward.BgParent.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
                // The waits give the grid and widgets time to lay out before the scroll view
                // limits are recomputed.
                yield return delta;

                ResetScrollView(newParent);

                yield return delta;

            }
            else
            {
                yield break;
            }


            // Shorter delay between individual item cells.
            delta = new WaitForSeconds(0.08f);

            // realIndex counts only non-empty items, so the items and then experience and gold
            // fill the grid without gaps.
            int realIndex = 0;
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] == null || items[i].itemType == 0)
                    continue;

                CreateRaidItem(realIndex++, items[i].itemType, items[i].itemLev, items[i].itemDurableOrNum, reward.template.gameObject, reward.parent);


  
                yield return delta;

            }

            //经验和金币
            CreateRaidItem(realIndex++, _expItemId, 0, rst[j].sweepExpVal, reward.template.gameObject, reward.parent);
            yield return delta;
            CreateRaidItem(realIndex++, _goldItemId, 0, rst[j].sweepMoneyNum, reward.template.gameObject, reward.parent);
            yield return delta;

            // The block's height, measured after all its cells exist, sets where the next run
            // starts. A block 300 high moves startPosY from 0 to -320.
            Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(newObj.transform);//计算尺寸 

            startPosY -= (bound.max.y - bound.min.y) + intervalDisOffset;



        }

        yield return new WaitForSeconds(0.1f);
        // Closing block placed below the last run.
        GameObject end = CreateTempalte(m_accessor.raidReward.raidEndTemplate, newParent);
        if (end != null)
        {
            end.name = "End";
            //最后画一个终结符
            Vector3 tempPos = end.transform.localPosition;
            end.transform.localPosition = new Vector3(tempPos.x, startPosY, tempPos.z);
        }

        ResetScrollView(newParent);
        // The close button is hidden at the start and moved into view only after all runs are
        // shown.
        m_accessor.raidReward.closeBt111.transform.localPosition = new Vector3(255, 260, -19);
        GUISFXHelper.PlaySFX(E_SfxType.jiesuan_shengli);

        //动画播放结束
        ComponentSingleton<WorldMapUI>.Ins.playWipeOutAnim = false;
        if (OnAnimEndCallback != null)
        {
            OnAnimEndCallback();
            OnAnimEndCallback = null;
        }

        InitUnionBuffExtra(end.transform);

    }

    /// <summary>
    ///  重新设置scrollview上下限
    /// </summary>
    /// <param name="target"></param>
    private void ResetScrollView(GameObject target)
    {
        if (target != null)
        {
            UIScrollView view = target.GetComponent<UIScrollView>();
            if (view != null)
            {
                view.KengDieRestrictVertical();
            }
        }
    }

    /// <summary>
    /// 计算有东西的item数量
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    int FilterDataNum(ItemInMsg_CSharp[] items)
    {
        // Uses the same test as the item loop in CoolShow: entries must be non-null with nonzero
        // itemType. A null or empty array gives 0.
        int haveItemNumber = 0;
        if (items != null && items.Length > 0)
        {
            foreach (ItemInMsg_CSharp item in items)
            {
                if (item == null || item.itemType == 0)
                    continue;

                haveItemNumber++;
            }

        }
        return haveItemNumber;
    }

    GameObject CreateTempalte(GameObject template, GameObject parent)
    {
        // The clone is activated and placed at the parent's origin with unit scale and no
        // rotation; callers move it afterwards.
        GameObject newObj = UnityEngine.Object.Instantiate(template);
        newObj.SetActive(true);
        newObj.transform.parent = parent.transform;
        newObj.transform.localScale = Vector3.one;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localRotation = Quaternion.identity;

        return newObj;
    }

    void CreateRaidItem(int index, uint itemId, uint level, uint count, GameObject tempalte, GameObject parent)
    {
        // If the item has no config, the method returns early: the cell stays unformatted at the
        // origin with no animation.
        GameObject imgGameObj = CreateTempalte(tempalte, parent);
        if (imgGameObj != null)
        {
            imgGameObj.name = index.ToString();
            LevelRewardDetail itemLevelReward = imgGameObj.GetComponent<LevelRewardDetail>();
            if (itemLevelReward != null)
            {
                ItemConfig iconfig = ItemConfigManager.Instance().GetItemConfigFromCSV(itemId);
                if (iconfig == null)
                    return;

                GUIHelper.FormatEquipView(itemLevelReward.icon, iconfig, itemLevelReward.qualityIcon, true);
                itemLevelReward.count.text = count.ToString();
                itemLevelReward.lvLabel.text = (level > 0 ? string.Format("+{0}", level) : string.Empty);
                PressShowItemInfo.Get(imgGameObj, m_accessor.raidItemTipRoot, iconfig, imgGameObj.GetComponent<Collider>(), 6);
            }

            // Five cells per row, 100 apart. Index 7 goes to column 2, row 1, at (200, -100).
            int x = index % 5;
            int y = index / 5;

            float fX = x * 100f;
            float fY = -(float)y * 100f;
            imgGameObj.transform.localPosition = new Vector3(fX, fY, 0);

            // Ani
            TweenScale scale = TweenScale.Begin(imgGameObj, 0.2f, Vector3.one * 1.2f);
            scale.from = Vector3.one;
            AnimationCurve curve = new AnimationCurve();
            curve.AddKey(new Keyframe(0f, 0f));
            curve.AddKey(new Keyframe(0.5f, 1f));
            curve.AddKey(new Keyframe(1f, 0f));
            scale.animationCurve = curve;
        }
    }
    
    void CloseRaidReward()
    {
        // Closing is ignored until the reveal has finished.
        if (ComponentSingleton<WorldMapUI>.Ins.playWipeOutAnim)
            return;

        if (_lastParent != null)
        {
            _lastParent.SetActive(false);
        }
        Hide(true);
    }

    void CloseOnClick()
    {
        CloseRaidReward();

    }

    void teshucloseOnClick()
    {
        CloseRaidReward();
    }

    private void InitUnionBuffExtra(Transform endTs)
    {
        // Requires a UIVisitor on the closing block. Label 0 holds the coin buff and label 1 the
        // experience buff.
        UIVisitor u = endTs.GetComponent<UIVisitor>();
        if (u == null)
            return;

        //普通关卡/精英关卡
        if (GameInfo.Instance().LevelType == ELevelType.City && !GameInfo.Instance().IsServerControl)
        {
            string bufStr = UnionManager.Instance().GetUnionBuffEffectStr(EBuffTypeInUnion.EBuffType_SingleCopy_COIN);
            if (!string.IsNullOrEmpty(bufStr))
            {
                UnionBuffEffectCreate.Create(EBuffTypeInUnion.EBuffType_SingleCopy_COIN, u.labels[0]);
            }
            else
            {
                u.labels[0].text = string.Empty;
            }

            bufStr = UnionManager.Instance().GetUnionBuffEffectStr(EBuffTypeInUnion.EBuffType_SingleCopy_EXP);
            if (!string.IsNullOrEmpty(bufStr))
            {
                UnionBuffEffectCreate.Create(EBuffTypeInUnion.EBuffType_SingleCopy_EXP, u.labels[1]);
            }
            else
            {
                u.labels[1].text = string.Empty;
            }
        }
        else
        {
            u.labels[0].text = string.Empty;
            u.labels[1].text = string.Empty;
        }
    }
}
