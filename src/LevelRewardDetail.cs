using UnityEngine;

/// <summary>
/// One reward cell of a sweep: the item's icon and frame, its count and level.
/// </summary>
public class LevelRewardDetail : MonoBehaviour
{
    public UISprite icon;
    public UISprite qualityIcon;
    public UILabel count;
    public UILabel lvLabel;
}
