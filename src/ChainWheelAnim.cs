using UnityEngine;

/// <summary>
/// A chain wheel beside a sliding panel: Play turns it once round while the panel moves.
/// </summary>
public class ChainWheelAnim : MonoBehaviour
{
    public float duration = 0.7f;

    public void Play()
    {
        TweenRotation tr = TweenRotation.Begin(gameObject, duration, Quaternion.identity);
        tr.from = new Vector3(0f, 0f, 360f);
        tr.to = Vector3.zero;
    }
}
