using UnityEngine;

/// <summary>
/// The gamepad's simulated cursor over the menus: while it shows, its "Cursor" child follows
/// GamepadHandler's cursor (screen pixels, the screen's centre at the view's origin).
/// </summary>
public class GamepadUI : UILogicBase<GamepadUI>
{
    private Transform m_Cursor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGamepad; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_Cursor = uiCtrlObj.transform.FindChild("Cursor");
    }

    private void Update()
    {
        if (m_Cursor == null || !IsShowAndActive())
        {
            return;
        }
        Vector2 pos = GamepadHandler.Instance().CursorPosition;
        m_Cursor.localPosition = new Vector3(pos.x - Screen.width * 0.5f, pos.y - Screen.height * 0.5f, 0);
    }
}
