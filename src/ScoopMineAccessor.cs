using UnityEngine;

/// <summary>
/// The widgets of the mining screen: what the mines have gathered into the basket and onto the
/// floor, the buff's time left and the start and stop buttons.
/// </summary>
public class ScoopMineAccessor : UIAccessorBase
{
    public UILabel m_MineNumLabel;
    public UILabel m_GoldLabel;
    public UILabel m_ExpLabel;
    public UILabel m_FloorGoldLabel;
    public UILabel m_FloorExpLabel;
    public UILabel m_ItemsLabel;
    public UILabel m_FloorItemsLabel;
    public UILabel m_BuffTimeLabel;
    public Transform m_StartBtn;
    public Transform m_StopBtn;
}
