using UnityEngine;
using System.Collections;

/// <summary>
/// The running level: its config, its logic (run by a Reactor on this object once the level states see
/// the level started), the blackboard that logic and the level rules share,
/// the region the players have reached, and the camera and level-object helpers the rules call.
/// LevelStarter adds it to the level object.
/// </summary>
public class _Level : MonoBehaviour
{
    public enum EValueType
    {
        Bool,
        Int,
        Float,
        String,
    }

    /// <summary>
    /// The phase of the world-boss fight, which the level logic reads.
    /// </summary>
    public enum EWorldBossEvent
    {
        Battle,
        Question,
        Judge,
    }

    private static _Level ms_Instance;

    public LevelConfig Config;

    /// <summary>
    /// Set when the level's logic has spawned its monsters by itself, so they are not spawned again.
    /// </summary>
    public bool m_bAutoMonsterSpawned;

    private BlackBoard m_BlackBoard = new BlackBoard();
    private Reactor m_Reactor;
    private int m_iCurrentRegion;

    public static _Level Instance()
    {
        return ms_Instance;
    }

    public LevelConfig LevelCfg
    {
        get { return Config; }
    }

    public BlackBoard BlackBoard
    {
        get { return m_BlackBoard; }
    }

    /// <summary>
    /// Set once the level's Start has run; the level states then start its logic.
    /// </summary>
    public bool IsStartCall
    {
        get;
        private set;
    }

    public EWorldBossEvent WorldBossEvent
    {
        get;
        set;
    }

    void Awake()
    {
        ms_Instance = this;
    }

    void Start()
    {
        IsStartCall = true;
    }

    void OnDestroy()
    {
        if (ms_Instance == this)
        {
            ms_Instance = null;
        }
        GamePlayEvent.Instance().OnRegionEndRst -= HandleOnRegionEndRst;
    }

    /// <summary>
    /// Starts the level's logic; it runs only on the client that drives the level (see
    /// OnSetAIController).
    /// </summary>
    public void RunReactor()
    {
        if (m_Reactor == null)
        {
            m_Reactor = gameObject.AddComponent<Reactor>();
            GamePlayEvent.Instance().OnRegionEndRst += HandleOnRegionEndRst;
        }
        m_Reactor.enabled = true;
        m_Reactor.logicPause = GameInfo.Instance().IsServerControl && !GameInfo.Instance().AIController;
    }

    public void StopReactor()
    {
        if (m_Reactor != null)
        {
            m_Reactor.Stop();
        }
    }

    /// <summary>
    /// In a server-controlled level only the AI controller runs the level's logic; the others follow
    /// its events.
    /// </summary>
    public void OnSetAIController(bool bAIController)
    {
        if (m_Reactor != null && GameInfo.Instance().IsServerControl)
        {
            m_Reactor.logicPause = !bAIController;
        }
    }

    /// <summary>
    /// The region the players have reached: it moves on when the server accepts the end of the
    /// current one.
    /// </summary>
    public int GetCurrentRegion()
    {
        return m_iCurrentRegion;
    }

    void HandleOnRegionEndRst(bool bSucceed, int iRegion)
    {
        if (bSucceed && iRegion >= m_iCurrentRegion)
        {
            m_iCurrentRegion = iRegion + 1;
        }
    }

    public bool HaveValue(EValueType eType, string strName)
    {
        switch (eType)
        {
            case EValueType.Bool:
                return m_BlackBoard.HaveBoolValue(strName);
            case EValueType.Int:
                return m_BlackBoard.HaveIntValue(strName);
            case EValueType.Float:
                return m_BlackBoard.HaveFloatValue(strName);
        }
        return m_BlackBoard.HaveStringValue(strName);
    }

    /// <summary>
    /// Puts a flag on the blackboard from the next frame on, after the level logic's current step.
    /// </summary>
    public IEnumerator AddBoolValue(string strName, bool bValue)
    {
        yield return null;
        m_BlackBoard.AddBoolValue(strName, bValue);
    }

    /// <summary>
    /// Removes the level's monsters spawned with the mark (the walls and guards a level opens up).
    /// </summary>
    public IEnumerator RemoveGameObject(int iMark)
    {
        yield return new WaitForEndOfFrame();
        foreach (Monster monster in new System.Collections.Generic.List<Monster>(ActorManager.Instance().Monsters.Values))
        {
            if (monster.Mark == iMark)
            {
                ActorManager.Instance().RemoveMonster(monster.ID);
            }
        }
    }

    /// <summary>
    /// Removes a named level object.
    /// </summary>
    public IEnumerator RemoveGameObjectByName(string strName)
    {
        yield return new WaitForEndOfFrame();
        GameObject go = LevelObjectManager.Find(strName);
        if (go != null)
        {
            LevelObjectManager.Remove(go);
            Destroy(go);
        }
    }

    /// <summary>
    /// Points the main camera at the target from the offset, blending over fInterpolateTime seconds.
    /// </summary>
    public void SetCameraTarget(Transform target, Vector3 offset, float fInterpolateTime)
    {
        TargetFollowCamera cam = Camera.main != null ? Camera.main.GetComponent<TargetFollowCamera>() : null;
        if (cam != null)
        {
            cam.SetTarget(target, offset, fInterpolateTime);
        }
    }

    /// <summary>
    /// Brings the camera back to the local player, from the given offset, once the current frame ends.
    /// </summary>
    public IEnumerator CameraFocusToLocalPlayerWithOffset(float fInterpolateTime, float x, float y, float z)
    {
        yield return new WaitForEndOfFrame();
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player != null)
        {
            SetCameraTarget(player.CamFocus, new Vector3(x, y, z), fInterpolateTime);
        }
    }
}
