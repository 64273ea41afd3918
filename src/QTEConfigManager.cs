/*
 * Reads the QTE table once into memory and hands out each QTE by ID. The first Instance() call
 * builds the single manager and fills it. Every CSV row becomes one step, and rows that share an
 * ID are gathered into one list. Each list then becomes that QTE's array of steps. Later calls
 * return the same manager, and GetQTEConfig looks a QTE up in its dictionary.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The QTE table, loaded on the first Instance() call: one row per step, the steps of a QTE in
/// order.
/// </summary>
public class QTEConfigManager
{
    private const string CSV_PATH = "qte_mobile";

    private static QTEConfigManager ms_Instance;

    private Dictionary<int, QTEConfig> m_Dict = new Dictionary<int, QTEConfig>();

    public static QTEConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new QTEConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        // Rows are grouped by ID here first, because a QTE's steps can only become a fixed array
        // once every row has been read.
        Dictionary<int, List<QTEStep>> steps = new Dictionary<int, List<QTEStep>>();
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            int iID = int.Parse(sc["ID"]);
            if (!steps.ContainsKey(iID))
            {
                steps[iID] = new List<QTEStep>();
            }
            QTEStep step = new QTEStep();
            step.Index = int.Parse(sc["Index"]);
            // InvariantCulture makes a cell such as 1.5 parse the same way on a device whose
            // locale writes decimals with a comma.
            step.StartTime = float.Parse(sc["StartTime"], CultureInfo.InvariantCulture);
            step.QTETime = float.Parse(sc["QTETime"], CultureInfo.InvariantCulture);
            step.Gesture = (EGesture)int.Parse(sc["Gesture"]);
            step.Score = float.Parse(sc["Score"], CultureInfo.InvariantCulture);
            step.Punish = float.Parse(sc["Punish"], CultureInfo.InvariantCulture);
            step.Anim = sc["Anim"];
            step.AnimSpeed = float.Parse(sc["AnimSpeed"], CultureInfo.InvariantCulture);
            step.Bone = sc["Bone"];
            step.VFX = sc["VFX"];
            step.VFXBone = sc["VFXBone"];
            step.VFXTime = float.Parse(sc["VFXTime"], CultureInfo.InvariantCulture);
            // Steps keep the order of their rows in the file; Index is stored but is never used to
            // sort them.
            steps[iID].Add(step);
        }

        foreach (KeyValuePair<int, List<QTEStep>> pair in steps)
        {
            QTEConfig cfg = new QTEConfig();
            cfg.ID = pair.Key;
            cfg.Steps = pair.Value.ToArray();
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown QTE.
    /// </summary>
    public QTEConfig GetQTEConfig(int iID)
    {
        QTEConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
