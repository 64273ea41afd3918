using UnityEngine;

/// <summary>
/// Lays its active children out in one row, cellWidth apart, centred on its own position.
/// </summary>
public class UIGridCenter : MonoBehaviour
{
    public float cellWidth = 100f;

    public void Reposition()
    {
        int count = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                count++;
            }
        }
        float x = -(count - 1) * cellWidth * 0.5f;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(x, 0f, child.localPosition.z);
                x += cellWidth;
            }
        }
    }
}
