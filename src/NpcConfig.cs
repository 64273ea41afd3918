/// <summary>
/// One town NPC of the NPC table (NpcConfigManager): its name, its actor model, its own talk (when it
/// has no task to give or take) and the screen its dialog opens once the guide has reached
/// FuncCondition.
/// </summary>
public class NpcConfig
{
    public int ID;
    public string Name;
    public int ActorCfgID;
    public uint DialogID;
    public GUIMenuConfig.E_UINameType FunctionUI;
    public int FuncCondition;
}
