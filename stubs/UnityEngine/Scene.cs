// Engine stand-in: the scene's render settings, lightmaps, meshes, skinned renderers, particle systems, light probes
// and sound sources. Nothing is drawn or heard (art and sound stay blank); they hold what the game sets.
// Not the Unity engine itself.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color ambientLight;
        public static Color fogColor;
        public static float fogStartDistance;
        public static float fogEndDistance;

        static RenderSettings()
        {
            Reset();
        }

        // A new scene's settings.
        internal static void Reset()
        {
            ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            fogStartDistance = 0f;
            fogEndDistance = 300f;
            LightmapSettings.lightmaps = new LightmapData[0];
            LightmapSettings.lightProbes = null;
        }
    }

    public class LightProbes : Object
    {
    }

    public class LightmapData
    {
        public Texture2D lightmapFar;
    }

    // The scene's lightmaps and light probes as the game sets them.
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
        public static LightProbes lightProbes;
    }

    public class Mesh : Object
    {
        public bool isReadable = true;
        public int[] triangles = new int[0];
        public int vertexCount;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
    }

    public class ParticleSystem : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Stop()
        {
        }
    }

    public class GUIText : Behaviour
    {
    }
}
