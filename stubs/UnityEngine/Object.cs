// Engine stand-in: Object, the base of everything the engine owns. Not the Unity engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int ms_NextID = 1;
        int m_InstanceID = ms_NextID++;
        internal bool m_Destroyed;
        internal bool m_DestroyQueued;
        string m_Name = string.Empty;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && ReferenceEquals(o, null))
            {
                return false;
            }
            return this == o;
        }

        static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.m_Destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return IsAlive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null))
            {
                return !IsAlive(b);
            }
            if (ReferenceEquals(b, null))
            {
                return !IsAlive(a);
            }
            return false;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // ---- destruction ----

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj) || obj.m_DestroyQueued)
            {
                return;
            }
            obj.m_DestroyQueued = true;
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// allowDestroyingAssets is ignored, and any live object is marked destroyed at once. Unity
        /// gives an error and keeps an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsAlive(obj))
            {
                obj.DoDestroy();
            }
        }

        internal virtual void DoDestroy()
        {
            m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.m_DontDestroyOnLoad = true;
            }
        }

        // ---- finding ----

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in GameObject.ms_SceneObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsAssignableFrom(typeof(GameObject)))
                {
                    result.Add(go);
                }
                foreach (Component c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        result.Add(c);
                    }
                }
            }
            // The array is of the type asked for, as the engine's is (callers cast it).
            Object[] typed = (Object[])Array.CreateInstance(type, result.Count);
            result.CopyTo(typed);
            return typed;
        }

        // ---- instantiation ----

        public static Object Instantiate(Object original)
        {
            return CloneObject(original, null, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return CloneObject(original, position, rotation, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return CloneObject(original, null, null, parent);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)CloneObject(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)CloneObject(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)CloneObject(original, null, null, parent);
        }

        static Object CloneObject(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcGo == null && srcComp != null)
            {
                srcGo = srcComp.gameObject;
            }
            if (srcGo == null)
            {
                // MemberwiseClone copies every field shallowly, serialized or not. Unity's
                // Instantiate of a non-scene object copies only serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_InstanceID = ms_NextID++;
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = GameObject.CloneHierarchy(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
            }
            if (rotation.HasValue)
            {
                clone.transform.rotation = rotation.Value;
            }
            clone.EnterScene();
            if (srcComp != null)
            {
                return map[srcComp];
            }
            return clone;
        }

        // The engine copies serialized fields (public, or marked SerializeField); references into the
        // cloned hierarchy are pointed at the clones.
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array arr = value as Array;
            if (arr != null)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(arr.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // Any other value goes across as the same reference, so the original and the clone
            // share it. This covers instances of [Serializable] classes, plain objects inside
            // lists, and fields Unity never serializes, such as a Dictionary. Unity copies
            // serializable class fields by value, so its clone gets its own instances.
            return value;
        }
    }
}
