// Engine stand-in: Resources.Load from Assets/Resources at the content root. Not the Unity engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset()
        {
            m_Bytes = new byte[0];
        }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text);
        }

        public TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        // The text without a leading byte-order mark.
        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class Resources
    {
        static readonly string[] ms_TextExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".yaml" };
        static readonly Dictionary<string, Object> ms_Cache = new Dictionary<string, Object>();

        // Later parts of the stand-in add loaders for other kinds of asset (views); each returns null when
        // it has nothing under that path.
        public static readonly List<Func<string, Type, Object>> Loaders = new List<Func<string, Type, Object>>();

        public static string Root
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string key = systemTypeInstance.FullName + ":" + path;
            Object cached;
            if (ms_Cache.TryGetValue(key, out cached) && cached)
            {
                return cached;
            }
            Object result = null;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                result = LoadText(path);
            }
            if (result == null)
            {
                foreach (Func<string, Type, Object> loader in Loaders)
                {
                    result = loader(path, systemTypeInstance);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result != null)
            {
                ms_Cache[key] = result;
            }
            return result;
        }

        static TextAsset LoadText(string path)
        {
            string basePath = Path.Combine(Root, path.Replace('\\', '/'));
            foreach (string ext in ms_TextExtensions)
            {
                if (File.Exists(basePath + ext))
                {
                    TextAsset t = new TextAsset(File.ReadAllBytes(basePath + ext));
                    t.name = Path.GetFileName(path);
                    return t;
                }
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> result = new List<T>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir))
                {
                    string rel = Path.Combine(path, Path.GetFileNameWithoutExtension(file)).Replace('\\', '/');
                    T t = Load<T>(rel);
                    if (t != null && !result.Contains(t))
                    {
                        result.Add(t);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// This does nothing, and a cached asset stays in the cache. Unity frees the asset's
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        /// <summary>
        /// This unloads nothing and only returns a new AsyncOperation. Unity frees every asset that
        /// nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        internal static void ClearCache()
        {
            ms_Cache.Clear();
        }
    }
}
