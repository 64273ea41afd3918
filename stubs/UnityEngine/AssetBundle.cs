// Engine stand-in: AssetBundle and ScriptableObject. A bundle here is a text file naming the prefabs it
// holds, one a line, each a view's path as Resources.Load takes it (see Views); LoadAll gives their
// objects. A blank bundle holds no assets (art stays blank).
using System;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string[] m_Views = new string[0];

        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            AssetBundle ab = new AssetBundle();
            ab.m_Views = Encoding.UTF8.GetString(binary).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return ab;
        }

        public Object[] LoadAll()
        {
            return Array.ConvertAll(m_Views, path => Resources.Load(path.Trim()));
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class ScriptableObject : Object
    {
    }
}
