using UnityEngine;

/// <summary>
/// A slot of the UI that holds an item the player may drag onto another slot. Pressing a slot that
/// holds an item starts a drag from it; the slot the item is released on (NGUI's OnDrop) takes it
/// if it can (CanReplace), and the item it held goes back to the slot the drag came from (Replace).
/// Each frame the slot updates itself when its item has changed.
/// </summary>
public abstract class GUIDragSlotBase : MonoBehaviour
{
    /// <summary>
    /// The slot the current drag came from (null: no drag).
    /// </summary>
    public static GUIDragSlotBase s_lastGUIItemSlot;

    /// <summary>
    /// The item being dragged.
    /// </summary>
    public static DragItemBase s_DragItem;

    public UISprite m_Icon;
    public DragItemBase m_item;
    protected DragItemBase m_lastItem;

    public abstract int SlotIndex { get; }

    /// <summary>
    /// Puts the item in the slot and gives back the one it held.
    /// </summary>
    protected abstract DragItemBase Replace(DragItemBase item);

    protected abstract bool CanReplace(DragItemBase item);

    protected virtual bool OnPress(bool isPress)
    {
        if (isPress && m_item != null)
        {
            s_lastGUIItemSlot = this;
            s_DragItem = m_item;
            UpdateCursor();
        }
        else if (!isPress && s_lastGUIItemSlot == this)
        {
            // Released on no slot: the drag ends.
            s_lastGUIItemSlot = null;
            s_DragItem = null;
            UpdateCursor();
        }
        return true;
    }

    protected virtual void OnDrag(Vector2 delta)
    {
    }

    /// <summary>
    /// An item was released on this slot: it takes the dragged one.
    /// </summary>
    protected virtual bool OnDrop(GameObject go)
    {
        bool done = Drop(s_lastGUIItemSlot);
        s_lastGUIItemSlot = null;
        s_DragItem = null;
        UpdateCursor();
        return done;
    }

    /// <summary>
    /// Takes the item of the slot the drag came from, which gets this slot's item back.
    /// </summary>
    public virtual bool Drop(GUIDragSlotBase _dropSlot)
    {
        if (_dropSlot == null || _dropSlot == this || !CanReplace(_dropSlot.m_item))
        {
            return false;
        }
        _dropSlot.m_item = Replace(_dropSlot.m_item);
        return true;
    }

    /// <summary>
    /// The slot's item has changed.
    /// </summary>
    protected virtual void OnSlotUpdate()
    {
    }

    protected virtual void SlotUpdate()
    {
        if (m_item != m_lastItem)
        {
            m_lastItem = m_item;
            OnSlotUpdate();
        }
    }

    /// <summary>
    /// Dims the slot's icon while its item is being dragged.
    /// </summary>
    protected void UpdateCursor()
    {
        if (m_Icon != null)
        {
            m_Icon.alpha = m_item != null && m_item == s_DragItem ? 0.5f : 1f;
        }
    }

    void Update()
    {
        SlotUpdate();
    }
}
