/*
 * Keeps this arrow at the local player's position every frame and turns it toward a monster's
 * transform or a fixed world position, whichever the last PointTo call chose. Start registers the
 * object as the static instance and OnDestroy clears it. The arrow destroys itself when there is
 * no local player or when the monster target is gone.
 */
using UnityEngine;

public class GuideArrow : MonoBehaviour
{
    public enum EPointType
    {
        Unknow = -1,
        Monster = 0,
        Position = 1,
    }

    private static GuideArrow ms_Instance = null;

    /// <summary>
    /// Starts as Monster, the enum's zero value, not Unknow. Until a PointTo call sets a target,
    /// Update sees a null monster and destroys the arrow.
    /// </summary>
    EPointType m_eType;
    Transform m_PointMonster;

    Vector3 m_PointPosition;

    Transform m_Transform;

    public static GuideArrow Instance()
    {
        return ms_Instance;
    }

    public void PointToMonster(Transform t)
    {
        m_eType = EPointType.Monster;
        m_PointMonster = t;
    }

    public void PointToPosition(Vector3 pos)
    {
        m_eType = EPointType.Position;
        m_PointPosition = pos;
    }

    void Start()
    {
        ms_Instance = this;
        m_Transform = transform;
    }

    void OnDestroy()
    {
        ms_Instance = null;
    }

    void Update()
    {
        LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
        if (localPlayer == null)
        {
            GameObject.Destroy(gameObject);
            return;
        }

        m_Transform.position = localPlayer.Position;

        Vector3 targetPosition = Vector3.zero;
        switch (m_eType)
        {
            case EPointType.Monster:
                if (m_PointMonster == null)
                {
                    // The whole arrow object is destroyed here, removing it from the scene.
                    GameObject.Destroy(gameObject);
                    return;
                }
                targetPosition = m_PointMonster.position;
                break;

            case EPointType.Position:
                targetPosition = m_PointPosition;
                break;

            default:
                return;
        }
        Vector3 forward = targetPosition - m_Transform.position;
        forward.Normalize();
        m_Transform.rotation = Quaternion.LookRotation(forward);
    }
}
