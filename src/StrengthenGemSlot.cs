/*
 * A drag-and-drop gem socket on the strengthen screen, built on ItemSlot. Replace and CanReplace
 * are handed to the owning StrengthenGemHandler. OnDrop and Drop first reject locked slots and
 * wrong gem types, and for an unbound selected item they ask the player to confirm that inlaying
 * binds it. SetSlot sets the lock state and gem type and redraws the background, labels and icon;
 * SlotUpdate redraws the icon when m_item changes. Dragging a gem more than 100 units from where
 * the drag began asks the handler to remove it.
 */
using UnityEngine;

public class StrengthenGemSlot : ItemSlot
{
    public StrengthenGemHandler m_storageHandler;
    public int m_slotIndex;
    public UILabel m_label;
    public UILabel m_LevelLabel;
    public UISprite m_NailSprite;
    public UISprite m_BG;

    /// <summary>
    /// revert and ignore carry the answer of the bind prompt into the repeated OnDrop or Drop call.
    /// ignore skips the prompt on the repeat, and revert makes the next CanReplace refuse once.
    /// </summary>
    private uint gemType;
    private bool unlock;
    private bool Dragging;
    private Vector3 startDragPos;
    private string vfname = "ui_cd_01";
    private bool revert;
    private bool ignore;

    public uint GemType { get { return gemType; } }

    protected override DragItemBase Replace(DragItemBase item)
    {
        if (null != m_storageHandler)
        {
            return m_storageHandler.Replace(m_slotIndex, item as UIItem);
        }
        return null;
    }

    /// <summary>
    /// A revert set by the prompt's cancel button refuses exactly one replace and is then cleared.
    /// </summary>
    protected override bool CanReplace(DragItemBase item)
    {
        if (revert)
        {
            revert = false;
            return false;
        }
        if (null != m_storageHandler)
        {
            return m_storageHandler.CanReplace(m_slotIndex, item as UIItem);
        }
        return false;
    }

    /// <summary>
    /// Checks run in this order: a dragged source exists, the slot is unlocked (hint 1004021), the
    /// gem type fits, then the bind prompt. The prompt appears only when an unbound item is
    /// selected, no guide is running and the message is not set to ignore. The prompt returns false
    /// at once. Both buttons call OnDrop again with ignore still set, so that pass skips the
    /// prompt, resets ignore and reaches base.OnDrop. Cancel also sets revert.
    /// </summary>
    protected override bool OnDrop(GameObject go)
    {
        if (null == GUIDragSlotBase.s_lastGUIItemSlot)
            return false;

        if (!unlock)
        {
            Helper.ShowOpHint(1004021);
            return false;
        }

        if (ComponentSingleton<StrengthenUI>.Ins.IsShow)
        {
            if (null != GUIDragSlotBase.s_lastGUIItemSlot.m_item)
            {
                if (!CheckSlotFit(GUIDragSlotBase.s_lastGUIItemSlot))
                    return false;
            }
            UIItem item = ComponentSingleton<StrengthenUI>.Ins.CurSelectionItem_Left;
            if (null != item && !item.IsBind && !TSingleton<GuideHandler>.Instance(true, false).InGuide && !MSGBoxUI.IsIgnore(E_CLI_STREN_MSG.WILL_BIND_BY_INLAY.ToString()) && !ignore)
            {
                ignore = true;
                Helper.ShowOpMsgWithOkAndCancelIgnore(1004024, () => OnDrop(go), () => { revert = true; OnDrop(go); }, E_CLI_STREN_MSG.WILL_BIND_BY_INLAY.ToString(), null);
                return false;
            }
            ignore = false;
        }

        return base.OnDrop(go);
    }

    /// <summary>
    /// Same flow as OnDrop, for this slot being dropped onto _dropSlot. The type check tests
    /// _dropSlot's item against this slot's GemType, and the prompt's buttons re-run Drop with the
    /// same target.
    /// </summary>
    public override bool Drop(GUIDragSlotBase _dropSlot)
    {
        if (null == _dropSlot)
            return false;

        if (!unlock)
        {
            Helper.ShowOpHint(1004021);
            return false;
        }

        if (ComponentSingleton<StrengthenUI>.Ins.IsShow)
        {
            UIItem item = ComponentSingleton<StrengthenUI>.Ins.CurSelectionItem_Left;
            if (null != GUIDragSlotBase.s_lastGUIItemSlot.m_item)
            {
                if (!CheckSlotFit(_dropSlot))
                    return false;
            }
            if (null != item && !item.IsBind && !TSingleton<GuideHandler>.Instance(true, false).InGuide && !MSGBoxUI.IsIgnore(E_CLI_STREN_MSG.WILL_BIND_BY_INLAY.ToString()) && !ignore)
            {
                ignore = true;
                Helper.ShowOpMsgWithOkAndCancelIgnore(1004024, () => Drop(_dropSlot), () => { revert = true; Drop(_dropSlot); }, E_CLI_STREN_MSG.WILL_BIND_BY_INLAY.ToString(), null);
                return false;
            }
            ignore = false;
        }
        return base.Drop(_dropSlot);
    }

