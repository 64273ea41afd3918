using UnityEngine;

/// <summary>
/// The QTE reward box's view: the box and the grid of its items, made from the item template (a
/// UIVisitor: icon, quality frame, count).
/// </summary>
public class QTELateAccessor : UIAccessorBase
{
    public UISprite m_boxSprite;
    public UIGrid m_itemGrid;
    public GameObject m_itemTemplate;
}
