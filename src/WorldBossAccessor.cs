using UnityEngine;

/// <summary>
/// The widgets of the world boss list. A boss row's labels are name, open hours, level needed and
/// time to entry; its button 0 enters the fight.
/// </summary>
public class WorldBossAccessor : UIAccessorBase
{
    public UITableEX m_BossTable;
}
