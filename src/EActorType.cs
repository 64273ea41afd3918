/// <summary>
/// What an actor is: a player (local, remote or AI), a monster, a pet or a town NPC.
/// </summary>
public enum EActorType
{
    Player,
    Monster,
    Pet,
    Npc,
}
