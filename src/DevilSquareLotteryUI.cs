/*
 * Runs a reward lottery menu: while open it listens to four global events, fills the reward and
 * result slots from their data, and forwards button presses to GUIGlobalEventHandler. A result
 * event starts PlayEffect, which moves a highlight over the slots, marks the won ones, then
 * reports back and plays the accessor's content tween. Slot state is shared: SetAllRwd assigns
 * each slot's info and clears RcvTag, and PlayEffect matches on info and skips slots whose RcvTag
 * is set.
 */
using UnityConfig;
using UnityEngine;
using System;
using System.Collections.Generic;

public class DevilSquareLotteryUI : UILogicBase<DevilSquareLotteryUI>
{
    /// <summary>
    /// Cached from uiCtrlObj in InitMenuProc; every handler reaches slots, panels and buttons
    /// through it, so it is set before the events are subscribed.
    /// </summary>
    private DevilSquareLotteryUIAccessor _accessor;

    public enum EType
    {
        IsLottery = 0,
        IsResult = 1,
    }

    protected override GUIMenuConfig.E_UINameType  MyMenuType
    {
       get { return GUIMenuConfig.E_UINameType.MenuDevilSquareLottery; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (_accessor == null)
            _accessor = uiCtrlObj.GetComponent<DevilSquareLotteryUIAccessor>();

        // Each subscription is removed in DestroyMenuProc, so the global events stop calling into
        // this menu once it closes.
        GUIGlobalEvent.Instance().OnDevilSquareLotteryChildUIDelegate += SetChildUI;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryAllRwdDelegate += SetAllRwd;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryRstIndexDelegate += SetRstIndex;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryRstDesDelegate += SetRstDes;

        GUISFXHelper.PlaySFX(E_SfxType.emo_jiesuan_mianban);
        Init();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnDevilSquareLotteryChildUIDelegate -= SetChildUI;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryAllRwdDelegate -= SetAllRwd;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryRstIndexDelegate -= SetRstIndex;
        GUIGlobalEvent.Instance().OnDevilSquareLotteryRstDesDelegate -= SetRstDes;
        
        
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Hides the received-marker template, which is only ever cloned, and puts every slot highlight
    /// into a hidden, sliced, white state so no slot starts lit.
    /// </summary>
    private void Init()
    {

        _accessor.IsGetTemplate.SetActive(false);

        if (_accessor.showItems != null)
        {
            foreach (var item in _accessor.showItems)
            {
                if (item != null)
                {
                    item.BlackSprite.spriteName = "zhuangbeixuanzhongkuang";
                    item.BlackSprite.type = UISprite.Type.Sliced;
                    item.BlackSprite.enabled = false;
                    item.BlackSprite.color = Color.white;
                }
            }
        }
    }

    private void AllLotteryOnClick()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareAllLottery();
    } 
    private void OnceLotteryOnClick()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareOnceLottery();
    }
    
    
    private void ConfirmInRstOnClick()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareConfirmRst();
    }
    
    /// <summary>
    /// Sends the same confirm request as ConfirmInRstOnClick.
    /// </summary>
    private void ExitLotteryOnClick()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareConfirmRst();
    }

    private void SetPlayAnimationOver(List<DevilSquareRewardInfo> indexs)
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareLotteryAniOver(indexs);
    }


    /// <summary>
    /// Fills result slots in order from id:amount strings. Example: "1001:500" shows item 1001's
    /// icon with 500 formatted by FormatCoinStr, while "1001:x2" shows the raw text x2. Slots past
    /// the list or with a null entry are hidden.
    /// </summary>
    private void SetRstDes(List<string> rewadDes)
    {
        if (rewadDes == null)
            return;
        
        for (int i = 0; i < _accessor.rstItems.Length; i++)
        {
            if(i < rewadDes.Count && rewadDes[i] != null)
            {
                _accessor.rstItems[i].gameObject.SetActive(true);
                string[] names = rewadDes[i].Split(':');
                // A string without exactly one colon leaves the slot shown with its previous icon
                // and text.
                if (names.Length == 2)
                {   
                   // The id part must be an unsigned integer, since uint.Parse throws a
                   // FormatException otherwise.
                   uint temp = uint.Parse(names[0]);
                   ItemConfig itemConfig = ItemConfigManager.Instance().GetItemConfigFromCSV(temp);
                   if (itemConfig != null)
                   {
                       GUIHelper.FormatEquipView(_accessor.rstItems[i].iconSprite, itemConfig);
                   }
                   long re = 0;
                   if (long.TryParse(names[1], out re))
                   {
                       _accessor.rstItems[i].textLabel.text = GUIHelper.FormatCoinStr(re);
                   }
                   else
                   {
                       _accessor.rstItems[i].textLabel.text = names[1];
                   }
                }
                
            }
            else
            {
                _accessor.rstItems[i].gameObject.SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// Picks where the highlight stops: for a single draw, the first slot whose info equals
    /// indexs[0], staying 0 if none matches; for a full draw, the fixed index 15.
    /// </summary>
    private void SetRstIndex(List<DevilSquareRewardInfo> indexs, bool IsOnce)
    {
        int targetIndex = 0;
        if (IsOnce)
        {
            for (int i = 0; i < _accessor.showItems.Length; i++)
            {
                if (_accessor.showItems[i].info ==  indexs[0])
                {
                    targetIndex = i;
                    break;
                }
            }
        }
        else
        {
            targetIndex = 15;
        }
        StartCoroutine(PlayEffect(_accessor.showItems, targetIndex, indexs, IsOnce));
        
    }

    /// <summary>
    /// Queues two full passes over the slots plus slots 0 through targetIndex, then lights and
    /// removes the head entry each step, so i stays 0. Example with 16 slots and targetIndex 3: 32
    /// + 4 = 36 entries and intervalTime = 3 / 36 ≈ 0.083 s.
    /// </summary>
    private System.Collections.IEnumerator PlayEffect(DevilSquareLotteryShowItem[] all, int targetIndex, List<DevilSquareRewardInfo> indexs, bool isOnce)
    {
        // Disabling both button colliders keeps another draw from starting mid-spin; they are
        // re-enabled after the final flash.
        _accessor.AllLotteryBc.enabled = false;
        _accessor.OnceLotterBc.enabled = false;
        
        List<DevilSquareLotteryShowItem> LotteryItem = new List<DevilSquareLotteryShowItem>();
        
        GUISFXHelper.PlaySFX(E_SfxType.emo_jiesuan_zhuanpan);
        int round = 2;
        float allTime = 4.0f;
        for (int i = 0; i < round; i++)
        {
            for (int j = 0; j < all.Length; j++)
            {
                LotteryItem.Add(all[j]);
            }
        }

        for (int i = 0; i <= targetIndex; i++)
        {
            LotteryItem.Add(all[i]);
        }

        // One second of allTime is held back for the slowdown: the last four steps add (5 - count)
        // × 0.1 s, i.e. 0.1 + 0.2 + 0.3 + 0.4 = 1.0 s, so a spin with no skipped slots lasts about
        // 4 s.
        float intervalTime = (allTime - 1f) / LotteryItem.Count;
        for (int i = 0; i < LotteryItem.Count;)
        {
            if (LotteryItem.Count <= 4)
            {
                if (LotteryItem.Count <= 0)
                    break;
                // Slots won in an earlier draw are dropped without being lit or waited on, so the
                // spin passes over them at no cost.
                if (LotteryItem[i].RcvTag)
                {
                    LotteryItem.RemoveAt(i);
                    continue;
                }

                // With one entry left, won slots are marked before it is lit: a single draw marks
                // that last slot, a full draw marks every slot whose info is in indexs.
                if (LotteryItem.Count == 1)
                {
                    if (isOnce)
                    {
                        LotteryItem[i].RcvTag = true;
                    }
                    else
                    {
                        for (int x = 0; x < _accessor.showItems.Length; x++)
                        {
                            for (int y = 0; y <indexs.Count; y++)
                            {
                                if (_accessor.showItems[x].info == indexs[y] && _accessor.showItems[x].RcvTag == false)
                                {
                                    _accessor.showItems[x].RcvTag = true;
                                }
                            }
                        }
                        
                    }
                }
                float slowTime = intervalTime + (5-LotteryItem.Count)*0.1f;
                LotteryItem[i].BlackSprite.enabled = true;
                yield return new WaitForSeconds(slowTime);
                LotteryItem[i].BlackSprite.enabled = false;
                LotteryItem.RemoveAt(i);
                continue;
            }
            
            if (LotteryItem[i].RcvTag)
            {
                
                LotteryItem.RemoveAt(i);
                continue;
            }

            LotteryItem[i].BlackSprite.enabled = true;
            yield return new WaitForSeconds(intervalTime);
            LotteryItem[i].BlackSprite.enabled = false;
            LotteryItem.RemoveAt(i);
        }
        
        
        // A flash and sound, a 0.5 s pause, then the buttons come back and the target slot's
        // highlight is cleared.
        GUIHelper.PlayVFXByName("ui_flash_12", _accessor.transform, Vector3.one * 500, Vector3.zero);
        GUISFXHelper.PlaySFX(E_SfxType.emo_jiesuan_zhongjiang);
        yield return new WaitForSeconds(0.5f);
        _accessor.AllLotteryBc.enabled = true;
        _accessor.OnceLotterBc.enabled = true;
        all[targetIndex].BlackSprite.enabled = false;
        
        if (isOnce)
        {

            // The clone is parented to the won slot with local position, scale and rotation reset
            // so it sits centred at native size.
            GameObject go = Instantiate(_accessor.IsGetTemplate);
            if (go != null)
            {
                go.SetActive(true);

                go.transform.parent = all[targetIndex].transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale    = Vector3.one;
                go.transform.localRotation = Quaternion.identity;
            }
        }
        else
        {
            for (int x = 0; x < _accessor.showItems.Length; x++)
            {
                for (int y = 0; y < indexs.Count; y++)
                {
                    if (_accessor.showItems[x].info == indexs[y])
                    {
                        GameObject go = Instantiate(_accessor.IsGetTemplate);
                        if (go != null)
                        {
                            go.SetActive(true);
                            go.transform.parent = _accessor.showItems[x].transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale    = Vector3.one;
                            go.transform.localRotation = Quaternion.identity;
                        }
                    }
                }
                
            }
        }
        // Hands the same reward list back to GUIGlobalEventHandler as the finish signal.
        SetPlayAnimationOver(indexs);   
        _accessor.PlayContentEffect();
    }

    /// <summary>
    /// Fills reward slots in order and hides those past allReward's length or with a null entry;
    /// lotteryTimes of zero shows Zero and hides NotZero, any other value the reverse.
    /// </summary>
    private void SetAllRwd(List<DevilSquareRewardInfo> allReward, uint lotteryTimes)
    {
        if (allReward == null)
            return;
        _accessor.Zero.SetActive(lotteryTimes == 0);
        _accessor.NotZero.SetActive(lotteryTimes != 0);
        
        for (int i = 0; i < _accessor.showItems.Length; i++)
        {
            if(i < allReward.Count && allReward[i] !=null)
            {
                _accessor.showItems[i].gameObject.SetActive(true);
                ItemConfig itemConfig =  ItemConfigManager.Instance().GetItemConfigFromCSV(allReward[i].reward);
                if (itemConfig != null)
                {
                    GUIHelper.FormatEquipView(_accessor.showItems[i].IconSprite, itemConfig, _accessor.showItems[i].QualitySprite);
                    PressShowItemInfo.Get(_accessor.showItems[i].gameObject, _accessor.TipRoot.transform, itemConfig,
                        _accessor.showItems[i].GetComponent<Collider>());
                }

                _accessor.showItems[i].CountLabel.text =
                    GUIHelper.FormatCoinStr(allReward[i].rewardNum);

                // Setting info and clearing RcvTag readies the slot for a new round of draws.
                _accessor.showItems[i].info = allReward[i];
                _accessor.showItems[i].RcvTag = false;
                
            }
            else
            {
                _accessor.showItems[i].gameObject.SetActive(false);
            }
            
        }
       
    }

    /// <summary>
    /// Shows exactly one panel according to obj and writes des into LotTimesLabel; switching to
    /// results turns off every slot highlight.
    /// </summary>
    private void SetChildUI(EType obj, string des)
    {
        _accessor.LotteryUI.SetActive(obj == EType.IsLottery);
        _accessor.RstUI.SetActive(obj == EType.IsResult);
        _accessor.LotTimesLabel.text = des;

        if (obj == EType.IsResult && _accessor != null && _accessor.showItems != null)
        {
            for (int i = 0; i < _accessor.showItems.Length; i++)
            {
                DevilSquareLotteryShowItem item = _accessor.showItems[i];
                if (item != null)
                {
                    item.BlackSprite.enabled = false;
                }
            }
        }
    }
}
