using System.Collections.Generic;

/// <summary>
/// The localized texts, one table per category (Config/StringTable_&lt;category&gt;), each loaded on
/// its first lookup.
/// </summary>
public static class StringTable
{
    private const string CSV_PATH = "StringTable_";

    private static Dictionary<EStrCategory, Dictionary<int, string>> ms_Tables = new Dictionary<EStrCategory, Dictionary<int, string>>();

    /// <summary>
    /// An empty string for an unknown ID.
    /// </summary>
    public static string GetString(EStrCategory eCategory, int iID)
    {
        Dictionary<int, string> table;
        if (!ms_Tables.TryGetValue(eCategory, out table))
        {
            table = new Dictionary<int, string>();
            SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH + eCategory, true);
            foreach (SingleContent sc in scList)
            {
                table[int.Parse(sc["ID"])] = sc["Text"];
            }
            ms_Tables[eCategory] = table;
        }

        string strText;
        if (!table.TryGetValue(iID, out strText))
        {
            Logger.LogWarning("Failed to find string " + iID + " in " + eCategory);
            return string.Empty;
        }
        return strText;
    }
}
