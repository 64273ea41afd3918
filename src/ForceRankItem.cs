/*
 * One row in a rank list. It stores a role's id, name, rank, list type and optional pet id, shows
 * a 1st/2nd/3rd badge or a number from its position, shows a VIP image and reports clicks through
 * a callback. The VIP level comes either from a cached list searched by role id or from a direct
 * level, and both paths reuse one lazily created VipImage. SetSelect highlights the row whose role
 * and pet ids match.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceRankItem : MonoBehaviour
{
    /// <summary>
    /// 回调
    /// </summary>
    public delegate void OnCallback(ulong roleId, string roleName, uint roleRank, ForceRankManager.EType type, Transform tsf);

    /// <summary>
    /// 获取点击回调
    /// </summary>
    public OnCallback _callBack;

    private ulong _roleId;

    private uint _roleRank;

    private string _roleName;

    /// <summary>
    /// 宠物id
    /// </summary>
    private uint _petId;

    private ForceRankManager.EType _type;

    public ulong RoleId
    {
        get { return _roleId; }
    }

    private List<RoleVipLvData> _vipInfoCache = null; 
    /// <summary>
    /// vipimage父节点
    /// </summary>
    public GameObject vipParentTs = null;

    /// <summary>
    /// vip
    /// </summary>
    private VipImage vipTs = null;
    public ulong PetId
    {
        get { return _petId; }
    }

    public uint RoleRank
    {
        get { return _roleRank; }
    }

    public UILabel NameLabel;

    public UILabel LvLabel;

    public UILabel ForceLabel;

    public UILabel RankLabel;

    public UISprite RankSprite;

    public UISprite SelectSprite;

    public UISprite SelectSprite000;

    public UISprite ForceIcoBGSprite;

    private uint _rank;

    private int _index;

    private bool _visible;

    /// <summary>
    /// index is zero-based: 0 to 2 show badge sprites, and later rows show index+1, so index 3
    /// reads "4".
    /// </summary>
    public void SetIndexAndRank(int index, uint rank)
    {
        _rank = rank;
        _index = index;

        bool bParam = index > 2;

        RankLabel.enabled = bParam;
        RankSprite.enabled = !bParam;

        if (bParam)
        {
            RankLabel.text = (index + 1).ToString();
        }
        else
        {
            string name = string.Empty;
            switch (index)
            {
                case 0:
                    name = "1st";
                    break;
                case 1:
                    name = "2nd";
                    break;
                case 2:
                    name = "3rd";
                    break;
                default:
                    break;
            }
            RankSprite.spriteName = name;
            RankSprite.MakePixelPerfect();
        }
    }
    public void SetInfo(ulong roleId, string roleName, uint roleRank, ForceRankManager.EType type, OnCallback callBack, uint petId = 0)
    {
        _roleId = roleId;
        _roleRank = roleRank;
        _type = type;
        _callBack = callBack;
        _roleName = roleName;
        _petId = petId;
        RefreshVipInfo();
    }

    public void SetPlayerVipInfo(List<RoleVipLvData> obj)
    {
        _vipInfoCache = obj;
        RefreshVipInfo();
    }
    
    /// <summary>
    /// Level 0 hides any existing image. Any other level updates the image, or creates it once
    /// under vipParentTs if none exists yet.
    /// </summary>
    public void SetPlayerVipInfo(int vipLv)
    {
        if(vipLv==0)
        {
            if (vipTs != null)
            {
                vipTs.gameObject.SetActive(false);
            }
        }else if (vipTs != null)
        {
            vipTs.gameObject.SetActive(true);
            vipTs.ChangeVipLevel((uint)vipLv);
        }
        else
        {
            vipTs = VipManager.Instance().CreateVipImage(vipParentTs, (uint)vipLv, UIWidget.Pivot.Center, 10, VipImage.Type.v);
        }
    }

    /// <summary>
    /// Without a cached list the image is hidden. Role id 0 never matches an entry, so such rows
    /// hide the image as well.
    /// </summary>
    void RefreshVipInfo()
    {
        if (_vipInfoCache == null)
        {      
            if (vipTs != null)
            {
                vipTs.gameObject.SetActive(false);
            }
            return;
        }
        RoleVipLvData tempData = _vipInfoCache.Find((RoleVipLvData item) =>
          {
              return item.roleUID == _roleId && _roleId != 0;
          });
        if (tempData == null)
        {
            if (vipTs != null)
            {
                vipTs.gameObject.SetActive(false);
            }
        }else if (vipTs != null)
        {
            vipTs.gameObject.SetActive(true);
            vipTs.ChangeVipLevel(tempData.vipLv);
        }
        else
        {
            vipTs = VipManager.Instance().CreateVipImage(vipParentTs, tempData.vipLv, UIWidget.Pivot.Center, 10, VipImage.Type.v);
        }

    }

    /// <summary>
    /// Passes the stored row data and this transform to the callback; without a callback the click
    /// does nothing.
    /// </summary>
    private void ClickItem()
    {
        if (_callBack != null)
        {
            _callBack.Invoke(_roleId, _roleName, _roleRank, _type, this.transform);
        }
    }

    public bool Visible
    {
        set
        {
            _visible = value;
            GUIHelper.ShowActive(this.transform, _visible);
        }
    }

    /// <summary>
    /// petId defaults to 0, so on non-pet rows the match depends on role id alone. A match tints
    /// SelectSprite almost black (red 1/255) and hides SelectSprite000, and the return value
    /// reports whether it matched.
    /// </summary>
    public bool SetSelect(ulong roleId, uint petId = 0)
    {
        bool bParm = roleId == _roleId && petId == _petId;

        SelectSprite.color = bParm ? new Color(1f / 255f, 0f, 0f, 1) : Color.white;
        SelectSprite000.enabled = !bParm;

        return bParm;
    }
}
