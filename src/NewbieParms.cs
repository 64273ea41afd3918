using UnityEngine;

/// <summary>
/// One guide step for NewbieUI.CreateArrowBox: the target (by name, or the equipment region to
/// search), how the player must act on it, and the arrow, hint and frame shown.
/// </summary>
public class NewbieParms
{
    public GUIMenuConfig.E_UINameType curMenuType;
    public string targetName;
    public NewbieUI.E_EquipRegion equipRegion;
    public NewbieUI.E_ClickType clickType;
    public NewbieUI.E_OperationMode operaionMode;
    public NewbieUI.E_ArrowDir dir;
    public string msg;
    public Vector2 size;
    public Vector2 _offset;
    public Vector2 frameOffset;
    public EventDelegate.Callback callback;
}
