using System.Collections;
using UnityEngine;

/// <summary>
/// A button that tells a click from a held press: a press released before PRESSING_TIME is a click
/// (onClick); one held longer raises onPressingEvent(true), and its release onPressingEvent(false).
/// </summary>
public class ClickAndPressingButton : MonoBehaviour
{
    private const float PRESSING_TIME = 0.5f;

    public UIEventListener.VoidDelegate onClick;
    public UIEventListener.BoolDelegate onPressingEvent;

    private bool m_pressing;

    private void OnPress(bool isPressed)
    {
        StopAllCoroutines();
        if (isPressed)
        {
            m_pressing = false;
            StartCoroutine(WaitPressing());
            return;
        }
        if (m_pressing)
        {
            m_pressing = false;
            if (onPressingEvent != null)
            {
                onPressingEvent(gameObject, false);
            }
        }
        else if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    private IEnumerator WaitPressing()
    {
        yield return new WaitForSeconds(PRESSING_TIME);
        m_pressing = true;
        if (onPressingEvent != null)
        {
            onPressingEvent(gameObject, true);
        }
    }
}
