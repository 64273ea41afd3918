/*
 * Switches between a joystick-driven simulated cursor and normal play. While the cursor is off,
 * holding the configured Confirm button turns it on. While it is on, each frame sends stick and
 * button input to GamepadHandler. It turns off when the gamepad state becomes Joystick, or after
 * an idle timeout in City state. Enabling shows GamepadUI, turns on UICamera gamepad input and
 * pauses the local player's input, and disabling reverses all three. The on/off flag is static, so
 * every instance shares it.
 */
using UnityEngine;

public class GlobalJoystickHandler : MonoBehaviour 
{
    /// <summary>
    /// Static, so every handler instance and any other caller read and write one shared flag.
    /// </summary>
    public static bool EnableSimCursor { get; set; }
    /// <summary>
    /// Seconds with no stick or button input while the cursor is on in City state. It is reset on
    /// every enable or disable and whenever input arrives.
    /// </summary>
    float m_fNoInputElapsed;
    /// <summary>
    /// Seconds the stick has been held away from zero without a break. It drives the cursor
    /// acceleration in _DoUpdate.
    /// </summary>
    float m_fMoveTime;



	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ( EnableSimCursor == false )
        {
            JoystickConfig jcfg = JoystickConfigManager.Instance().Current;
            if ( jcfg == null )
                return;

            // Enabling is refused in Joystick state, because the else branch would turn the cursor
            // off again on the next frame in that state.
            if ( Input.GetButton(jcfg.Confirm) && GamepadHandler.Instance ().GetGamepadState() != E_Gamepad_Type.Joystick )
            {
                SetJoystickSimCursorEnabled( true );
            }
        }
        else
        {
            _DoUpdate();

            if ( GamepadHandler.Instance().GetGamepadState() == E_Gamepad_Type.Joystick )
            {
                SetJoystickSimCursorEnabled( false );
            }
        }      
	}

    public void SetJoystickSimCursorEnabled(bool bEnabled)
    {
        EnableSimCursor = bEnabled;
        // The idle timer restarts so a new enable does not inherit idle time from an earlier
        // session.
        m_fNoInputElapsed = 0f;

        if (bEnabled)
        {
            ComponentSingleton<GamepadUI>.Ins.Show();
            UICamera.useGamepad = true;

            Actor localPlayer = ActorManager.Instance().GetLocalControlPlayer();

            if (localPlayer)
            {
                localPlayer.SetInputPaused(true, false);
            }
        }
        else
        {
            ComponentSingleton<GamepadUI>.Ins.Hide();
            UICamera.useGamepad = false;

            Actor localPlayer = ActorManager.Instance().GetLocalControlPlayer();

            if (localPlayer)
            {
                localPlayer.SetInputPaused(false, false);
            }
        }
    }

    private void _DoUpdate()
    {
        float fHoriz = Input.GetAxis("Horizontal");
        float fVert = Input.GetAxis("Vertical");
        // The multiplier grows from 1 to a cap of 2 as the stick is held. For example, m_fMoveTime
        // 0 gives 1, 0.25 s gives 1.5, and 0.5 s or more gives 2.
        float fGamepadAccel = Mathf.Min(2f, m_fMoveTime * 2f + 1f);

        GamepadHandler.Instance().InputSimCursorAxis( fHoriz * fGamepadAccel, fVert * fGamepadAccel );

        bool bConfirmUp = false;
        bool bConfirmDown = false;
        bool bConfirm = false;
        bool bBack = false;
        bool bTab = false;

        JoystickConfig jcfg = JoystickConfigManager.Instance().Current;
        if ( jcfg != null )
        {
            bConfirmDown |= Input.GetButtonDown(jcfg.Confirm);
            bConfirmUp |= Input.GetButtonUp(jcfg.Confirm);
            bConfirm |= Input.GetButton(jcfg.Confirm);

            bBack |= Input.GetButtonDown(jcfg.Previouse);
            bTab |= Input.GetButtonDown(jcfg.Next);
        }


        GamepadHandler.Instance().InputConfirmButton(bConfirmUp, bConfirmDown, bConfirm);

        // The idle timeout and the Back shortcut apply only in City state. Any axis or button
        // activity this frame resets the timer.
        if (EnableSimCursor && GamepadHandler.Instance().GetGamepadState() == E_Gamepad_Type.City)
        {
            // turn off if no action after 5 seconds
            if (!(fHoriz != 0f || fVert != 0f || bConfirmDown || bConfirm || bConfirmUp || bBack || bTab))
            {
                m_fNoInputElapsed += Time.unscaledDeltaTime;

                // Back is tested only on frames with no other input, so pressing it together with
                // movement does not close the cursor.
                if (m_fNoInputElapsed >= 5f || Input.GetButtonDown(jcfg.Back) )
                {
                    m_fNoInputElapsed = 0f;
                    SetJoystickSimCursorEnabled(false);
                }
            }
            else
                m_fNoInputElapsed = 0f;
        }

        // Unscaled time is used, so the acceleration still builds when the game's time scale is
        // zero.
        if ( fHoriz != 0f || fVert != 0f )
            m_fMoveTime += Time.unscaledDeltaTime;
        else
            m_fMoveTime = 0f;
    }
}
