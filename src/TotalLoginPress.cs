using UnityEngine;

/// <summary>
/// On the login gift screen's model preview: a tap (a press let go without dragging) plays the shown
/// model's animation.
/// </summary>
public class TotalLoginPress : MonoBehaviour
{
    private bool m_dragged;

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            m_dragged = false;
            return;
        }
        if (m_dragged)
        {
            return;
        }
        SpinWithMouse spin = GetComponent<SpinWithMouse>();
        Animation anim = spin != null && spin.target != null ? spin.target.GetComponentInChildren<Animation>() : null;
        if (anim != null && anim.clip != null)
        {
            anim.Play(anim.clip.name);
        }
    }

    void OnDrag(Vector2 delta)
    {
        m_dragged = true;
    }
}
