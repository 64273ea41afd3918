// Engine stand-in: colliders and the hit record. Nothing collides; a collider holds its settings (the UI
// reads and sets them). Not the Unity engine itself.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }
}
