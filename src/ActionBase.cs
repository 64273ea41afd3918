using System;
using UnityEngine;

/// <summary>
/// A countdown on a UI element: leftTime runs down with the frames and, when it reaches zero, the
/// finish callback runs once with the action.
/// </summary>
public class ActionBase : MonoBehaviour
{
    public float leftTime;
    public Action<ActionBase> onFinished;

    void Update()
    {
        if (leftTime <= 0)
        {
            return;
        }
        leftTime -= Time.deltaTime;
        if (leftTime <= 0 && onFinished != null)
        {
            onFinished(this);
        }
    }
}
