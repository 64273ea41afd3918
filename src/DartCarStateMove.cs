/// <summary>
/// The escort cart's move: it only goes along its path as the escort rules send it, and never uses a
/// skill.
/// </summary>
public class DartCarStateMove : ActorStateMove
{
    public DartCarStateMove(Monster owner)
        : base(owner)
    {
    }

    protected override void HandleOnRequestUseSkill(UseSkillParam param)
    {
    }
}
