using System.Collections.Generic;

/// <summary>
/// The forbidden words table, loaded on the first Instance() call; names and texts the players
/// write must contain none of them.
/// </summary>
public class ForbidenWordsConfigManager
{
    private const string CSV_PATH = "forbidenWords_mobile";

    private static ForbidenWordsConfigManager ms_Instance;

    private List<string> m_Words = new List<string>();

    public static ForbidenWordsConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ForbidenWordsConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            m_Words.Add(sc["word"]);
        }
    }

    /// <summary>
    /// True when the text holds no forbidden word (letters compared without case).
    /// </summary>
    public bool Filter(string text)
    {
        foreach (string word in m_Words)
        {
            if (text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }
        }
        return true;
    }
}
