/// <summary>
/// Which actors this client runs: its own hero and whatever it steers (pets, clones, AI players),
/// their pets, and the monsters unless the server runs the level. Only those have their skills,
/// targets and hits worked out here; the rest come from the server.
/// </summary>
public static class AIHelper
{
    public static bool ShouldHandleUseSkill(Actor actor)
    {
        return _IsHandledHere(actor);
    }

    public static bool ShouldHandleEnemySelect(Actor actor)
    {
        return _IsHandledHere(actor);
    }

    /// <summary>
    /// The hit is worked out here when the attacker is run here (a hit with no attacker, when the
    /// defender is).
    /// </summary>
    public static bool ShouldHandleHurtInfo(Actor attacker, Actor defender)
    {
        return attacker != null ? _IsHandledHere(attacker) : _IsHandledHere(defender);
    }

    /// <summary>
    /// A hit worked out here is reported, unless the attacker is only for show.
    /// </summary>
    public static bool ShouldSendHurtInfo(Actor attacker, Actor defender)
    {
        return ShouldHandleHurtInfo(attacker, defender) && (attacker == null || !attacker.OnlyForPerform);
    }

    private static bool _IsHandledHere(Actor actor)
    {
        if (actor == null)
        {
            return false;
        }
        if (actor.LocalControl)
        {
            return true;
        }
        if (actor.ActorType == EActorType.Monster)
        {
            return !GameInfo.Instance().IsServerControl;
        }
        Pet pet = actor as Pet;
        return pet != null && pet.Master != null && pet.Master.LocalControl;
    }
}
