// Engine stand-in: navigation. The navigation mesh is one open plane at height 0, all of it in the
// first (walkable) area: a point samples to the point of the plane under or over it, and every path is
// the straight line between its ends. Not the Unity engine itself.
namespace UnityEngine
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, HighQualityObstacleAvoidance = 4 }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners
        {
            get { return (Vector3[])m_Corners.Clone(); }
        }

        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // The walkable area is area 0, so a mask without its bit finds nothing.
        static bool Walkable(int areaMask)
        {
            return (areaMask & 1) != 0;
        }

        internal static Vector3 OnPlane(Vector3 p)
        {
            return new Vector3(p.x, 0f, p.z);
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            if (!Walkable(areaMask) || Mathf.Abs(sourcePosition.y) > maxDistance)
            {
                return false;
            }
            hit.position = OnPlane(sourcePosition);
            return true;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.ClearCorners();
            if (!Walkable(areaMask))
            {
                return false;
            }
            path.m_Corners = new Vector3[] { OnPlane(sourcePosition), OnPlane(targetPosition) };
            return true;
        }
    }

    // Walks its object along the plane toward the destination at its speed, facing the way it goes,
    // once per frame after Update.
    public class NavMeshAgent : Behaviour
    {
        bool m_HasPath;
        bool m_Stopped;
        Vector3 m_Destination;

        public float speed = 3.5f;
        public int avoidancePriority = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;

        public NavMeshAgent()
        {
            EngineLoop.AddEnginePart(this);
        }

        // A disabled agent loses its path, as the engine's does.
        public override bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (!value)
                {
                    m_HasPath = false;
                }
            }
        }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        public NavMeshPathStatus pathStatus
        {
            get { return NavMeshPathStatus.PathComplete; }
        }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(NavMesh.OnPlane(transform.position), m_Destination) : 0f; }
        }

        bool Placed(string call)
        {
            if (isActiveAndEnabled)
            {
                return true;
            }
            Debug.LogError("\"" + call + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        public bool SetDestination(Vector3 target)
        {
            if (!Placed("SetDestination"))
            {
                return false;
            }
            m_Destination = NavMesh.OnPlane(target);
            m_HasPath = true;
            return true;
        }

        public void Stop()
        {
            m_Stopped = true;
        }

        public void Resume()
        {
            m_Stopped = false;
        }

        public void ResetPath()
        {
            m_HasPath = false;
        }

        public void Move(Vector3 offset)
        {
            if (Placed("Move"))
            {
                transform.position = NavMesh.OnPlane(transform.position + offset);
            }
        }

        internal override void EngineUpdate()
        {
            if (!m_HasPath || m_Stopped)
            {
                return;
            }
            Vector3 from = NavMesh.OnPlane(transform.position);
            Vector3 to = Vector3.MoveTowards(from, m_Destination, speed * Time.deltaTime);
            if (to != from)
            {
                transform.rotation = Quaternion.LookRotation(to - from);
            }
            transform.position = to;
        }
    }
}
