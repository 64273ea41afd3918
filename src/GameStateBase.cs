/// <summary>
/// Lists the top-level game states; GameStateBase gives no-op IState hooks, and each subclass must
/// report its own state.
/// </summary>
public enum EGameState
{
	InitializeState,
	WelcomeState,
	ChooseRoleState,
	CreateRoleState,
	Loading,
	City,
	Play,
}

public abstract class GameStateBase : IState
{
	public abstract EGameState GetGameState();

	#region IState interface methods

	public virtual void OnEnter(object param = null)
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnExit()
	{
	}

	#endregion
}
