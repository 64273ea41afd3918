using System.Collections.Generic;

/// <summary>
/// One guide of the guide table (GuideConfigManager): its steps, in order. A step opens at a player
/// level.
/// </summary>
public class GuideConfig
{
    public class GuideStep
    {
        public int Level;
    }

    public int ID;
    public List<GuideStep> Steps = new List<GuideStep>();

    public GuideStep GetFirstStep()
    {
        return Steps[0];
    }
}
