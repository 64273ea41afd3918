/// <summary>
/// One monster of the monster table (MonsterConfigManager): its name, rank and level, its actor
/// model, the experience it gives, its skills, the QTE its boss fight plays and its base properties.
/// </summary>
public class MonsterConfig
{
    public int ID;
    public string Name;
    public int Level;
    public int Exp;
    public int ActorCfgID;
    public EMonsterType MonsterType;
    /// <summary>
    /// A monster that stands for an item (a crate, a cart): it shows no HP bar and counts as no kill.
    /// </summary>
    public bool Isitem;
    public float RingScale;
    public int QteID;
    /// <summary>
    /// The skills its AI casts, the basic attack first.
    /// </summary>
    public uint[] Skills;
    /// <summary>
    /// Its base properties (MonsterProperty puts them into BASE).
    /// </summary>
    public float MaxHP;
    public float MaxMP;
    public float AtkFinal;
    public float Hit;
}
