using UnityEngine;

/// <summary>
/// A reward cell of the chosen login day: the item's icon, frame, count and level (or the empty
/// cell's look).
/// </summary>
public class TotalLoginDownItem : MonoBehaviour
{
    public UISprite IconSprite;
    public UISprite QuatitySprite;
    public UISprite GoldSprite;
    public UISprite DefaultSprite;
    public UILabel CountLabel;
    public UILabel LevelLabel;
}
