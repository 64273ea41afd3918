using UnityEngine;

/// <summary>
/// A VIP badge (made by VipManager.CreateVipImage): the "vip" sprite under this object, which is
/// moved so that the badge sits by its pivot at its anchor point. A badge made for a label is
/// anchored at the label's left edge.
/// </summary>
public class VipImage : MonoBehaviour
{
    public enum Type
    {
        Triangle,
        v,
    }

    private Transform m_root;
    private int m_depth;
    private UIWidget.Pivot m_pivot;
    private UISprite m_sprite;
    private Type m_type;
    private Vector3 m_anchor;

    /// <summary>
    /// A badge next to the label (before its text), at the label's depth or the given one.
    /// </summary>
    public static VipImage CreateVipImage(UILabel label, uint vipLevel, UIWidget.Pivot pivot, int depth, Type eType)
    {
        VipImage img = VipManager.Instance().CreateVipImage(label.gameObject, vipLevel, pivot, depth, eType);
        img.ChangeVipLevel(vipLevel, label);
        return img;
    }

    public void SetBasic(GameObject root, int depth, UIWidget.Pivot pivot)
    {
        m_root = root.transform;
        m_depth = depth;
        m_pivot = pivot;
        m_anchor = m_root.localPosition;
    }

    public void SetSprite(UISprite sprite, Type eType)
    {
        m_sprite = sprite;
        m_type = eType;
    }

    public void ChangeVipLevel(uint vipLevel)
    {
        if (m_sprite == null)
        {
            return;
        }
        m_sprite.spriteName = (m_type == Type.Triangle ? "V" : "vip") + vipLevel;
        if (vipLevel == 0)
        {
            m_sprite.width = 2;
            m_sprite.height = 2;
        }
        else
        {
            m_sprite.MakePixelPerfect();
        }
        m_sprite.depth = m_depth;
        Place();
    }

    /// <summary>
    /// Changes the level and moves the badge to the label's left edge (the label's text may have changed).
    /// </summary>
    public void ChangeVipLevel(uint vipLevel, UILabel label)
    {
        float pivotX = ((int)label.pivot % 3) * 0.5f;
        m_anchor = new Vector3(-pivotX * label.width, 0f, 0f);
        ChangeVipLevel(vipLevel);
    }

    /// <summary>
    /// The sprite grows right from the root and is centred on it vertically, so the root is moved by
    /// the pivot's share of the sprite's size.
    /// </summary>
    private void Place()
    {
        int column = (int)m_pivot % 3;
        int row = (int)m_pivot / 3;
        float x = -m_sprite.width * column * 0.5f;
        float y = (row - 1) * m_sprite.height * 0.5f;
        m_root.localPosition = m_anchor + new Vector3(x, y, 0f);
    }
}
