/*
 * Holds one pet's client-side state: id, UI slot index, current and maximum hit points, an
 * evolution level that starts at 0, and its property, config and reaction-skill configs.
 */
using ProtoBuf;

public class PetOneData
{
    public PetOneData()
    {
    }

    public uint id
    {
        get;
        set;
    }
    public int uiIndex
    {
        get;
        set;
    }
    public uint maxHp;
    public uint currHp;
    public uint evoLevel=0;

    public PetProperty property
    {
        get;
        set;
    }

    public PetConfig cfg
    {
        get;
        set;
    }
    public ReactSkillConfig[] skillCfgList
    {
        get;
        set;
    }
}
