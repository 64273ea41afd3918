/*
 * Builds and drives the cells of the bag table on the strengthen screen. AddEquipCell appends a
 * cell to m_BagTableEX, stores an index on its UIVisitor, registers an optional click handler and
 * wraps the visitor in a StrengthenEquipmentItem. That wrapper fills the cell from a UIItem, shows
 * the strengthen level and line effect, clears the cell, locks it, and moves the shared highlight
 * transform under it. The visitor's widgets are used by position: sprites 0 and 1 are formatted by
 * FormatEquipView, sprite 2 shows while the cell is locked, label 0 holds the level text and label
 * 1 marks items in the EQUIP region.
 */
using UnityEngine;

// 强化装备的表控制
public class StrengthenEquipmentController : MonoBehaviour
{
    [HideInInspector]
    public UITableEX m_BagTableEX;
    [HideInInspector]
    public UITableEX m_GemBagTableEX;
    [HideInInspector]
    public Transform m_hightLight;

    /// <summary>
    /// Wraps one table cell. itemUID and mItem describe what the cell shows and are 0 and null
    /// after ClearItem. The line effect object is owned here and is destroyed when the cell is
    /// cleared or its item has no line effect.
    /// </summary>
    public class StrengthenEquipmentItem
    {
        public ulong itemUID;
        public UIVisitor visitor;
        public UIItem mItem;

        private Collider m_collider;
        private PressShowItemInfo psii;
        private GameObject lineVFX;

        /// <summary>
        /// One highlight transform is shared by every cell. Turning it on reparents it under this
        /// cell with zero local position and unit scale, so it follows the cell activated last.
        /// Turning it off only hides it and leaves it parented where it was. Nothing happens if the
        /// highlight or the visitor is null.
        /// </summary>
        public void SetHighlight(bool _active, UnityEngine.Transform m_hightLight)
        {
            if (m_hightLight != null && visitor != null)
            {
                GUIHelper.ShowActive(m_hightLight, _active);
                if (_active)
                {
                    m_hightLight.parent = visitor.mTrans;
                    m_hightLight.localPosition = Vector3.zero;
                    m_hightLight.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Level 0 empties the label and 3 shows "+3". The line effect is then refreshed for mItem
        /// and is removed if mItem is null.
        /// </summary>
        public void RefreshStrengthenLv(int level)
        {
            visitor.labels[0].text = level == 0 ? string.Empty : "+" + level.ToString();
            HandleVFXLine(true, mItem);
        }

        /// <summary>
        /// The PressShowItemInfo returned here is kept so ClearItem can later detach the item from
        /// it.
        /// </summary>
        public void AddItemToCell(UIItem item, Transform m_showRoot)
        {
            this.itemUID = item.itemMsgRef.itemUID;
            this.mItem = item;
            visitor.sprites[1].enabled = true;
            visitor.sprites[0].enabled = true;
            // 格式化iteam显示
            GUIHelper.FormatEquipView(visitor.sprites[1], item, visitor.sprites[0]);
            visitor.labels[0].text = item.GetLevelString();
            visitor.labels[1].enabled = (item.itemRegion == E_ITEMOP_REGION_CSharp.EQUIP);
            psii = PressShowItemInfo.Get(visitor.gameObject, m_showRoot, mItem, visitor.mTrans.GetComponent<Collider>(), 0);
            GUISFXHelper.SetUIItemSfx(visitor.gameObject, mItem);
        }

        /// <summary>
        /// Keeps lineVFX in step with the item. It is created once under the cell, reused through
        /// SetLineVFXGo afterwards, and destroyed when the item has no line effect, when hiding, or
        /// when there is no item. For a non-equip item, an existing effect is left as it is.
        /// </summary>
        private void HandleVFXLine(bool _show, UIItem _item)
        {
            if (_show && _item != null)
            {
                // 只有强化背包/装备界面显示装备线条特效
                if (GUIHelper.IsEquip(_item.Cfg.type))
                {
                    if (_item.HasLineVFX)
                    {
                        if (lineVFX == null)
                        {
                            lineVFX = _item.GetLineVFXGo(visitor.mTrans, true, true);
                        }
                        else
                        {
                            _item.SetLineVFXGo(lineVFX, true);
                        }
                    }
                    else
                    {
                        if (lineVFX != null)
                        {
                            GameObject.Destroy(lineVFX);
                            lineVFX = null;
                        }
                    }
                }
            }
            else
            {
                if (lineVFX != null)
                {
                    GameObject.Destroy(lineVFX);
                    lineVFX = null;
                }
            }
        }

        // 清空 vistor 表格中的指定的项
        public void ClearItem()
        {
            // The press-info component stays on the cell, and only its item reference is cleared.
            itemUID = 0;
            mItem = null;
            GUIHelper.ClearIconAttachs(visitor.sprites[1].transform);
            visitor.sprites[1].enabled = false;
            visitor.sprites[0].enabled = false;
            visitor.labels[0].text = string.Empty;
            visitor.labels[1].enabled = false;
            if (psii != null)
            {
                psii.item = null;
            }
            if (lineVFX != null)
            {
                GameObject.Destroy(lineVFX);
                lineVFX = null;
            }
        }

        // 锁定 visitor 表格中的当前项
        public void SetCanOperation(bool can)
        {
            // The collider is looked up once and cached. Disabling it stops presses on the cell,
            // and sprite 2 is shown while the cell is locked.
            if (m_collider == null)
            {
                m_collider = visitor.mTrans.GetComponent<Collider>();
            }
            m_collider.enabled = can;
            visitor.sprites[2].enabled = !can;
        }

        public void Destroy()
        {
            visitor.DestroyMe();
        }
    }

    // 当有装备点击时，Item被挂接到 UITableEX 的指定的位置，返回值是该节点的 visitor 组件
    public StrengthenEquipmentItem AddEquipCell(int index, UIEventListener.VoidDelegate OnClickEvent)
    {
        // Appends a new cell to the bag table. The caller's index is stored on the visitor so the
        // cell can be identified later.
        Transform cell = m_BagTableEX.Add(string.Empty, true, false);
        UIVisitor visitor = cell.GetComponent<UIVisitor>();
        visitor.Index = index;
        if (OnClickEvent != null)
        {
            // Without a handler the cell is created but not registered for clicks.
            GUIHelper.RegistButtonEvent(cell.gameObject, OnClickEvent, false);
        }
        return new StrengthenEquipmentItem()
        {
            visitor = visitor
        };
    }
}
