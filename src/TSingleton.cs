/*
 * Base for lazily created singletons. Instance builds T with its parameterless constructor on
 * first use unless bAutoCreate is false, in which case it returns the stored value and may log a
 * warning. Release clears the stored value, so a later auto-create call builds a new object.
 */
using System;
using UnityEngine;


public class TSingleton<T> where T : new()
{
    protected TSingleton() { }

    private static T m_Instance;
    internal static Type m_myType = typeof(T);

    public static T Instance(bool bAutoCreate = true, bool bThrowErrorIfNotFound = false)
    {
        if (m_Instance == null)
        {
            if (bAutoCreate)
            {
                T tObj = default(T);    //只是为了不警告，无其它用处

                m_Instance = (tObj == null) ? new T() : default(T);
            }
            else
            {
                if (bThrowErrorIfNotFound)
                {
                    Debug.LogWarning("No singleton: " + m_myType.Name);
                }
            }
        }
        return m_Instance;
    }

    public static void Release()
    {
        m_Instance = default(T);
    }
}
