using UnityEngine;

/// <summary>
/// A player's model shown in a menu (ranking, trial of the brave, wing preview): made from the job's
/// actor (an empty object when its model is not loaded), it goes to the menu through GUIGlobalEvent.CreateRoleModle with the id the menu gave.
/// </summary>
public class RoleDisplay
{
    private Actor m_Actor;

    public Actor Actor
    {
        get { return m_Actor; }
    }

    public void CreateActor(int iJobID, ulong uiDisplayID, RoleDisplayConfig cfg, RoleUI.DisplayType eType)
    {
        DeleteRoleModel();
        JobConfig jobCfg = JobConfigManager.Instance().GetJobConfigFromCSV(iJobID);
        ActorConfig actorCfg = jobCfg != null ? ActorConfigManager.Instance().GetActorConfig(jobCfg.ActorCfgID) : null;
        if (actorCfg == null)
        {
            Logger.LogWarning("RoleDisplay: no actor for job " + iJobID);
            return;
        }
        Object pref = PrefabCache.Instance().LoadPrefab(actorCfg.Prefab);
        GameObject go = pref != null ? Object.Instantiate(pref) as GameObject : new GameObject();
        go.transform.position = cfg.position;
        m_Actor = go.AddComponent<Actor>();
        m_Actor.ActorCfg = actorCfg;
        m_Actor.PlayerType = EPlayerType.LocalUI;
        GUIGlobalEvent.Instance().CreateRoleModle(eType, uiDisplayID, go);
    }

    public void DeleteRoleModel()
    {
        if (m_Actor != null)
        {
            Object.Destroy(m_Actor.gameObject);
        }
        m_Actor = null;
    }

    public void Clear()
    {
        DeleteRoleModel();
    }
}
