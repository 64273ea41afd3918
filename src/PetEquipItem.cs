/// <summary>
/// A pet as a battle slot of the pet screen holds it (what the player drags between the slots).
/// </summary>
public class PetEquipItem : DragItemBase
{
    public PetConfig cfg;
    /// <summary>
    /// The pet's place in the pet list.
    /// </summary>
    public int uiIndex;

    public override UIAtlas IconAtlas
    {
        get { return cfg != null ? UIAtlasManager.Ins.GetAtlas(cfg.iconHeadAtlas) : null; }
    }

    public override string IconName
    {
        get { return cfg != null ? cfg.iconHeadName : string.Empty; }
    }
}
