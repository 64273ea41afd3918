// Engine stand-in: views, the prefabs of the UI, loaded by Resources.Load from text files
// Assets/Resources/<path>.view. Not the Unity engine itself.
//
// A view names the objects of the prefab and their components, one object a line, indented two spaces
// a level below its parent (the first line is the root); a name starting with '-' makes the object
// inactive:
//
//     MenuMSGBox: UIPanel MSGBoxUIAccessor
//       m_MessageConfirmBtn = ConfirmBtn
//       ConfirmBtn: UIButton BoxCollider
//
// A line "field = Path, Path..." under an object sets a reference field of its components to the
// objects at those paths below it ('.' is the object itself; a path that names no object makes one),
// a [HideInInspector] field too (the prefab saves it, though the editor does not show it);
// "field = value" sets a number, text or enum field, "field = x, y, z" a Vector3 field; "tag = Name"
// sets the object's tag and "position = x, y, z" its place below its parent; "field =" leaves a
// reference field empty (None, as the editor shows it). A reference field (GameObject, Transform or a
// component) that the view leaves unnamed gets a blank child named after the field, holding a
// component of the field's type, as the editor's wiring would give it; an array or list field left
// unnamed gets an empty one, and a field of a plain [Serializable] class its default values. Lines
// starting with '#' are comments. The art stays blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Views
    {
        static readonly Dictionary<string, Type> ms_Types = new Dictionary<string, Type>();

        [ModuleInitializer]
        internal static void Register()
        {
            Resources.Loaders.Add(Load);
        }

        static Object Load(string path, Type type)
        {
            string file = Path.Combine(Resources.Root, path.Replace('\\', '/')) + ".view";
            if (!File.Exists(file))
            {
                return null;
            }
            GameObject root = Build(File.ReadAllLines(file));
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return root;
            }
            return typeof(Component).IsAssignableFrom(type) ? root.GetComponent(type) : null;
        }

        static GameObject Build(string[] lines)
        {
            List<GameObject> levels = new List<GameObject>();
            List<Component> declared = new List<Component>();
            List<KeyValuePair<GameObject, string>> fields = new List<KeyValuePair<GameObject, string>>();
            GameObject root = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int level = (raw.Length - raw.TrimStart().Length) / 2;
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    fields.Add(new KeyValuePair<GameObject, string>(levels[level - 1], line));
                    continue;
                }
                int colon = line.IndexOf(':');
                string name = colon < 0 ? line : line.Substring(0, colon).Trim();
                GameObject go = GameObject.CreateAsset(name.TrimStart('-'));
                go.m_ActiveSelf = !name.StartsWith("-");
                if (level == 0)
                {
                    root = go;
                }
                else
                {
                    go.transform.SetParent(levels[level - 1].transform, false);
                }
                levels.RemoveRange(level, levels.Count - level);
                levels.Add(go);
                if (colon >= 0)
                {
                    foreach (string typeName in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        declared.Add(go.AddComponent(FindType(typeName)));
                    }
                }
            }
            HashSet<string> named = new HashSet<string>();
            foreach (KeyValuePair<GameObject, string> pair in fields)
            {
                int eq = pair.Value.IndexOf('=');
                string field = pair.Value.Substring(0, eq).Trim();
                string value = pair.Value.Substring(eq + 1);
                if (value.Trim().Length > 0)
                {
                    SetField(pair.Key, field, value.Split(','));
                }
                named.Add(pair.Key.GetInstanceID() + ":" + field);
            }
            foreach (Component c in declared)
            {
                foreach (FieldInfo f in ReferenceFields(c.GetType()))
                {
                    if (!named.Contains(c.gameObject.GetInstanceID() + ":" + f.Name) && IsNull(f.GetValue(c)))
                    {
                        f.SetValue(c, IsList(f.FieldType) ? Empty(f.FieldType) : Placeholder(c.gameObject, f.Name, f.FieldType));
                    }
                }
                // A field of a plain serializable class holds its default values, as the editor saves it.
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    Type t = f.FieldType;
                    if (t.IsClass && t.IsSerializable && !t.IsGenericType && !typeof(Object).IsAssignableFrom(t) && !IsList(t) && t != typeof(string)
                        && t.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) == null)
                    {
                        f.SetValue(c, Activator.CreateInstance(t));
                    }
                }
            }
            return root;
        }

        // A component type by name, in the global namespace or the engine's, in any assembly of the
        // program (those not loaded yet included).
        static Type FindType(string name)
        {
            Type found;
            if (ms_Types.TryGetValue(name, out found))
            {
                return found;
            }
            Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            HashSet<string> seen = new HashSet<string>();
            while (queue.Count > 0)
            {
                Assembly a = queue.Dequeue();
                if (!seen.Add(a.FullName))
                {
                    continue;
                }
                found = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
                if (found != null)
                {
                    ms_Types[name] = found;
                    return found;
                }
                foreach (AssemblyName reference in a.GetReferencedAssemblies())
                {
                    if (!seen.Contains(reference.FullName))
                    {
                        queue.Enqueue(Assembly.Load(reference));
                    }
                }
            }
            throw new ArgumentException("View names an unknown component: " + name);
        }

        // The fields the editor shows and wires: public or [SerializeField], not hidden, of the behaviour's own types.
        static IEnumerable<FieldInfo> ReferenceFields(Type type)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                if (IsReference(ElementType(f.FieldType)))
                {
                    yield return f;
                }
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type, bool hidden = false)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && (hidden || !f.IsDefined(typeof(HideInInspector), false))
                        && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                    {
                        yield return f;
                    }
                }
            }
        }

        static bool IsReference(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static bool IsList(Type t)
        {
            return t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }

        static Type ElementType(Type t)
        {
            return t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : t;
        }

        static bool IsNull(object value)
        {
            Object o = value as Object;
            return value == null || (o != null && !o) || (value is ICollection && ((ICollection)value).Count == 0);
        }

        static object Empty(Type t)
        {
            return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t);
        }

        // The object at the path below the owner (made where missing), as the field's type asks.
        static object Placeholder(GameObject owner, string path, Type type)
        {
            Transform t = owner.transform;
            foreach (string part in path.Trim().Split('/'))
            {
                if (part == "." || part.Length == 0)
                {
                    continue;
                }
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = GameObject.CreateAsset(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            if (type == typeof(GameObject))
            {
                return t.gameObject;
            }
            return t.GetComponent(type) ?? t.gameObject.AddComponent(type);
        }

        static void SetField(GameObject owner, string field, string[] paths)
        {
            if (field == "tag")
            {
                owner.tag = paths[0].Trim();
                return;
            }
            if (field == "position")
            {
                owner.transform.localPosition = ToVector3(paths);
                return;
            }
            foreach (Component c in owner.GetComponents<Component>())
            {
                FieldInfo f = null;
                foreach (FieldInfo candidate in SerializedFields(c.GetType(), true))
                {
                    if (candidate.Name == field)
                    {
                        f = candidate;
                    }
                }
                if (f == null)
                {
                    continue;
                }
                if (!IsReference(ElementType(f.FieldType)))
                {
                    string value = paths[0].Trim();
                    f.SetValue(c, f.FieldType == typeof(Vector3) ? ToVector3(paths) : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    return;
                }
                if (!IsList(f.FieldType))
                {
                    f.SetValue(c, Placeholder(owner, paths[0], f.FieldType));
                    return;
                }
                Type element = ElementType(f.FieldType);
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (string p in paths)
                {
                    items.Add(Placeholder(owner, p, element));
                }
                if (f.FieldType.IsArray)
                {
                    Array arr = Array.CreateInstance(element, items.Count);
                    items.CopyTo(arr, 0);
                    f.SetValue(c, arr);
                }
                else
                {
                    f.SetValue(c, items);
                }
                return;
            }
            throw new ArgumentException("View sets an unknown field: " + owner.name + "." + field);
        }

        static Vector3 ToVector3(string[] parts)
        {
            float[] xyz = Array.ConvertAll(parts, p => float.Parse(p.Trim(), System.Globalization.CultureInfo.InvariantCulture));
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
    }
}
