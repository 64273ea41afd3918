using UnityEngine;

/// <summary>
/// Turns its object round its z axis at rate degrees a second while enabled.
/// </summary>
public class RollRotate : MonoBehaviour
{
    public float rate;

    private void Update()
    {
        transform.Rotate(0f, 0f, rate * Time.deltaTime);
    }
}
