// Engine stand-in: Component, Behaviour and MonoBehaviour with the engine's messages. Not the Unity engine itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject == null ? null : m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject == null ? base.name : m_GameObject.name; }
            set
            {
                if (m_GameObject != null)
                {
                    m_GameObject.name = value;
                }
            }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public bool CompareTag(string t)
        {
            return m_GameObject.tag == t;
        }

        // The engine's shortcuts to the object's first component of a kind.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_GameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_GameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }

        internal override void DoDestroy()
        {
            if (m_Destroyed)
            {
                return;
            }
            // Destroying a Transform here takes its whole game object with it. Unity refuses and
            // logs an error instead.
            if (this is Transform)
            {
                m_GameObject.DoDestroy();
                return;
            }
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null)
            {
                mb.DestroyBehaviour();
            }
            m_Destroyed = true;
            if (m_GameObject != null)
            {
                m_GameObject.RemoveComponent(this);
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public virtual bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // A prefab asset's behaviours (not in the scene) are not.
        public bool isActiveAndEnabled
        {
            get { return m_Enabled && m_GameObject != null && m_GameObject.m_InScene && m_GameObject.activeInHierarchy; }
        }

        // The frame's work of an engine part (navigation agent, animation), run after Update.
        internal virtual void EngineUpdate()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnabledCalled;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<EngineLoop.InvokeEntry> m_Invokes = new List<EngineLoop.InvokeEntry>();

        public bool useGUILayout = true;

        public override bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (m_GameObject != null && m_GameObject.m_InScene)
                {
                    RefreshState(m_GameObject.activeInHierarchy);
                }
            }
        }

        // Awake once when first active, then OnEnable or OnDisable whenever the behaviour's activity changes.
        internal void RefreshState(bool goActive)
        {
            if (m_Destroyed || !goActive)
            {
                if (m_OnEnabledCalled)
                {
                    m_OnEnabledCalled = false;
                    EngineLoop.Message(this, "OnDisable");
                }
                if (!goActive)
                {
                    StopAllCoroutines();
                }
                return;
            }
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Register(this);
                EngineLoop.Message(this, "Awake");
            }
            if (m_Destroyed)
            {
                return;
            }
            bool want = m_Enabled && m_GameObject.activeInHierarchy;
            if (want && !m_OnEnabledCalled)
            {
                m_OnEnabledCalled = true;
                EngineLoop.Message(this, "OnEnable");
            }
            else if (!want && m_OnEnabledCalled)
            {
                m_OnEnabledCalled = false;
                EngineLoop.Message(this, "OnDisable");
            }
        }

        internal void DestroyBehaviour()
        {
            if (m_Destroyed)
            {
                return;
            }
            if (m_OnEnabledCalled)
            {
                m_OnEnabledCalled = false;
                EngineLoop.Message(this, "OnDisable");
            }
            StopAllCoroutines();
            m_Invokes.Clear();
            if (m_Awoken)
            {
                EngineLoop.Message(this, "OnDestroy");
            }
            m_Destroyed = true;
            EngineLoop.Unregister(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (m_GameObject == null || !m_GameObject.activeInHierarchy || m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine, null);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            System.Reflection.MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
            if (m_GameObject == null || !m_GameObject.activeInHierarchy || m_Destroyed)
            {
                return StartCoroutine(routine);
            }
            Coroutine co = new Coroutine(this, routine, methodName);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
            {
                if (co.m_MethodName == methodName)
                {
                    co.Stop();
                }
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
            {
                if (co.m_Routine == routine)
                {
                    co.Stop();
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
            {
                co.Stop();
            }
            m_Coroutines.Clear();
        }

        // ---- invokes ----

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_Invokes.Add(new EngineLoop.InvokeEntry(methodName, Time.time + time, repeatRate));
            EngineLoop.Register(this);
        }

        public void CancelInvoke()
        {
            m_Invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            m_Invokes.RemoveAll(i => i.m_Method == methodName);
        }

        public bool IsInvoking()
        {
            return m_Invokes.Count > 0;
        }

        public bool IsInvoking(string methodName)
        {
            return m_Invokes.Exists(i => i.m_Method == methodName);
        }
    }
}
