/*
 * Reads the dialog CSV once, on the first Instance() call, and groups its rows by ID into one
 * DialogConfig per dialog. Rows sharing an ID become that dialog's sections in file order, even
 * when other rows lie between them.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The dialog table, loaded on the first Instance() call: one row per section, the rows of a dialog
/// in the order they are shown.
/// </summary>
public class DialogConfigManager
{
    private const string CSV_PATH = "dialog_mobile";

    private static DialogConfigManager ms_Instance;

    private Dictionary<uint, DialogConfig> m_Dict = new Dictionary<uint, DialogConfig>();

    public static DialogConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new DialogConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        // Temporary grouping; the lists become arrays once all rows are read.
        Dictionary<uint, List<DialogSection>> sections = new Dictionary<uint, List<DialogSection>>();
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            uint uiID = uint.Parse(sc["ID"]);
            // The first row of an ID creates its list and later rows append. For example, rows
            // with IDs 5, 5, 7 give dialog 5 two sections and dialog 7 one.
            if (!sections.ContainsKey(uiID))
            {
                sections[uiID] = new List<DialogSection>();
            }
            DialogSection ds = new DialogSection();
            ds.Name = sc["Name"];
            ds.Icon = sc["Icon"];
            ds.Content = sc["Content"];
            ds.Voice = sc["Voice"];
            ds.Time = float.Parse(sc["Time"], CultureInfo.InvariantCulture);
            sections[uiID].Add(ds);
        }

        foreach (KeyValuePair<uint, List<DialogSection>> pair in sections)
        {
            DialogConfig cfg = new DialogConfig();
            cfg.ID = pair.Key;
            cfg.DialogSections = pair.Value.ToArray();
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public DialogConfig GetDialogConfig(uint uiDialogID)
    {
        DialogConfig cfg;
        // A missing ID leaves cfg null.
        m_Dict.TryGetValue(uiDialogID, out cfg);
        return cfg;
    }
}
