// Engine stand-in: colliders, the hit record, layers and trigger contacts. Nothing collides; a collider
// holds its settings (the UI reads and sets them), and a character controller that overlaps a trigger
// collider gets, with the trigger, OnTriggerEnter, OnTriggerStay and OnTriggerExit after FixedUpdate,
// as the engine sends them to a moving body. Not the Unity engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each touchable character controller is paired with each touchable trigger on another object
    /// whose boxes overlap, and each pair is compared with the last step's pairs to send Enter,
    /// Stay or Exit to both objects.
    /// </summary>
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool isTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // The world box around the collider's local box.
        public Bounds bounds
        {
            get
            {
                Vector3 c;
                Vector3 half;
                LocalBox(out c, out half);
                Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                    b.Encapsulate(transform.TransformPoint(c + corner));
                }
                return b;
            }
        }

        internal virtual void LocalBox(out Vector3 center, out Vector3 half)
        {
            center = Vector3.zero;
            half = Vector3.zero;
        }

        internal bool Touchable
        {
            get { return !m_Destroyed && m_Enabled && gameObject.m_InScene && gameObject.activeInHierarchy; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override void LocalBox(out Vector3 c, out Vector3 half)
        {
            c = center;
            half = size * 0.5f;
        }
    }

    // Moves its object by what it is asked; nothing stands in its way.
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        internal override void LocalBox(out Vector3 c, out Vector3 half)
        {
            c = center;
            half = new Vector3(radius, Mathf.Max(height * 0.5f, radius), radius);
        }

        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public struct LayerMask
    {
        static readonly string[] ms_BuiltinLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        // Only the engine's own layers have names here; the project's layer settings are not part of the
        // stand-in, so any other name is unknown (-1).
        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(ms_BuiltinLayers, layerName);
        }
    }

    public static class Physics
    {
        struct Contact
        {
            internal Collider m_Body;
            internal Collider m_Trigger;
        }

        static List<Contact> ms_Contacts = new List<Contact>();

        internal static void Step()
        {
            List<Collider> bodies = new List<Collider>();
            List<Collider> triggers = new List<Collider>();
            foreach (GameObject go in GameObject.ms_SceneObjects.ToArray())
            {
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.Touchable)
                    {
                        continue;
                    }
                    if (c is CharacterController)
                    {
                        bodies.Add(c);
                    }
                    if (c.isTrigger)
                    {
                        triggers.Add(c);
                    }
                }
            }
            List<Contact> now = new List<Contact>();
            foreach (Collider body in bodies)
            {
                foreach (Collider trigger in triggers)
                {
                    // Overlap is tested only on world-aligned bounding boxes, so a controller's
                    // capsule or a rotated box counts as touching wherever its box meets the
                    // trigger's box, unlike Unity, which tests the real shapes.
                    if (body != trigger && body.gameObject != trigger.gameObject && body.bounds.Intersects(trigger.bounds))
                    {
                        now.Add(new Contact { m_Body = body, m_Trigger = trigger });
                    }
                }
            }
            List<Contact> before = ms_Contacts;
            ms_Contacts = now;
            foreach (Contact c in before)
            {
                if (!now.Contains(c) && c.m_Body.Touchable && c.m_Trigger.Touchable)
                {
                    Send(c, "OnTriggerExit");
                }
            }
            foreach (Contact c in now)
            {
                Send(c, before.Contains(c) ? "OnTriggerStay" : "OnTriggerEnter");
            }
        }

        static void Send(Contact c, string message)
        {
            if (c.m_Trigger.Touchable && c.m_Body.Touchable)
            {
                c.m_Trigger.gameObject.SendMessage(message, c.m_Body, SendMessageOptions.DontRequireReceiver);
            }
            if (c.m_Trigger.Touchable && c.m_Body.Touchable)
            {
                c.m_Body.gameObject.SendMessage(message, c.m_Trigger, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static void Reset()
        {
            ms_Contacts.Clear();
        }
    }
}
