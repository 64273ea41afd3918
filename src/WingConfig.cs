/// <summary>
/// One wing of the guardian table (GuardianConfigManager): its name, level and rank, and the values
/// it adds to the properties of propTypeList, paired by index.
/// </summary>
public class WingConfig
{
    /// <summary>
    /// The properties a wing raises, in the order of the table's Prop columns.
    /// </summary>
    public static E_PROPERTY[] propTypeList = new E_PROPERTY[]
    {
        E_PROPERTY.MAX_HP, E_PROPERTY.MAX_MP, E_PROPERTY.ATK, E_PROPERTY.DEF, E_PROPERTY.CRI,
        E_PROPERTY.DODGE, E_PROPERTY.CRI_ADD, E_PROPERTY.POISON, E_PROPERTY.BURN, E_PROPERTY.FREEZE,
        E_PROPERTY.SILENCE, E_PROPERTY.DAZZLE, E_PROPERTY.SLOW,
    };

    public int id;
    public string name;
    public int level;
    public int rank;
    public float[] propValueList;
}
