using UnityEngine;

/// <summary>
/// A row of the Devil Square draw's results: the item won and its amount.
/// </summary>
public class DevilSquareLotteryRstItem : MonoBehaviour
{
    public UISprite iconSprite;
    public UILabel textLabel;
}
