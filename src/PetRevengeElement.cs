/*
 * Fills one revenge row from a PetRevengeData: job icon, name, level, and the plunder time as
 * month.day hour:minute, followed by the fragment's icon and its count shown with an x in front.
 */
using UnityEngine;

/// <summary>
/// A row of the pet revenge list: who plundered the player, when, and which soul fragments.
/// </summary>
public class PetRevengeElement : MonoBehaviour
{
    public UISprite m_jobIcon;
    public UILabel m_nameLabel;
    public UILabel m_levelLabel;
    public UILabel m_timeLabel;
    public UISprite m_fragmentIcon;
    public UILabel m_fragmentCount;

    public void RefreshInfo(PetRevengeData data)
    {
        m_jobIcon.spriteName = GUIHelper.GetSquareIconName(data.targetJob);
        m_nameLabel.text = data.targetName;
        m_levelLabel.text = "Lv" + data.targetLevel;
        m_timeLabel.text = data.plunderTime.ToString("MM.dd HH:mm");
        // If the fragment ID has no item config, the icon keeps whatever atlas and sprite it
        // already had, while the count is still updated.
        ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(data.soulFragmentId);
        if (cfg != null)
        {
            m_fragmentIcon.atlas = UIAtlasManager.Ins.GetAtlas(cfg.icon_atlas);
            m_fragmentIcon.spriteName = cfg.icon;
        }
        m_fragmentCount.text = "x" + data.soulFragmentNum;
    }
}
