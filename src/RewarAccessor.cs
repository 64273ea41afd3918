using UnityEngine;

/// <summary>
/// The widgets of the reward box.
/// </summary>
public class RewarAccessor : UIAccessorBase
{
    public UILabel m_TitleLabel;
    public UILabel m_ContentLabel;
    public UITableEX m_ItemTable;
}
