using UnityEngine;

/// <summary>
/// What drives an actor: the player's stick and buttons, the AI, or the network. Each frame the
/// actor calls Update, and the handler turns its input into requests on the actor's ActorEvent.
/// </summary>
public abstract class InputHandler
{
    protected ActorEvent m_ActorEvent;

    public InputHandler(ActorEvent actorEvent)
    {
        m_ActorEvent = actorEvent;
    }

    public abstract void Update();

    public abstract Vector3 GetInputDirection();

    public abstract void SetPause(bool bPause);

    public abstract bool IsPaused();

    public abstract void Reset();
}
