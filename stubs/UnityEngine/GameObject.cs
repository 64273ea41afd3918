// Engine stand-in: GameObject, its components and its life in the scene. Not the Unity engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        // Every live GameObject of the scene (not the prefab assets), in creation order.
        internal static readonly List<GameObject> ms_SceneObjects = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        // inScene false makes a prefab asset: it is not updated and runs no messages until instantiated.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (inScene)
            {
                m_InScene = true;
                ms_SceneObjects.Add(this);
            }
        }

        public static GameObject CreateAsset(string name)
        {
            return new GameObject(name, false);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return !m_Destroyed;
            }
        }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        public bool isStatic { get; set; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public bool CompareTag(string t)
        {
            // This is a plain string comparison, so a tag that is not defined just gives false
            // here, while Unity reports an error for it.
            return tag == t;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive && m_InScene)
            {
                m_Transform.ForEachInHierarchy(go => go.RefreshActivation());
            }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                t.gameObject.SetActive(state);
            }
        }

        // Runs Awake, OnEnable or OnDisable on each behaviour as the hierarchy's activity now asks.
        internal void RefreshActivation()
        {
            if (!m_InScene || m_Destroyed)
            {
                return;
            }
            bool active = activeInHierarchy;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    mb.RefreshState(active);
                }
            }
        }

        // Puts a prefab clone into the scene and wakes its behaviours.
        internal void EnterScene()
        {
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                GameObject go = t.m_GameObject;
                if (!go.m_InScene)
                {
                    go.m_InScene = true;
                    ms_SceneObjects.Add(go);
                }
            }
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                t.m_GameObject.RefreshActivation();
            }
        }

        internal static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_Transform.m_LocalPosition = src.m_Transform.m_LocalPosition;
            go.m_Transform.m_LocalRotation = src.m_Transform.m_LocalRotation;
            go.m_Transform.m_LocalScale = src.m_Transform.m_LocalScale;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                MonoBehaviour mb = copy as MonoBehaviour;
                if (mb != null)
                {
                    mb.m_Enabled = ((MonoBehaviour)c).m_Enabled;
                }
                else if (copy is Behaviour)
                {
                    ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                }
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject childCopy = CloneHierarchy(child.m_GameObject, map);
                childCopy.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return go;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && GetComponent(t) == null)
                    {
                        AddComponent(t);
                    }
                }
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && m_InScene)
            {
                mb.RefreshState(activeInHierarchy);
            }
            return c;
        }

        public Component AddComponent(string className)
        {
            Type t = EngineLoop.FindType(className);
            return t == null ? null : AddComponent(t);
        }

        internal void RemoveComponent(Component c)
        {
            m_Components.Remove(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (c.GetType().Name == type && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    result.Add((T)(object)c);
                }
            }
            return result.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy)
                {
                    continue;
                }
                Component c = t.m_GameObject.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                if (includeInactive || t.m_GameObject.activeInHierarchy)
                {
                    result.AddRange(t.m_GameObject.GetComponents<T>());
                }
            }
            return result.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> result = new List<Component>();
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                if (includeInactive || t.m_GameObject.activeInHierarchy)
                {
                    result.AddRange(t.m_GameObject.GetComponents(type));
                }
            }
            return result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too, while Unity's GetComponentInParent without
            // includeInactive skips components on inactive objects.
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T c = t.m_GameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            // includeInactive is ignored here, so inactive parents are always included, while
            // Unity leaves them out unless includeInactive is true.
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                result.AddRange(t.m_GameObject.GetComponents<T>());
            }
            return result.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                if (t.m_GameObject.activeInHierarchy)
                {
                    received |= t.m_GameObject.Deliver(methodName, parameter);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                received |= t.m_GameObject.Deliver(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
            }
        }

        // Calls the named method, public or private, on every behaviour of this object.
        bool Deliver(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                System.Reflection.MethodInfo m = EngineLoop.FindMethod(c.GetType(), methodName, value);
                if (m == null)
                {
                    continue;
                }
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                object ret = EngineLoop.Call(mb, m, args);
                if (ret is System.Collections.IEnumerator)
                {
                    mb.StartCoroutine((System.Collections.IEnumerator)ret);
                }
            }
            return received;
        }

        // ---- finding ----

        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            foreach (GameObject go in ms_SceneObjects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy || (name.StartsWith("/") && go.transform.parent != null))
                {
                    continue;
                }
                if (path.Contains("/") ? go.transform.HasPathSuffix(path) : go.name == path)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just gives an empty array here, while Unity throws for it.
            return ms_SceneObjects.FindAll(go => !go.m_Destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
        }

        // ---- destruction ----

        internal override void DoDestroy()
        {
            if (m_Destroyed)
            {
                return;
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.m_GameObject.DoDestroy();
            }
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    mb.DestroyBehaviour();
                }
            }
            foreach (Component c in m_Components)
            {
                c.m_Destroyed = true;
            }
            if (m_Transform.m_Parent != null)
            {
                m_Transform.m_Parent.m_Children.Remove(m_Transform);
                m_Transform.m_Parent = null;
            }
            m_Destroyed = true;
            ms_SceneObjects.Remove(this);
        }
    }
}
