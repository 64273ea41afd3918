using UnityEngine;

/// <summary>
/// Auto-fight with the stick still live: the player's own input runs first, and while the stick is
/// idle the AI fights (the manual handler, set to hybrid, drops its idle moves so they do not stop
/// the AI's).
/// </summary>
public class HybridInputHandler : InputHandler
{
    public LocalInputHandler m_InputHandler;
    public AIInputHandler m_AI;

    public HybridInputHandler(ActorEvent actorEvent)
        : base(actorEvent)
    {
    }

    public override void Update()
    {
        m_InputHandler.Update();
        if (m_InputHandler.GetInputDirection() == Vector3.zero)
        {
            m_AI.Update();
        }
        else
        {
            m_AI.Reset();
        }
    }

    public override Vector3 GetInputDirection()
    {
        Vector3 dir = m_InputHandler.GetInputDirection();
        return dir != Vector3.zero ? dir : m_AI.GetInputDirection();
    }

    public override void SetPause(bool bPause)
    {
        m_InputHandler.SetPause(bPause);
        m_AI.SetPause(bPause);
    }

    public override bool IsPaused()
    {
        return m_InputHandler.IsPaused() && m_AI.IsPaused();
    }

    public override void Reset()
    {
        m_InputHandler.Reset();
        m_AI.Reset();
    }
}
