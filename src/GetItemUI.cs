/*
 * Shows queued floating notifications: item, buff and text bubbles, plus a combat-power change
 * display. Callers enqueue entries through the public Add methods, which also open the menu.
 * Update then starts at most one entry from each queue per frame, and only while that queue's gate
 * flag (waiting or forceWaiting) is clear and the menu is active. The code picks the bubble kind
 * by whether GameStatePlay.Instance() is non-null. Text bubbles and icon bubbles come from two
 * separate pools of cloned elements, each split into an unused list and a used list. Coroutines
 * tween each element in and out and return it to its pool when a tween finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * 通用得到物品或者得到字符串的气泡动画
 */
public class GetItemUI : UILogicBase<GetItemUI>
{
    /// <summary>
    /// One queued bubble. For string and buff entries, count and mCfg keep their defaults; only the
    /// icon bubble reads mCfg, to draw the item.
    /// </summary>
    public class GetItemAnim
    {
        //标题
        public string msg;
        //颜色
        public Color mColor;
        //得到的数量
        public int count;
        //物品配置
        public ItemConfig mCfg;
    }

    /// <summary>
    /// One queued combat-power change. A non-empty msg shows the text element instead of the number
    /// scroll.
    /// </summary>
    private class ForceValue
    {
        public int lastForce;
        public int newForce;
        public string msg;
    }


    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGetItem; }
    }

    protected override E_Gamepad_Type gamepadType
    {
        get { return E_Gamepad_Type.None; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public GetItemAccessor m_accessor;

    /// <summary>
    /// Feeds both bubble kinds. CheckQueue dequeues one entry each time the waiting gate is open.
    /// </summary>
    private Queue<GetItemAnim> m_queue = new Queue<GetItemAnim>();
    //不使用的对象
    private List<UIVisitor> m_unUsed = new List<UIVisitor>();
    //正在使用的对象
    private List<UIVisitor> m_Used = new List<UIVisitor>();

    /// <summary>
    /// The icon pool is kept apart from the text pool because its elements are cloned from a
    /// different template.
    /// </summary>
    private List<UIVisitor> m_unIconUsed = new List<UIVisitor>();
    private List<UIVisitor> m_IconUsed = new List<UIVisitor>();

    /// <summary>
    /// dur times the text bubble's final move and fade. fDur and stopTime time the icon bubble, and
    /// battleStopTime is how long a text bubble holds before leaving. SetAnimDur changes only
    /// stopTime and fDur.
    /// </summary>
    private float dur = 0.3f; //持续时间
    private float fDur = 0.2f; //持续时间
    private float stopTime = 0.3f; //暂停时间
    private float battleStopTime = 0.5f; //暂停时间（用于战斗中）
    //目标位置（最终）
    private Vector3 targetPos = new Vector3(0f, 250f, 0f);
    //起始位置
    private Vector3 sourcePos = new Vector3(0f, 100f, 0f);
    //动画正在播放时不处理下一个动画
    bool waiting = false;

    /// <summary>
    /// forceWaiting closes the force queue from dequeue until the last alpha tween in
    /// PlayForceOrTextAnim finishes.
    /// </summary>
    Queue<ForceValue> m_forceQueue = new Queue<ForceValue>();
    bool forceWaiting = false;
    /// <summary>
    /// Set by CheckForceQueue and read later by RewardsScroll to choose the direction of the
    /// position tween.
    /// </summary>
    private bool isAddForce;

    /// <summary>
    /// When true, new bubble entries still open the menu but are dropped instead of queued. The
    /// force queue ignores this flag.
    /// </summary>
    public bool IsSkipQueue = false;
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<GetItemAccessor>();
        }
        //设置层级
        GUIHelper.SetSepicelDepth(GetWinObj().transform, m_accessor.m_panel, 16);
        // The templates are hidden here; pooled clones are switched on when they are handed out.
        GUIHelper.ShowActive(m_accessor.m_element, false);
        GUIHelper.ShowActive(m_accessor.m_iconElement, false);
        GUIHelper.ShowActive(m_accessor.m_forceElement.mTrans, false);
        GUIHelper.ShowActive(m_accessor.m_textElement.mTrans, false);
        // Both gates are reset so that queue processing can resume after the menu is reopened.
        waiting = false;
        forceWaiting = false;
    }

    protected override void DestroyMenuProc()
    {
        // Empties the pool bookkeeping and drops every pending entry before the base teardown.
        m_Used.Clear();
        m_unUsed.Clear();
        m_unIconUsed.Clear();
        m_IconUsed.Clear();
        m_queue.Clear();
        m_forceQueue.Clear();
        base.DestroyMenuProc();
        
    }

    #region 内部方法
    /// <summary>
    /// Reuses the oldest unused text element if there is one, otherwise clones a new one. Either
    /// way the element is added to m_Used. A fresh clone is already active from GetClone.
    /// </summary>
    UIVisitor GetElement()
    {
        if (m_unUsed.Count > 0)
        {
            UIVisitor item = m_unUsed[0];
            m_unUsed.RemoveAt(0);
            m_Used.Add(item);
            if (item.mTrans != null)
            {
                GUIHelper.ShowActive(item.mTrans, true);
            }
            return item;
        }
        else
        {
            Transform tran = GetClone();
            UIVisitor visitor = tran.GetComponent<UIVisitor>();
            m_Used.Add(visitor);
            return visitor;
        }
    }
    /// <summary>
    /// Hands out an icon element the same way as GetElement, then resets it to transparent at the
    /// local origin. This keeps a reused element from carrying over its old alpha or the offset
    /// from its last move.
    /// </summary>
    UIVisitor GetIconElement()
    {
        UIVisitor item;
        if (m_unIconUsed.Count > 0)
        {
            item = m_unIconUsed[0];
            m_unIconUsed.RemoveAt(0);
            m_IconUsed.Add(item);
            if (item.mTrans != null)
            {
                GUIHelper.ShowActive(item.mTrans, true);
            }
        }
        else
        {
            Transform tran = GetIconClone();
            item = tran.GetComponent<UIVisitor>();
            m_IconUsed.Add(item);
        }
        TweenIconAnimAlpha(item, 0f, 0.05f);
        item.mTrans.localPosition = Vector3.zero;
        return item;
    }

    /// <summary>
    /// Returns an element to the unused pool and hides it. The text bubble calls this when its
    /// sprite fade finishes.
    /// </summary>
    void RecoveryElement(UIVisitor visitor)
    {
        m_Used.Remove(visitor);
        m_unUsed.Add(visitor);
        GUIHelper.ShowActive(visitor.mTrans, false);
    }

    void RecoveryIconElement(UIVisitor visitor)
    {
        m_IconUsed.Remove(visitor);
        m_unIconUsed.Add(visitor);
        GUIHelper.ShowActive(visitor.mTrans, false);
    }

    /// <summary>
    /// 克隆动画对象
    /// </summary>
    Transform GetClone()
    {
        // Each clone is parented under the accessor with an identity local transform, so every
        // bubble animates in the accessor's local space.
        Transform tran = Instantiate(m_accessor.m_element);
        GUIHelper.ShowActive(tran, true);
        //设置父节点
        Transform trans = tran;
        trans.parent = m_accessor.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        return tran;
    }

    Transform GetIconClone()
    {
        // Same as GetClone, but for the icon template; only GetIconElement uses it.
        Transform tran = Instantiate(m_accessor.m_iconElement);
        GUIHelper.ShowActive(tran, true);
        //设置父节点
        Transform trans = tran;
        trans.parent = m_accessor.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        return tran;
    }
    #endregion

    #region 外部方法
    public void ResetAnimDur()
    {
        // Restores the field initializer values, undoing SetAnimDur.
        dur = 0.3f; //持续时间
        fDur = 0.2f; //持续时间
        stopTime = 0.3f; //暂停时间
        battleStopTime = 0.5f;
    }

    /// <summary>
    /// Changes only the icon bubble's hold time and fade-out time; text bubbles keep using
    /// battleStopTime and dur.
    /// </summary>
    public void SetAnimDur(float stoptime, float fdur)
    {
        stopTime = stoptime;
        fDur = fdur;
    }

    public void ClearAllQueues()
    {
        m_queue.Clear();
        m_forceQueue.Clear();
        if (m_Used.Count > 0)
        {
            // Loops backwards because RecoveryElement removes the current element from the list
            // being walked.
            for (int i = m_Used.Count - 1; i >= 0; i--)
            {
                RecoveryElement(m_Used[i]);
            }
        }
        if (m_IconUsed.Count > 0)
        {
            for (int i = m_IconUsed.Count - 1; i >= 0; i--)
            {
                RecoveryIconElement(m_IconUsed[i]);
            }
        }
        // A hidden icon bubble's tween never finishes, so the gate it would clear is opened here.
        waiting = false;
    }
    /// <summary>
    /// 添加一个获得物品的气泡队列
    /// </summary>
    public void AddGetItemQueue(uint itemID, int _count)
    {
        // An unknown item ID is silently ignored.
        ItemConfig ic = ItemConfigManager.Instance().GetItemConfigFromCSV(itemID);
        if (ic != null)
        {
            UIItem temp = new UIItem();
            temp.Count = _count;
            temp.Cfg = ic;
            AddGetItemQueue(temp);
        }
    }
    public void AddGetItemQueue(UIItem item)
    {
        GetItemAnim ga = new GetItemAnim();
        // For example, an item named Potion with count 3 gives "Potion  x3", with two spaces. The
        // colour comes from the item quality.
        ga.msg = item.Cfg.name + "  x" + item.Count;
        ga.count = item.Count;
        ga.mColor = GUIHelper.GetQulityEquipColor((int)item.Cfg.quality);
        ga.mCfg = item.Cfg;
        AddGetItemQueue(ga);
    }

    public void AddBuffDes(BuffConfig bcfg)
    {
        // A buff bubble has no count or item config and is red for a debuff, green otherwise.
        GetItemAnim ga = new GetItemAnim();
        ga.msg = bcfg.m_strDesc;
        ga.mColor = bcfg.m_bIsDebuff ? Color.red : Color.green;
        AddGetItemQueue(ga);
        Logger.Log("AddBuffQueue+-+-+-+-+-+-", null);
    }

    /// <summary>
    /// 添加一个获得物品的气泡队列
    /// </summary>
    public void AddGetItemQueue(uint uiItemCfgID, int iCount, Color c)
    {
        // Like the UIItem overload, but it uses the caller's colour instead of the quality colour.
        // An unknown ID is ignored.
        ItemConfig itemconfig = ItemConfigManager.Instance().GetItemConfigFromCSV(uiItemCfgID);
        if(itemconfig == null) return;
        GetItemAnim ga = new GetItemAnim();
        ga.msg = itemconfig.name + "  x" + iCount;
        ga.count = iCount;
        ga.mColor = c;
        ga.mCfg = itemconfig;
        AddGetItemQueue(ga);
    }

    /// <summary>
    /// 直接播放字符串
    /// </summary>
    public void AddStrQueue(string msg, Color c)
    {
        GetItemAnim ga = new GetItemAnim();
        ga.msg = msg;
        ga.mColor = c;
        AddGetItemQueue(ga);
        Logger.Log("AddMSGQueue+-+-+-+-+-+-", null);
    }

    void AddGetItemQueue(GetItemAnim anim)
    {
        // Returns before showing anything when Defines.ACTIVE_BATTLE_BOTH is false. The menu is
        // opened before the IsSkipQueue check, so it opens even when the entry is then dropped.
        if (!Defines.ACTIVE_BATTLE_BOTH) return;
        if(!IsShow || !IsActive)
        {
            Show();
        }
        if (IsSkipQueue)
        {
            return;
        }
        m_queue.Enqueue(anim);
        Logger.Log("AddGetItemQueue++++++", null);
    }

    void CheckQueue()
    {
        if (m_queue.Count > 0)
        {
            // The coroutines set waiting before their first yield, so the gate closes in the same
            // frame the entry is dequeued.
            GetItemAnim anim = m_queue.Dequeue();
   
            // With a GameStatePlay instance the text bubble plays; without one, the icon bubble
            // plays.
            if(GameStatePlay.Instance() != null)
            {
                StartCoroutine(PlayGetItemAnim(anim));
            }
            else
            {
                StartCoroutine(PlayGetItemIconAnim(anim));
            }          
        }
    }
    public void AddForceQueue(int _lastForce, int _newForce, string customMsg = "" )
    {
        // Unlike the item queue, this path does not check Defines.ACTIVE_BATTLE_BOTH or
        // IsSkipQueue.
        if(!IsShow || !IsActive)
        {
            Show();
        }

        ForceValue fv = new ForceValue()
        {
            lastForce = _lastForce,
            newForce = _newForce,
            msg = customMsg
        };
        m_forceQueue.Enqueue(fv);
    }

    void CheckForceQueue()
    {
        if (m_forceQueue.Count > 0)
        {
            // The gate closes first; PlayForceOrTextAnim's final tween reopens it.
            forceWaiting = true;
            ForceValue value = m_forceQueue.Dequeue();
            string str = string.Empty;
            if (string.IsNullOrEmpty(value.msg))
            {
                str = value.lastForce.ToString();
                string spriteName;
                // A gain or no change uses the green arrow and starts at y 115, then RewardsScroll
                // tweens it to 160; a loss uses the red arrow and moves from 160 to 115. For
                // example, 1000 to 1200 gives off 200 and isAddForce true.
                int off = value.newForce - value.lastForce;
                if (off >= 0)
                {
                    spriteName = "lvsejiantou";
                    isAddForce = true;
                }
                else
                {
                    spriteName = "hongsejiantou";
                    isAddForce = false;
                }
                GUIHelper.ShowActive(m_accessor.m_forceElement.mTrans, true);
                m_accessor.m_forceElement.mTrans.localPosition = isAddForce ? new Vector3(0f, 115f, 0f) : new Vector3(0f, 160f, 0f);
                m_accessor.m_forceElement.sprites[0].alpha = 1f;
                m_accessor.m_forceElement.sprites[1].alpha = 1f;
                m_accessor.m_forceElement.sprites[2].alpha = 1f;
                m_accessor.m_forceElement.labels[0].alpha = 1f;
                m_accessor.m_forceElement.labels[0].text = str;
                // The arrow stays hidden until RewardsScroll's first 0.1 s delay has passed.
                m_accessor.m_forceFollow.m_sprite.enabled = false;
                m_accessor.m_forceFollow.m_sprite.spriteName = spriteName;
                StartCoroutine(RewardsScroll(value.lastForce, value.newForce, m_accessor.m_forceElement.labels[0], () =>
                {
                    StartCoroutine(PlayForceOrTextAnim(true));
                }));
            }
            else
            {
                m_accessor.m_textElement.sprites[0].alpha = 1f;
                m_accessor.m_textElement.labels[0].alpha = 1f;
                GUIHelper.ShowActive(m_accessor.m_textElement.mTrans, true);
                str = value.msg;
                m_accessor.m_textElement.labels[0].text = str;
                StartCoroutine(PlayForceOrTextAnim(false));
            }
        }
    }

    /// <summary>
    /// Counts the label from 0 to the absolute difference over about 0.5 s, since timeDur grows by
    /// twice the frame time and the loop ends once it passes 1. For example, 1000 to 1200 gives
    /// span 200, so the label runs 0, …, 200: it shows the change, not the new total. After the
    /// last frame it invokes action.
    /// </summary>
    IEnumerator RewardsScroll(int startNum, int targetNum, UILabel label, System.Action action = null)
    {
        // The label is blanked during the initial 0.1 s pause.
        label.text = "  ";
        yield return new WaitForSeconds(0.1f);
        m_accessor.m_forceFollow.m_sprite.enabled = true;
        int tempR = startNum;
        float timeDur = 0;
        // The 0.5 s move matches the length of the counting loop below.
        TweenPosition.Begin(m_accessor.m_forceElement.gameObject, 0.5f, isAddForce ? new Vector3(0f, 160f, 0f) : new Vector3(0f, 115f, 0f));
        Logger.Log("tempR : " + tempR + "  targetNum: " + targetNum, null);
        int span = Mathf.Abs(targetNum - startNum);
        Logger.Log("战斗力变化 " + span, null);
        
        while (timeDur <= 1f)
        {
            timeDur += Time.deltaTime * 2;
            tempR = (int)Mathf.Lerp(0, span, timeDur);
            if (timeDur > 1f)
            {
                tempR = span;
            }
            label.text = tempR.ToString();
            yield return null;
        }
        if (action != null)
        {
            action();
        }
        yield return null;
    }

    /// <summary>
    /// Fades out the force or text element. The tween kept in ta is the longest one, and its
    /// one-shot onFinished clears forceWaiting. Force timings: sprites 0.5 s, label 0.8 s. Text
    /// timings: a 0.3 s wait, then the sprite over 1 s and the label over 1.5 s.
    /// </summary>
    IEnumerator PlayForceOrTextAnim(bool force)
    {
        yield return null;
        TweenAlpha ta;
        if (force)
        {
            TweenAlpha.Begin(m_accessor.m_forceElement.sprites[0].gameObject, 0.5f, 0f);
            TweenAlpha.Begin(m_accessor.m_forceElement.sprites[1].gameObject, 0.5f, 0f);
            TweenAlpha.Begin(m_accessor.m_forceElement.sprites[2].gameObject, 0.5f, 0f);
            ta = TweenAlpha.Begin(m_accessor.m_forceElement.labels[0].gameObject, 0.8f, 0f);
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
            TweenAlpha.Begin(m_accessor.m_textElement.sprites[0].gameObject, 1f, 0f);
            ta = TweenAlpha.Begin(m_accessor.m_textElement.labels[0].gameObject, 1.5f, 0f);
        }
        EventDelegate.Add(ta.onFinished, () =>
        {
            forceWaiting = false;
        }, true);
    }
    #endregion

    #region unity 生命周期
    void Update()
    {
        // The two queues are gated separately, so a bubble and a force display can play at the
        // same time.
        if (m_queue.Count > 0 && !waiting && IsActive)
        {
            CheckQueue();
        }
        if(m_forceQueue.Count > 0 && !forceWaiting && IsActive)
        {
            CheckForceQueue();
        }
    }
    #endregion
    #region 动画协同
    /// <summary>
    /// Text bubble sequence: fade in over 0.1 s at sourcePos, hold for battleStopTime, then move to
    /// targetPos while fading over dur. The element returns to the pool when the sprite fade ends.
    /// The gate reopens 0.1 s after the fade-out starts, so with the defaults the next bubble can
    /// begin about 0.6 s later and overlap this one.
    /// </summary>
    IEnumerator PlayGetItemAnim(GetItemAnim anim)
    {
        waiting = true;
        yield return new WaitForEndOfFrame();
        if (anim != null)
        {
            UIVisitor _new = GetElement();
            if(_new == null || _new.labels[0] == null)
            {
                yield break;
            }
            _new.labels[0].text = anim.msg;
            _new.labels[0].color = anim.mColor;
            _new.mTrans.localPosition = sourcePos;
            TweenAlpha.Begin(_new.labels[0].gameObject, 0.1f, 1f);
            TweenAlpha.Begin(_new.sprites[0].gameObject, 0.1f, 1f);
            yield return new WaitForSeconds(battleStopTime);
            TweenPosition.Begin(_new.mTrans.gameObject, dur, targetPos);
            TweenAlpha.Begin(_new.labels[0].gameObject, dur, 0f);
            var ta = TweenAlpha.Begin(_new.sprites[0].gameObject, dur, 0f);
            EventDelegate.Add(ta.onFinished, () =>
            {
                RecoveryElement(_new);
            }, true);
            yield return new WaitForSeconds(0.1f);
            waiting = false;
        }
    }

    /// <summary>
    /// Icon bubble sequence: start at scale 0.3, then fade and scale in over 0.25 s and hold for
    /// stopTime. After that it fades while rising to y 70 over fDur. Here the gate reopens only
    /// when that move finishes, so icon bubbles never overlap; with the defaults each one takes at
    /// least 0.5 s after end of frame.
    /// </summary>
    IEnumerator PlayGetItemIconAnim(GetItemAnim anim)
    {
        waiting = true;
        if (anim != null)
        {
            yield return new WaitForEndOfFrame();
            UIVisitor _new = GetIconElement();
            if(_new == null || _new.labels[0] == null) { yield break; }
            _new.labels[0].text = anim.msg;
            _new.labels[0].color = anim.mColor;
            // Without a config, the item sprites are not updated for this entry.
            if (anim.mCfg != null)
            {                 
                GUIHelper.FormatEquipView(_new.sprites[1], anim.mCfg, _new.sprites[2], true);
            }
            _new.mTrans.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            TweenIconAnimAlpha(_new, 1f, 0.25f);
            TweenScale.Begin(_new.mTrans.gameObject, 0.25f, Vector3.one);
            yield return new WaitForSeconds(stopTime);
            TweenIconAnimAlpha(_new, 0f, fDur);
            var tp = TweenPosition.Begin(_new.mTrans.gameObject, fDur, Vector3.up * 70);
            EventDelegate.Add(tp.onFinished, () =>
            {
                RecoveryIconElement(_new);
                waiting = false;
            }, true);
        }
    }

    /// <summary>
    /// Assumes the element has at least one label and four sprites, and fades all five to the same
    /// target.
    /// </summary>
    private void TweenIconAnimAlpha(UIVisitor _new, float target, float dur)
    {
        TweenAlpha.Begin(_new.labels[0].gameObject, dur, target);
        TweenAlpha.Begin(_new.sprites[0].gameObject, dur, target);
        TweenAlpha.Begin(_new.sprites[1].gameObject, dur, target);
        TweenAlpha.Begin(_new.sprites[2].gameObject, dur, target);
        TweenAlpha.Begin(_new.sprites[3].gameObject, dur, target);
    }
    #endregion
}