    /// <summary>
    /// A null item passes. Otherwise its sub_type must equal GemType, or hint 1004020 is shown.
    /// </summary>
    private bool CheckSlotFit(GUIDragSlotBase slot)
    {
        UIItem item = slot.m_item as UIItem;
        if (item != null && GemType != item.Cfg.sub_type)
        {
            Helper.ShowOpHint(1004020);
            return false;
        }
        return true;
    }

    protected override void OnSlotUpdate()
    {
        // Marks the gem as sitting in a socket while the strengthen screen is shown.
        if (RealItem!=null && ComponentSingleton<StrengthenUI>.Ins.IsShow)
        {
            RealItem.InGemslot = true;
        }
        base.OnSlotUpdate();
    }

    protected override void SlotUpdate()
    {
        // The item is compared by reference with the last one seen, so the update and icon redraw
        // run only when m_item changes.
        if (m_item != m_lastItem)
        {
            m_lastItem = m_item;
            OnSlotUpdate();
            ChangeSlotIcon();
        }
    }

    private void ChangeSlotIcon()
    {
        if (null != m_Icon)
        {
            // An empty slot, or an item without an atlas, shows the hint icon for this gem type
            // and lock state.
            if (m_item == null || m_item.IconAtlas == null)
            {
                GUIHelper.SetEquipGemHint(gemType, m_Icon, unlock);
            }
            else
            {
                m_Icon.enabled = true;
                m_Icon.alpha = 1f;
                m_Icon.atlas = m_item.IconAtlas;
                m_Icon.spriteName = m_item.IconName;
                m_Icon.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Filled look: the nail is hidden, the background moves to depth 9, and the label shows the
    /// gem's basic attribute value and title on two lines. RealItem must be set.
    /// </summary>
    private void SetHasGem()
    {
        m_NailSprite.enabled = false;
        m_BG.spriteName = "xiangqiandi1";
        m_BG.depth = 9;
        m_BG.MakePixelPerfect();
        m_label.text = "+" + RealItem.GetBasicAttributeValue() + "\n" + RealItem.GetBasicAttributeTitle();
        m_LevelLabel.text = GUIHelper.GetGemLevelStr(RealItem.Cfg);
    }

    private void SetNoGem()
    {
        // Empty look: the label shows the gem type name and the level label is cleared.
        RefreshLabel();
        m_NailSprite.enabled = false;
        m_BG.spriteName = "xiangqiandi2";
        m_BG.depth = 5;
        m_BG.MakePixelPerfect();
    }

    /// <summary>
    /// Locked look shows the nail sprite and leaves the background depth as it was.
    /// </summary>
    private void SetLock()
    {
        m_NailSprite.enabled = true;
        m_BG.spriteName = "xiangqiandi2";
        m_BG.MakePixelPerfect();
    }

    /// <summary>
    /// hasGem comes from the caller, not from m_item. The icon is redrawn from m_item afterwards in
    /// every case.
    /// </summary>
    public void SetSlot(bool _unlock, uint _gemType, bool hasGem)
    {
        this.unlock = _unlock;
        this.gemType = _gemType;

        if (unlock)
        {
            if (hasGem)
            {
                SetHasGem();
            }
            else
            {
                SetNoGem();
            }
        }
        else
        {
            SetLock();
        }
        ChangeSlotIcon();
    }

    private void RefreshLabel()
    {
        m_label.text = UIItem.GetGemTypeStr(gemType);
        m_LevelLabel.text = string.Empty;
    }

    public override int SlotIndex { get { return this.m_slotIndex; } }


    protected override bool OnPress(bool isPress)
    {
        // Releasing the press ends the drag, so the next drag measures distance from a new start
        // point.
        if (!isPress)
        {
            Dragging = false;
        }

        return base.OnPress(isPress);
    }

    /// <summary>
    /// The first drag event records the mouse position. Once the pointer is more than 100 units
    /// away, a carried gem is removed through the handler. The shared drag state is then cleared,
    /// so nothing is dropped afterwards. m_storageHandler must be set when a gem is being dragged.
    /// </summary>
    protected override void OnDrag(Vector2 delta)
    {
        if (!Dragging)
        {
            Dragging = true;
            startDragPos = Input.mousePosition;
        }

        if (Dragging &&
            Vector3.Distance(startDragPos, Input.mousePosition) > 100f)
        {
            if (GUIDragSlotBase.s_DragItem != null)
            {
                m_storageHandler.RemoveGem(this.SlotIndex);
            }
            GUIDragSlotBase.s_DragItem = null;
            GUIDragSlotBase.s_lastGUIItemSlot = null;
            UpdateCursor();
        }
        base.OnDrag(delta);
    }

    public void PlayIsMineVFX()
    {
        // Plays the named effect under this slot at scale 100 on each axis.
        GUIHelper.PlayVFXByName(vfname, this.transform, new Vector3(100, 100, 100), Vector3.zero, 2f);
    }
}
