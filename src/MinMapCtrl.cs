using UnityEngine;

/// <summary>
/// The battle minimap's marks of the actors (MainBattleUI).
/// </summary>
public class MinMapCtrl : MonoBehaviour
{
    /// <summary>
    /// The mark an actor gets: a teammate, a monster or a boss.
    /// </summary>
    public enum E_Actor_Type
    {
        Team,
        Moster,
        Boss,
    }
}
