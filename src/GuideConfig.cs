using System.Collections.Generic;

/// <summary>
/// One guide of the guide table (GuideConfigManager): its steps, in order. A step opens at a player
/// level, and points the newbie overlay (NewbieUI) at a target on a screen.
/// </summary>
public class GuideConfig
{
    public class GuideStep
    {
        public int Level;
        public GUIMenuConfig.E_UINameType Menu;
        public string Target;
        public NewbieUI.E_EquipRegion Region;
        public NewbieUI.E_ClickType Click;
        public NewbieUI.E_OperationMode Mode;
        public NewbieUI.E_ArrowDir Dir;
        public string Hint;
    }

    public int ID;
    public List<GuideStep> Steps = new List<GuideStep>();

    public GuideStep GetFirstStep()
    {
        return Steps[0];
    }
}
