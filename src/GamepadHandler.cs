using UnityEngine;

/// <summary>
/// The gamepad as the menus see it: in a battle level it drives the player's joystick, elsewhere
/// the simulated cursor of the menus. The cursor moves with the stick axes across the screen, and
/// the confirm button's state and the number of confirms since the last reset are kept for the
/// cursor screen.
/// </summary>
public class GamepadHandler
{
    /// <summary>
    /// Screen pixels a second the cursor moves at full stick.
    /// </summary>
    private const float CURSOR_SPEED = 600.0f;

    private static GamepadHandler ms_Instance;

    private Vector2 m_CursorPos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);

    public static GamepadHandler Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GamepadHandler();
        }
        return ms_Instance;
    }

    public Vector2 CursorPosition
    {
        get { return m_CursorPos; }
    }

    public bool ConfirmHeld { get; private set; }

    public int ConfirmCount { get; private set; }

    public E_Gamepad_Type GetGamepadState()
    {
        if (GameStatePlay.Instance() != null)
        {
            return E_Gamepad_Type.Joystick;
        }
        return GameStateCity.Instance() != null ? E_Gamepad_Type.City : E_Gamepad_Type.None;
    }

    public void InputSimCursorAxis(float fHoriz, float fVert)
    {
        m_CursorPos.x = Mathf.Clamp(m_CursorPos.x + fHoriz * CURSOR_SPEED * Time.unscaledDeltaTime, 0, Screen.width);
        m_CursorPos.y = Mathf.Clamp(m_CursorPos.y + fVert * CURSOR_SPEED * Time.unscaledDeltaTime, 0, Screen.height);
    }

    public void InputConfirmButton(bool bUp, bool bDown, bool bHeld)
    {
        ConfirmHeld = bHeld;
        if (bDown)
        {
            ConfirmCount++;
        }
    }

    /// <summary>
    /// Every menu closed: the confirms are forgotten and the cursor goes back to the centre.
    /// </summary>
    public void ResetGamepadCounts()
    {
        ConfirmCount = 0;
        ConfirmHeld = false;
        m_CursorPos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
    }
}
