/*
 * Drives one row of a friend ranking list. It shows the list position as a top-three medal sprite
 * or as a number, stores a role id, rank and callback, and switches the row's visibility. It also
 * marks the row as selected when a given id matches its friend entry. The list index is
 * zero-based, while the displayed place is one-based.
 */
using UnityEngine;
using System.Collections.Generic;
public class FriendRankItem : MonoBehaviour
{
    //名字
    public UILabel NameLabel;
    //级别
    public UILabel LvLabel;
    //战力
    public UILabel ForceLabel;
    //排名
    public UILabel RankLabel;
    //体力
    public UILabel SendAPLabel;
    //职业图标
    public UISprite FriendJob;
    public UISprite RankSprite;
    public UISprite SelectSprite;
    public UISprite SelectSprite000;
    //好友头像
    public UITexture FriendIcon;
    public UIButton SendAPBtn;
    public UIButton GetAPBtn;
    public UIButton DeleteBtn;
	public Transform BtnsRoot;
    public Transform VIPRoot;

    public EasyTouchTencentData.TxData DataInfo;
    public FriendListItem _friendinfo;
    public FriendInviteListItem _friendInviteinfo;
    public List<RoleVipLvData> friendVipList;

    private uint _roleId;
    private uint _roleRank;
    public System.Action<uint, uint> _callBack;
    private int _index;
    private bool _visible;

    /// <summary>
    /// 设置好友在列表中的顺序索引
    /// </summary>
    /// <param name="index"></param>
    public void SetIndexAndRank(int index)
    {
        _index = index;
        // Indexes 0 to 2 get a medal sprite and higher ones a number; index 4 shows "5". A
        // negative index takes the sprite branch with an empty sprite name.
        bool rankflag = index > 2 ;
        RankLabel.enabled = rankflag;
        RankSprite.enabled = !rankflag;
        if (rankflag)
        {
            RankLabel.text = (index + 1).ToString();
        }
        else //需要设置前三的图标
        {
            string idName = string.Empty;
            switch (index)
            {
                case 0:
                    idName = "1st";
                    break;
                case 1:
                    idName = "2nd";
                    break;
                case 2:
                    idName = "3rd";
                    break;
            }
            RankSprite.spriteName = idName;
            RankSprite.MakePixelPerfect();
        }
    }
    /// <summary>
    /// 设置角色UI显示信息
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="roleRank"></param>
    /// <param name="callBack"></param>
    public void SetInfo(uint roleId, uint roleRank, System.Action<uint, uint> callBack)
    {
        _roleId = roleId;
        _roleRank = roleRank;
        _callBack = callBack;
    }
    /// <summary>
    /// 设置UI显示属性
    /// </summary>
    public bool Visible
    {
        // Write-only: the flag is stored and passed with this transform to GUIHelper.ShowActive.
        set
        {
            _visible = value;
            GUIHelper.ShowActive(this.transform, _visible);
        }
    }
    /// <summary>
    /// 设置 Item的选中状态
    /// </summary>
    /// <param name="SelectId"></param>
    public bool SetSelect(ulong SelectId)
    {
        // _friendinfo must be set before this is called; its targetId is compared with the given
        // id.
        bool bValue = SelectId == _friendinfo.targetId ? true : false;
        // A selected row tints the select sprite almost black (red at 1/255) and hides the second
        // sprite; an unselected row uses white and shows it.
        SelectSprite.color = bValue ? new Color(1.0f/255, 0, 0, 1) : Color.white;
        SelectSprite000.enabled = !bValue;
        return bValue;
    }
}
