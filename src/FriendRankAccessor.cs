/*
 * Holds the Inspector references for a friend ranking panel, such as lists, item templates,
 * labels, buttons, a model view and an icon downloader. When UI animation is switched on, it plays
 * the panel's opening animation. Its only logic, SetRank, shows places 1 to 3 and the not-ranked
 * value 998 as sprites and every other rank as a number label.
 */
using UnityEngine;
using ProtoBuf;
using Module.Log;
public class FriendRankAccessor : UIAccessorBase {
    public GameObject Parent;
    public GameObject Template;
    public GameObject MUFriendItem;
    public GameObject FriendAppItem;
    public Transform MUFriendRoot;
    public Transform TencentFriendRoot;
    public Transform FriendAppRoot;
    public Transform FriendInfoRoot;
    public GameObject MUFriendBtns;
    public Transform EquipTipRoot;
    public UIModleView ModelRoot;
    public ForceRankWingPress m_wingPress;
    public UIWrapContentAssist wrapContent;
    public UIWrapContentAssist MUwrap;
    public UIWrapContentAssist FriendAppwrap;
    public PopupUIAnim ani;
    public UIVisitor[] m_equipments;
    public UILabel NoneFriendAppTip;
    public UILabel NoneFriendTip;
    public UILabel FriendCount;
    public UILabel FriendAppCount;
    public UILabel FriendTitle;
    public UILabel FriendName;
    public UILabel FriendCurTimes;
    public UILabel FriendMaxTimes;
    public UIButton SendAllFriendBtn;
    public UIButton GetAllFriendBtn;
    public UIButton RandomAddFriendBtn;
    public UISprite FriendAppTip;
    public GameObject mainTween;
    public GameObject DeleteTip;
    public GameObject Tips;
    public GameObject SendTips;
    public FriendIconDownload IconDownload;
    public UISprite ToggleTencentFriend;
    public UISprite ToggleMUFriend;
    public GameObject TencentFriendBtn;

    void Start()
    {
        // The animation is skipped when the player setting turns it off or no animator is
        // assigned.
        bool isAnimOn = MyPlayerInfo.Instance().GetUIAnimationIsOpen();
        if (ani != null && isAnimOn)
        {
            ani.PlayAnim(0f);
        }
    }

    /// <summary>
    /// 设置好友排名
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="sprite"></param>
    /// <param name="label"></param>
    public void SetRank(int rank, UISprite sprite, UILabel label)
    {
        // Without both widgets nothing is changed.
        if (sprite == null || label == null)
        {
            return;
        }
        // Example: rank 5 makes isRank true, so the label shows "5" and the sprite hides; rank 2
        // or 998 hides the label and picks a sprite. Rank 0 or a negative rank also uses the
        // sprite but matches no case, so the sprite name is set to an empty string.
        bool isRank = rank > 3 && rank != 998;
        sprite.enabled = !isRank;
        label.enabled = isRank;
        if (label.enabled)
        {
            label.text = rank.ToString();
        }
        if (sprite.enabled)
        {
            string idName = string.Empty;
            switch (rank)
            {
                case 998:
                    idName = "weishangbang";
                    break;
                case 1:
                    idName = "1st";
                    break;
                case 2:
                    idName = "2nd";
                    break;
                case 3:
                    idName = "3rd";
                    break;
            }
            sprite.spriteName = idName;
            // Resizes the sprite to the native size of the chosen image.
            sprite.MakePixelPerfect();
        }

    }
}
