using UnityEngine;

/// <summary>
/// What the union screen shows of one union boss: its config ID and boss ID, whether it is still
/// locked, its model (path, scale, height offset), name, entry cost and recommended fight force.
/// </summary>
public class UnionBossUI
{
    public int id;
    public int bossID;
    public bool m_lock;
    public string modlePath;
    public Vector3 scale;
    public float Yoffset;
    public string name;
    public int needCost;
    public int recommondForce;
}
