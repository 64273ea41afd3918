using UnityEngine;

/// <summary>
/// A prize slot of the Devil Square draw: its prize (info), whether it was won (RcvTag), and the frame
/// (BlackSprite) that lights while the draw passes over it.
/// </summary>
public class DevilSquareLotteryShowItem : MonoBehaviour
{
    public UISprite IconSprite;
    public UISprite QualitySprite;
    public UISprite BlackSprite;
    public UILabel CountLabel;
    public DevilSquareRewardInfo info;
    public bool RcvTag;
}
