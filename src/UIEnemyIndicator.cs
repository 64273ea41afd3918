using UnityEngine;

/// <summary>
/// An arrow at the screen's edge pointing to someone or something off screen (BattleHUDUI).
/// </summary>
public class UIEnemyIndicator : MonoBehaviour
{
    /// <summary>
    /// What the arrow points to, which picks its head.
    /// </summary>
    public enum E_INDICATOR_PVP_TYPE
    {
        ENEMY,
        FRIEND,
        BUFF,
        HALIDOM,
        PLACE_ITEM,
        PAODUIJIUZHUXUANZHUAN,
        PAODUIQIANGZHUXUANZHUAN,
    }
}
