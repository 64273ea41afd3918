using UnityEngine;

/// <summary>
/// A stage mark on the territory war's timeline: its name and icon (lit while the stage runs) and
/// the label of the time the stage has left.
/// </summary>
public class ManorTimeScaleElement : MonoBehaviour
{
    public UILabel[] labels;
    public UISprite[] sprites;
    public Transform iconRoot;
    public UILabel leftLabel;
}
