using UnityEngine;

/// <summary>
/// Marks a reward label that the union's blessing raised: the blessing's effect plays on the label
/// while the blessing adds to the reward.
/// </summary>
public static class UnionBuffEffectCreate
{
    private const string VFX_NAME = "ui_tongmeng_jiacheng";

    public static void Create(EBuffTypeInUnion type, UILabel label)
    {
        if (label == null || UnionManager.Instance().GetUnionBuffEffectReal(type) <= 1f)
        {
            return;
        }
        GUIHelper.PlayVFXByName(VFX_NAME, label.transform, Vector3.one, Vector3.zero, 2f);
    }
}
