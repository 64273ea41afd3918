/// <summary>
/// One town NPC of the NPC table (NpcConfigManager): its name, its actor model and the screen its
/// dialog opens once the guide has reached FuncCondition.
/// </summary>
public class NpcConfig
{
    public int ID;
    public string Name;
    public int ActorCfgID;
    public GUIMenuConfig.E_UINameType FunctionUI;
    public int FuncCondition;
}
