using UnityEngine;

/// <summary>
/// One reward of a growth-reward row: its icon, quality frame, count and level.
/// </summary>
public class DailyMissionItemDetail : MonoBehaviour
{
    public UISprite iconSprite;
    public UISprite qualitySprite;
    public UILabel countLabel;
    public UILabel levelLabel;
}
