/// <summary>
/// What the gamepad drives: nothing, the player's joystick in battle, or the cursor in the town's menus.
/// </summary>
public enum E_Gamepad_Type
{
    None = 0,
    Joystick,
    City,
}
