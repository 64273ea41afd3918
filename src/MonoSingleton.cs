using UnityEngine;

/// <summary>
/// A component that exists once: the one in the scene, or else a new object named after the class
/// holding it.
/// </summary>
public static class MonoSingleton<T> where T : MonoBehaviour
{
    private static T ms_instance;

    public static T instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = Object.FindObjectOfType<T>();
                if (ms_instance == null)
                {
                    ms_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return ms_instance;
        }
    }
}
