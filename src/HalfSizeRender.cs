/*
 * Switches the screen resolution between half and full of the size stored in GameInfo, fullscreen
 * both times, through a property that can only be written.
 */
using UnityEngine;

/// <summary>
/// render at half size and blows up, to test and filter high resolution
/// </summary>
public class HalfSizeRender : MonoBehaviour
{
    RenderTexture m_HalfRT;

    // Use this for initialization
    void Start ()
    {
    
    }

    public bool Enabled
    {
        set
        {
            if (value == true)
            {
                // Integer division rounds down, so for example 1920×1080 becomes 960×540 and an
                // odd width of 1081 becomes 540.
                Screen.SetResolution(GameInfo.Instance().ScreenWidth / 2, GameInfo.Instance().ScreenHeight / 2 , true );
            }
            else
            {
                Screen.SetResolution(GameInfo.Instance().ScreenWidth, GameInfo.Instance().ScreenHeight , true );
            }
        }
    }
}
