// Engine stand-in: cameras, renderers, materials and textures. Nothing is drawn; they hold their
// settings so that the game's code can read back what it set. Not the Unity engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC_RGB4 = 34 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> ms_Cameras = new List<Camera>();

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture;

        public Camera()
        {
            ms_Cameras.Add(this);
        }

        // The enabled camera tagged MainCamera, as the engine finds it.
        public static Camera main
        {
            get
            {
                foreach (Camera c in ms_Cameras.ToArray())
                {
                    if (!c)
                    {
                        ms_Cameras.Remove(c);
                        continue;
                    }
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This stub returns main. In Unity, current is the camera that is rendering at that
        /// moment, and it is null outside rendering callbacks.
        /// </summary>
        public static Camera current
        {
            get { return main; }
        }

        public static Camera[] allCameras
        {
            get { return ms_Cameras.FindAll(c => c && c.isActiveAndEnabled).ToArray(); }
        }

        /// <summary>
        /// The size always comes from the screen, even when targetTexture is set. Unity sizes a
        /// camera that has a target texture by that texture.
        /// </summary>
        public int pixelWidth
        {
            get { return (int)(Screen.width * rect.width); }
        }

        public int pixelHeight
        {
            get { return (int)(Screen.height * rect.height); }
        }

        public float aspect
        {
            get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
        }

        // Viewport x and y run 0..1 across the view; z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (orthographic)
            {
                return new Vector3(0.5f + local.x / (2f * orthographicSize * aspect), 0.5f + local.y / (2f * orthographicSize), local.z);
            }
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = local.z == 0f ? 1E-05f : local.z;
            return new Vector3(0.5f + local.x / (z * halfHeight * aspect * 2f), 0.5f + local.y / (z * halfHeight * 2f), local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 local;
            if (orthographic)
            {
                local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
            }
            else
            {
                float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                local = new Vector3((position.x - 0.5f) * 2f * position.z * halfHeight * aspect, (position.y - 0.5f) * 2f * position.z * halfHeight, position.z);
            }
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        public void Render()
        {
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> ms_Shaders = new Dictionary<string, Shader>();

        public int maximumLOD;

        /// <summary>
        /// An unknown name gives a new, empty shader here, so this never returns null. Unity
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!ms_Shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                ms_Shaders[name] = s;
            }
            return s;
        }

        public static int PropertyToID(string name)
        {
            return name.GetHashCode();
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "Material" : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            foreach (KeyValuePair<string, object> p in source.m_Props)
            {
                m_Props[p.Key] = p.Value;
            }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { object v; return m_Props.TryGetValue("_MainTex_ST_Offset", out v) ? (Vector2)v : Vector2.zero; }
            set { m_Props["_MainTex_ST_Offset"] = value; }
        }

        public Vector2 mainTextureScale
        {
            get { object v; return m_Props.TryGetValue("_MainTex_ST_Scale", out v) ? (Vector2)v : Vector2.one; }
            set { m_Props["_MainTex_ST_Scale"] = value; }
        }

        /// <summary>
        /// This is true only for properties already set on this material. Unity answers from the
        /// properties the shader declares.
        /// </summary>
        public bool HasProperty(string propertyName) { return m_Props.ContainsKey(propertyName); }
        public void SetColor(string propertyName, Color value) { m_Props[propertyName] = value; }
        public Color GetColor(string propertyName) { object v; return m_Props.TryGetValue(propertyName, out v) ? (Color)v : Color.white; }
        public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
        public float GetFloat(string propertyName) { object v; return m_Props.TryGetValue(propertyName, out v) ? (float)v : 0f; }
        public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
        public void SetVector(string propertyName, Vector4 value) { m_Props[propertyName] = value; }
        public Vector4 GetVector(string propertyName) { object v; return m_Props.TryGetValue(propertyName, out v) ? (Vector4)v : Vector4.zero; }
        public void SetTexture(string propertyName, Texture value) { m_Props[propertyName] = value; }
        public Texture GetTexture(string propertyName) { object v; return m_Props.TryGetValue(propertyName, out v) ? v as Texture : null; }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
        public int anisoLevel = 1;
        public float mipMapBias;
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public TextureFormat format = TextureFormat.RGBA32;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color32[width * height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
            this.format = format;
        }

        /// <summary>
        /// Out-of-range coordinates are always clamped, whatever wrapMode says. Unity repeats them
        /// when the wrap mode is Repeat.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            return m_Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                m_Pixels[y * width + x] = color;
            }
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])m_Pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            m_Pixels = (Color32[])colors.Clone();
        }

        public void Resize(int w, int h)
        {
            width = w;
            height = h;
            m_Pixels = new Color32[w * h];
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        // The stand-in keeps the image bytes it is given and decodes nothing: art stays blank.
        public bool LoadImage(byte[] data)
        {
            // width, height and format stay as they were. Unity resizes the texture to match the
            // loaded image.
            m_EncodedImage = data;
            return data != null && data.Length > 0;
        }

        byte[] m_EncodedImage;

        /// <summary>
        /// This returns the last bytes given to LoadImage, or an empty array. It does not encode
        /// the current pixels, as Unity does.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            return m_EncodedImage ?? new byte[0];
        }
    }

    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Enabled = true;

        public int sortingOrder;
        public int lightmapIndex = -1;
        public bool castShadows;
        public bool receiveShadows;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isVisible
        {
            // This checks only enabled and active. Unity's isVisible is true only when some camera
            // renders the renderer.
            get { return m_Enabled && gameObject.activeInHierarchy; }
        }

        // With no mesh drawn, a renderer's box is the point where its object stands.
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new Material[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }

        // Reading material gives this renderer its own copy, as the engine does.
        public Material material
        {
            get
            {
                // The getter returns the shared material itself, the same object sharedMaterial
                // gives, so a change reaches every user of it. Unity makes a per-renderer copy on
                // first read. With no materials, one is added using Shader.Find("Diffuse").
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[] { new Material(Shader.Find("Diffuse")) };
                }
                return m_Materials[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            // This returns the internal array itself, while Unity returns copies of the materials.
            get { return m_Materials; }
            set { m_Materials = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
