/// <summary>
/// What the mission HUD shows of the main quest: its text, the NPC's picture or a plain label, and
/// the quest's state.
/// </summary>
public class UIMissionData
{
    public enum Type
    {
        NPCPIC,
        LABEL,
    }

    public enum EMissionStatus
    {
        Begin,
        Unfulfiled,
        Complete,
    }

    public Type mType;
    public EMissionStatus status;
    public string msg;
    public string npcAtlas;
    public string npcSpriteName;
}
