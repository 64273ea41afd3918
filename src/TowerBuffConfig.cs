/// <summary>
/// Holds one tower buff row: up to three buff IDs, each paired with a rate that
/// TowerBuffConfigManager stores as a fraction, plus an integer cost.
/// </summary>
public class TowerBuffConfig
{
    public uint ID
    {
        get;
        set;
    }

    public int Buff1
    {
        get;
        set;
    }

    public float Rate1
    {
        get;
        set;
    }

    public int Buff2
    {
        get;
        set;
    }

    public float Rate2
    {
        get;
        set;
    }

    public int Buff3
    {
        get;
        set;
    }

    public float Rate3
    {
        get;
        set;
    }
    public int Cost
    {
        get;
        set;
    }

}
