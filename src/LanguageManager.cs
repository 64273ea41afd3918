/*
 * Lazily created singleton that holds the current language choice in the public curLanguage field.
 */
using UnityEngine;

public class LanguageManager
{
    public E_Language curLanguage;

    private static LanguageManager ms_Instance = null;

    public static LanguageManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new LanguageManager();
        }

        return ms_Instance;
    }
}
