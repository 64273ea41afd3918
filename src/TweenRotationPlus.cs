using UnityEngine;

/// <summary>
/// Turns the object through the Euler angles from one set to the other without taking the short way
/// (so a turn from -360 to 0 is a whole turn).
/// </summary>
public class TweenRotationPlus : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localEulerAngles = from * (1f - factor) + to * factor;
    }

    public static TweenRotationPlus Begin(GameObject go, float duration, Vector3 rot)
    {
        TweenRotationPlus comp = Begin<TweenRotationPlus>(go, duration);
        comp.from = go.transform.localEulerAngles;
        comp.to = rot;
        return comp;
    }
}
