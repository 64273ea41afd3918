using UnityEngine;

/// <summary>
/// One row of a crystal exchange's results: what was got and what it cost.
/// </summary>
public class GoldenHandTemplate : MonoBehaviour
{
    public UILabel goldLabel;
    public UILabel gemLabel;
}
