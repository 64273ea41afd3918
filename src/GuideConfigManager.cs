using System.Collections.Generic;

/// <summary>
/// The guide table, loaded when the singleton is created: one row per step, the steps of a guide in
/// order; guides are numbered from 1.
/// </summary>
public class GuideConfigManager : TSingleton<GuideConfigManager>
{
    private const string CSV_PATH = "guide_mobile";

    private Dictionary<int, GuideConfig> m_Dict = new Dictionary<int, GuideConfig>();

    public GuideConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            int iID = int.Parse(sc["ID"]);
            GuideConfig cfg;
            if (!m_Dict.TryGetValue(iID, out cfg))
            {
                cfg = new GuideConfig();
                cfg.ID = iID;
                m_Dict[iID] = cfg;
            }
            GuideConfig.GuideStep step = new GuideConfig.GuideStep();
            step.Level = int.Parse(sc["Level"]);
            cfg.Steps.Add(step);
        }
    }

    /// <summary>
    /// Null for an unknown guide.
    /// </summary>
    public GuideConfig GetGuideConfig(int iID)
    {
        GuideConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
