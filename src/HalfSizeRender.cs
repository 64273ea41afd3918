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
                Screen.SetResolution((int)GameInfo.Instance().ScreenWidth / 2, (int)GameInfo.Instance().ScreenHeight / 2 , true );
            }
            else
            {
                Screen.SetResolution((int)GameInfo.Instance().ScreenWidth, (int)GameInfo.Instance().ScreenHeight , true );
            }
        }
    }
}
