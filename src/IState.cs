/// <summary>
/// A state of a state machine: the game's top-level states and the actors' states.
/// </summary>
public interface IState
{
    void OnEnter(object param);

    void Update();

    void OnExit();
}
