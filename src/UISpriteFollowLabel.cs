using UnityEngine;

/// <summary>
/// Keeps a sprite just after the end of a label's text as the text changes.
/// </summary>
public class UISpriteFollowLabel : MonoBehaviour
{
    public UISprite m_sprite;
    public UILabel m_label;
    public float m_space = 10f;

    private void LateUpdate()
    {
        Vector3 pos = m_label.transform.localPosition;
        pos.x += m_label.width + m_space;
        m_sprite.transform.localPosition = pos;
    }
}
