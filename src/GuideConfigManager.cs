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
            step.Menu = (GUIMenuConfig.E_UINameType)int.Parse(sc["Menu"]);
            step.Target = sc["Target"];
            step.Region = (NewbieUI.E_EquipRegion)int.Parse(sc["Region"]);
            step.Click = (NewbieUI.E_ClickType)int.Parse(sc["Click"]);
            step.Mode = (NewbieUI.E_OperationMode)int.Parse(sc["Mode"]);
            step.Dir = (NewbieUI.E_ArrowDir)int.Parse(sc["Dir"]);
            step.Hint = sc["Hint"];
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
