using System.Collections.Generic;

/// <summary>
/// The reward box after a boss's QTE: the box earned by the score and the items in it. Closing it
/// tells the level (QTELateClose).
/// </summary>
public class QTELateUI : UILogicBase<QTELateUI>
{
    public enum ERewardType
    {
        CopperBox,
        SilverBox,
        GoldBox,
    }

    /// <summary>
    /// One reward: the item and how many.
    /// </summary>
    public class ItemData
    {
        public int itemId;
        public int count;
    }

    private static readonly string[] BOX_SPRITES = { "tongbaoxiang", "yinbaoxiang", "jinbaoxiang" };

    private QTELateAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuQTELate; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<QTELateAccessor>();
    }

    public void SetInfo(ERewardType type, List<ItemData> items)
    {
        m_accessor.m_boxSprite.spriteName = BOX_SPRITES[(int)type];
        GUIHelper.ShowItemDatas(m_accessor.m_itemGrid, m_accessor.m_itemTemplate, items);
    }

    private void CloseOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().QTELateClose();
    }
}
