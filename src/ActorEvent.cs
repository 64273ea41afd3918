using UnityEngine;

/// <summary>
/// An actor's own event hub: its input handler asks for moves and skills, the network feeds in the
/// synchronised moves, skills and hurts, and the actor's states and the sync sender listen.
/// </summary>
public class ActorEvent
{
    public delegate void RequestMoveHandler(Vector3 direction, float fSpeed);
    public event RequestMoveHandler OnRequestMove;

    public delegate void RequestMoveTargetHandler(Vector3 target, float fSpeed, int iEventID);
    public event RequestMoveTargetHandler OnRequestMoveTarget;

    public delegate void RequestStopHandler();
    public event RequestStopHandler OnRequestStop;

    public delegate void RequestUseSkillHandler(UseSkillParam param);
    public event RequestUseSkillHandler OnRequestUseSkill;

    public delegate void RequestSyncMoveHandler();
    public event RequestSyncMoveHandler OnRequestSyncMove;

    public delegate void SkillInUseHandler(uint uiSkill, uint uiSection);
    public event SkillInUseHandler OnSkillInUse;

    public delegate void BreakSkillHandler(uint uiSkillID);
    public event BreakSkillHandler OnBreakSkill;

    public delegate void SyncMoveHandler(Vector3 pos, float fYaw, float fSpeed);
    public event SyncMoveHandler OnSyncMove;

    public delegate void SyncUseSkillHandler(uint uiSkillID, uint uiSection, Vector3 pos, float fYaw);
    public event SyncUseSkillHandler OnSyncUseSkill;

    public delegate void SyncHurtInfoHandler(Actor attacker, int iDamage, uint uiHP, EHitState eHitState, Quaternion hitRot, int iFlag);
    public event SyncHurtInfoHandler OnSyncHurtInfo;

    /// <summary>
    /// Walk in a direction at a speed; a zero direction stops.
    /// </summary>
    public void RequestMove(Vector3 direction, float fSpeed)
    {
        if (OnRequestMove != null)
        {
            OnRequestMove(direction, fSpeed);
        }
    }

    /// <summary>
    /// Walk to a point along the navmesh; on arrival the custom event iEventID is raised (-1: none).
    /// </summary>
    public void RequestMoveToTarget(Vector3 target, float fSpeed, int iEventID)
    {
        if (OnRequestMoveTarget != null)
        {
            OnRequestMoveTarget(target, fSpeed, iEventID);
        }
    }

    public void RequestStop()
    {
        if (OnRequestStop != null)
        {
            OnRequestStop();
        }
    }

    public void RequestUseSkill(UseSkillParam param)
    {
        if (OnRequestUseSkill != null)
        {
            OnRequestUseSkill(param);
        }
    }

    /// <summary>
    /// Asks the sync sender to send the actor's position at once.
    /// </summary>
    public void RequestSyncMove()
    {
        if (OnRequestSyncMove != null)
        {
            OnRequestSyncMove();
        }
    }

    /// <summary>
    /// Raised by the skill state when a skill (section) starts.
    /// </summary>
    public void SkillInUse(uint uiSkill, uint uiSection)
    {
        if (OnSkillInUse != null)
        {
            OnSkillInUse(uiSkill, uiSection);
        }
    }

    /// <summary>
    /// The server refused the skill: the skill state stops it.
    /// </summary>
    public void BreakSkill(uint uiSkillID)
    {
        if (OnBreakSkill != null)
        {
            OnBreakSkill(uiSkillID);
        }
    }

    public void SyncMove(Vector3 pos, float fYaw, float fSpeed)
    {
        if (OnSyncMove != null)
        {
            OnSyncMove(pos, fYaw, fSpeed);
        }
    }

    public void SyncUseSkill(uint uiSkillID, uint uiSection, Vector3 pos, float fYaw)
    {
        if (OnSyncUseSkill != null)
        {
            OnSyncUseSkill(uiSkillID, uiSection, pos, fYaw);
        }
    }

    public void SyncHurtInfo(Actor attacker, int iDamage, uint uiHP, EHitState eHitState, Quaternion hitRot, int iFlag)
    {
        if (OnSyncHurtInfo != null)
        {
            OnSyncHurtInfo(attacker, iDamage, uiHP, eHitState, hitRot, iFlag);
        }
    }
}
