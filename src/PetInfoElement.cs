using System;
using UnityEngine;

/// <summary>
/// A pet's row in the pet list: its head, name, level and force, its lock, battle flag and level-up
/// tip, and the unlock and evolve buttons. Dragging an unlocked pet's row sideways drags the pet
/// (through the virtual slot) to a battle slot; dropping a battle slot's pet on a row takes it out
/// of battle.
/// </summary>
public class PetInfoElement : UIVisitor
{
    private static PetEquipSlot ms_virtualPetSlot;

    public UILabel m_nameLabel;
    public UILabel m_levelLabel;
    public UILabel m_forceLabel;
    public UISprite m_headIcon;
    public UISprite m_frame;
    public UISprite m_battleFlag;
    public UISprite m_levelUpTip;
    public Transform m_lockRoot;
    public UIButton m_unlockBtn;
    public UIButton m_evolutionBtn;

    public Action<PetInfoElement> onClickEvent;
    public Action<PetInfoElement> evolutionBtnOnClick;
    /// <summary>
    /// Turns the list's scrolling off while a pet is dragged (and on again).
    /// </summary>
    public Action<bool> SetScrollViewActiveAction;

    private DragonData m_petData;

    /// <summary>
    /// The slot a pet dragged from a row stands in (made on first use).
    /// </summary>
    public static PetEquipSlot SVirtualPetSlot
    {
        get
        {
            if (ms_virtualPetSlot == null)
            {
                GameObject go = new GameObject("VirtualPetSlot");
                ms_virtualPetSlot = go.AddComponent<PetEquipSlot>();
                ms_virtualPetSlot.m_slotIndex = E_PetEquipSlotType.Virtual;
            }
            return ms_virtualPetSlot;
        }
    }

    public static void DestroyVirtualPetSlot()
    {
        if (ms_virtualPetSlot != null)
        {
            Destroy(ms_virtualPetSlot.gameObject);
            ms_virtualPetSlot = null;
        }
    }

    public DragonData PetData
    {
        get { return m_petData; }
    }

    public bool BattleActive
    {
        set
        {
            if (m_petData != null)
            {
                m_petData.battleActive = value;
            }
            m_battleFlag.enabled = value;
        }
    }

    void Awake()
    {
        GUIHelper.RegistButtonEvent(m_evolutionBtn.gameObject, go => Notify(evolutionBtnOnClick), false);
        GUIHelper.RegistButtonEvent(m_unlockBtn.gameObject, go => Notify(onClickEvent), false);
    }

    /// <summary>
    /// Names the unlock button after the row, so that the guide can find it.
    /// </summary>
    public void SetUnlockBtnName()
    {
        m_unlockBtn.transform.name = "UnlockBtn_" + Index;
    }

    public void SetInfo(DragonData data)
    {
        m_petData = data;
        m_nameLabel.text = data.GetPetName() + data.GetEvolutionStr();
        m_levelLabel.text = data.GetLevelStr();
        m_forceLabel.text = data.force.ToString();
        m_headIcon.atlas = data.iconHeadAtlas;
        m_headIcon.spriteName = data.iconHeadName;
        m_frame.color = data.GetEvolotionColor;
        m_battleFlag.enabled = data.battleActive;
        GUIHelper.ShowActive(m_lockRoot, data.isLock);
        GUIHelper.ShowActive(m_unlockBtn.transform, data.isLock);
        m_unlockBtn.isEnabled = data.CanActive;
        GUIHelper.ShowActive(m_evolutionBtn.transform, !data.isLock);
    }

    /// <summary>
    /// Shows the level-up tip on an unlocked pet that can still level when any soul is owned.
    /// </summary>
    public void RefreshOwnSoul(int[] counts)
    {
        bool hasSoul = Array.Exists(counts, c => c > 0);
        m_levelUpTip.enabled = m_petData != null && !m_petData.isLock && m_petData.cfg.nextId != 0 && hasSoul;
    }

    private void Notify(Action<PetInfoElement> action)
    {
        if (action != null)
        {
            action(this);
        }
    }

    void OnClick()
    {
        Notify(onClickEvent);
    }

    void OnDrag(Vector2 delta)
    {
        if (m_petData == null || m_petData.isLock || GUIDragSlotBase.s_lastGUIItemSlot != null || Mathf.Abs(delta.x) <= Mathf.Abs(delta.y))
        {
            return;
        }
        SVirtualPetSlot.m_item = m_petData.PetEquipItem;
        GUIDragSlotBase.s_lastGUIItemSlot = SVirtualPetSlot;
        GUIDragSlotBase.s_DragItem = SVirtualPetSlot.m_item;
        if (SetScrollViewActiveAction != null)
        {
            SetScrollViewActiveAction(false);
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            return;
        }
        if (GUIDragSlotBase.s_lastGUIItemSlot == ms_virtualPetSlot)
        {
            GUIDragSlotBase.s_lastGUIItemSlot = null;
            GUIDragSlotBase.s_DragItem = null;
        }
        if (SetScrollViewActiveAction != null)
        {
            SetScrollViewActiveAction(true);
        }
    }

    void OnDrop(GameObject go)
    {
        GUIDragSlotBase from = GUIDragSlotBase.s_lastGUIItemSlot;
        if (from != null && from != ms_virtualPetSlot)
        {
            SVirtualPetSlot.Drop(from);
            GUIDragSlotBase.s_lastGUIItemSlot = null;
            GUIDragSlotBase.s_DragItem = null;
        }
    }
}
