// Engine stand-in: AssetBundle and ScriptableObject. A bundle here is a blank placeholder: whatever bytes
// it is made from, it holds no assets (art stays blank).
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            return new AssetBundle();
        }

        public Object[] LoadAll()
        {
            return new Object[0];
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
