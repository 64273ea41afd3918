using UnityEngine;

/// <summary>
/// A slot of the arena ladder: the player in it, where the player's model shows; its VIP badge goes under vipParentTs.
/// </summary>
public class QualifyVisitor : UIVisitor
{
    /// <summary>
    /// The spot of the player's model (a UIModleView).
    /// </summary>
    public Transform roleTransform;

    /// <summary>
    /// Shows the VIP badge of the level (none at 0).
    /// </summary>
    public void SetVipLevel(byte vipLv)
    {
        vipParentTs.gameObject.SetActive(vipLv > 0);
        if (vipLv == 0)
        {
            return;
        }
        VipImage img = vipParentTs.GetComponentInChildren<VipImage>(true);
        if (img != null)
        {
            img.ChangeVipLevel(vipLv);
        }
        else
        {
            VipManager.Instance().CreateVipImage(vipParentTs.gameObject, vipLv, UIWidget.Pivot.Center, labels[0].depth, VipImage.Type.v);
        }
    }
}
