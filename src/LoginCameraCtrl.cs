/*
 * Keeps the login camera alive across scene loads while the Preload or SelectRole scene is active,
 * and destroys it once any other scene is loaded. The static reference lets other code remove it
 * through DeleteCamera.
 */
using UnityEngine;

public class LoginCameraCtrl : MonoBehaviour 
{
    public static GameObject m_gameObject;

    void Start()
    {
        LoginCameraCtrl.m_gameObject = this.gameObject;
        Object.DontDestroyOnLoad(LoginCameraCtrl.m_gameObject);
    }

	void Update () 
    {
        if (Application.loadedLevelName != "Preload" && Application.loadedLevelName != "SelectRole")
        {
            Object.Destroy(this.gameObject);                      
        }
	}

    public static void DeleteCamera()
    {
        Object.Destroy(LoginCameraCtrl.m_gameObject);
    }
}
