// Part of the stand-in for the Unity engine: shaders, materials, textures, meshes and renderers as
// data holders (what is set reads back; a material keeps its properties; Renderer.material and
// MeshFilter.mesh copy the shared asset on first use, as Unity does). Nothing is drawn.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Found = new Dictionary<string, Shader>();

        internal Shader() { }
        /// <summary>
        /// Any name yields a shader, created once per name and then reused, unlike Unity, which
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!s_Found.TryGetValue(name, out Shader shader)) s_Found[name] = shader = new Shader { name = name };
            return shader;
        }
        public bool isSupported => true;
        public int maximumLOD { get; set; } = -1;
        /// <summary>
        /// Fixed at 2000 for every shader, unlike Unity, which takes the queue from the shader's
        /// own definition.
        /// </summary>
        public int renderQueue => 2000;
    }

    [Flags] public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4 }

    public class Material : Object
    {
        Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        int m_RenderQueue = -1;

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            CopyPropertiesFromMaterial(source);
            m_RenderQueue = source.m_RenderQueue;
            enableInstancing = source.enableInstancing;
            globalIlluminationFlags = source.globalIlluminationFlags;
        }
        /// <summary>
        /// The contents are ignored and no shader is set, whereas Unity builds the material from
        /// the given shader source.
        /// </summary>
        public Material(string contents) { }
        internal override Object CloneAsset() => new Material(this);

        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public int renderQueue { get => m_RenderQueue >= 0 ? m_RenderQueue : shader != null ? shader.renderQueue : 2000; set => m_RenderQueue = value; }
        public int passCount => 1;
        public bool enableInstancing { get; set; }
        public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; } = MaterialGlobalIlluminationFlags.EmissiveIsBlack;

        object Get(string name) => m_Properties.TryGetValue(name, out object v) ? v : null;
        public void SetColor(string name, Color value) => m_Properties[name] = value;
        public Color GetColor(string name)
        {
            object v = Get(name);
            if (v is Vector4 w) return new Color(w.x, w.y, w.z, w.w);
            return v is Color c ? c : Color.white;
        }
        public void SetFloat(string name, float value) => m_Properties[name] = value;
        public float GetFloat(string name) => Get(name) is float f ? f : 0f;
        public void SetMatrix(string name, Matrix4x4 value) => m_Properties[name] = value;
        public void SetTexture(string name, Texture value) => m_Properties[name] = value;
        public Texture GetTexture(string name) => Get(name) as Texture;
        // Texture placement is kept as Unity does, in "<name>_ST" = (scale.x, scale.y, offset.x, offset.y).
        Vector4 ST(string name) => Get(name + "_ST") is Vector4 st ? st : new Vector4(1f, 1f, 0f, 0f);
        public void SetTextureOffset(string name, Vector2 value) { Vector4 st = ST(name); m_Properties[name + "_ST"] = new Vector4(st.x, st.y, value.x, value.y); }
        public void SetTextureScale(string name, Vector2 value) { Vector4 st = ST(name); m_Properties[name + "_ST"] = new Vector4(value.x, value.y, st.z, st.w); }
        public Vector2 GetTextureOffset(string name) { Vector4 st = ST(name); return new Vector2(st.z, st.w); }
        public Vector2 GetTextureScale(string name) { Vector4 st = ST(name); return new Vector2(st.x, st.y); }
        public void CopyPropertiesFromMaterial(Material mat) => m_Properties = new Dictionary<string, object>(mat.m_Properties);
        /// <summary>
        /// Does nothing and always reports success, unlike Unity, which activates the pass for
        /// rendering.
        /// </summary>
        public bool SetPass(int pass) => true;
        /// <summary>
        /// Always empty (or the given default below), unlike Unity, which looks the tag up in the
        /// shader.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks) => "";
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) => defaultValue;
    }

    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGB64 = 10, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16, ARGBInt = 17, RGInt = 18, RInt = 19, BGRA32 = 20 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class Texture : Object
    {
        protected internal Texture() { }
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public virtual Rendering.TextureDimension dimension { get; set; } = Rendering.TextureDimension.Tex2D;
        public Vector2 texelSize => new Vector2(1f / Math.Max(width, 1), 1f / Math.Max(height, 1));
        /// <summary>
        /// Always zero, unlike Unity, which returns the graphics API's handle for the texture.
        /// </summary>
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            mipmapCount = mipmap ? 1 + (int)Math.Log(Math.Max(Math.Max(width, height), 1), 2) : 1;
        }
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public int mipmapCount { get; private set; } = 1;
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        /// <summary>
        /// Copies no pixels, unlike Unity, which reads them from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Both encoders return an empty array, unlike Unity, which returns the encoded image
        /// bytes.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
        public byte[] EncodeToJPG() => new byte[0];
        /// <summary>
        /// Always fails and leaves the texture unchanged, unlike Unity, which decodes the image and
        /// resizes the texture to it.
        /// </summary>
        public bool LoadImage(byte[] data) => false;
    }

    public class RenderTexture : Texture
    {
        bool m_Created;
        internal RenderTexture() : this(256, 256, 24) { }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public bool isPowerOfTwo { get; set; }
        public bool isCubemap { get => dimension == Rendering.TextureDimension.Cube; set => dimension = value ? Rendering.TextureDimension.Cube : Rendering.TextureDimension.Tex2D; }
        public bool enableRandomWrite { get; set; }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Only flips a flag; unlike Unity, no GPU resource is made or freed.
        /// </summary>
        public bool Create() => m_Created = true;
        public void Release() => m_Created = false;
        public bool IsCreated() => m_Created;
        public void DiscardContents() { }
        public void MarkRestoreExpected() { }
        /// <summary>
        /// Each call builds a new texture, unlike Unity, which hands out pooled textures that
        /// ReleaseTemporary returns to the pool; here ReleaseTemporary does nothing, and the
        /// readWrite argument is ignored.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height, depthBuffer);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer, format);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing) => new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        Vector4[] m_Tangents = new Vector4[0];
        Vector2[] m_UV = new Vector2[0], m_UV2 = new Vector2[0], m_UV3 = new Vector2[0], m_UV4 = new Vector2[0];
        Color[] m_Colors = new Color[0];
        int[][] m_SubMeshes = { new int[0] };

        public Mesh() { }
        static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();
        public Vector3[] vertices { get => Copy(m_Vertices); set => m_Vertices = Copy(value); }
        public Vector3[] normals { get => Copy(m_Normals); set => m_Normals = Copy(value); }
        public Vector4[] tangents { get => Copy(m_Tangents); set => m_Tangents = Copy(value); }
        public Vector2[] uv { get => Copy(m_UV); set => m_UV = Copy(value); }
        public Vector2[] uv2 { get => Copy(m_UV2); set => m_UV2 = Copy(value); }
        public Vector2[] uv3 { get => Copy(m_UV3); set => m_UV3 = Copy(value); }
        public Vector2[] uv4 { get => Copy(m_UV4); set => m_UV4 = Copy(value); }
        public Color[] colors { get => Copy(m_Colors); set => m_Colors = Copy(value); }
        public Color32[] colors32 { get => Array.ConvertAll(m_Colors, c => (Color32)c); set => m_Colors = value == null ? new Color[0] : Array.ConvertAll(value, c => (Color)c); }
        public int[] triangles
        {
            get { var all = new List<int>(); foreach (int[] s in m_SubMeshes) all.AddRange(s); return all.ToArray(); }
            set { m_SubMeshes = new[] { Copy(value) }; RecalculateBounds(); }
        }
        public int vertexCount => m_Vertices.Length;
        public int subMeshCount
        {
            get => m_SubMeshes.Length;
            set { var s = new int[Math.Max(value, 0)][]; for (int i = 0; i < s.Length; i++) s[i] = i < m_SubMeshes.Length ? m_SubMeshes[i] : new int[0]; m_SubMeshes = s; }
        }
        public Bounds bounds { get; set; }
        public bool isReadable => true;
        public Rendering.IndexFormat indexFormat { get; set; }

        public void Clear() => Clear(true);
        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_Tangents = new Vector4[0];
            m_UV = new Vector2[0]; m_UV2 = new Vector2[0]; m_UV3 = new Vector2[0]; m_UV4 = new Vector2[0];
            m_Colors = new Color[0];
            m_SubMeshes = new[] { new int[0] };
        }
        public void MarkDynamic() { }
        public void Optimize() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
        /// <summary>
        /// Leaves tangents unchanged, unlike Unity, which computes them from normals and UVs.
        /// </summary>
        public void RecalculateTangents() { }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            foreach (int[] tris in m_SubMeshes)
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    Vector3 a = m_Vertices[tris[i]], face = Vector3.Cross(m_Vertices[tris[i + 1]] - a, m_Vertices[tris[i + 2]] - a);
                    n[tris[i]] += face; n[tris[i + 1]] += face; n[tris[i + 2]] += face;
                }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }
        public int[] GetTriangles(int submesh) => Copy(m_SubMeshes[submesh]);
        public int[] GetIndices(int submesh) => GetTriangles(submesh);
        public void SetTriangles(int[] triangles, int submesh) => SetTriangles(triangles, submesh, true);
        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds)
        {
            // Grows the submesh list to fit the index, whereas Unity reports an error for a
            // submesh index past subMeshCount.
            if (submesh >= m_SubMeshes.Length) subMeshCount = submesh + 1;
            m_SubMeshes[submesh] = Copy(triangles);
            if (calculateBounds) RecalculateBounds();
        }
        public void SetTriangles(List<int> triangles, int submesh) => SetTriangles(triangles.ToArray(), submesh);
        /// <summary>
        /// The topology is dropped and the indices are stored as triangles, unlike Unity, which
        /// keeps the topology for each submesh.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => SetTriangles(indices, submesh);
        public void SetVertices(List<Vector3> inVertices) => m_Vertices = inVertices.ToArray();
        public void GetVertices(List<Vector3> vertices) { vertices.Clear(); vertices.AddRange(m_Vertices); }
        public void SetNormals(List<Vector3> inNormals) => m_Normals = inNormals.ToArray();
        public void SetColors(List<Color> inColors) => m_Colors = inColors.ToArray();
        public void SetColors(List<Color32> inColors) => colors32 = inColors.ToArray();
        public void SetUVs(int channel, List<Vector2> uvs)
        {
            Vector2[] a = uvs.ToArray();
            if (channel == 0) m_UV = a; else if (channel == 1) m_UV2 = a; else if (channel == 2) m_UV3 = a; else m_UV4 = a;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_SharedMesh;
        [NonSerialized] Mesh m_Instance;
        public Mesh sharedMesh { get => m_SharedMesh; set => m_SharedMesh = value; }
        public Mesh mesh
        {
            get
            {
                if (m_SharedMesh == null) m_SharedMesh = m_Instance = new Mesh();
                else if (!ReferenceEquals(m_Instance, m_SharedMesh))
                {
                    m_Instance = (Mesh)m_SharedMesh.CloneAsset();
                    m_Instance.name = m_SharedMesh.name + " Instance";
                    m_SharedMesh = m_Instance;
                }
                return m_Instance;
            }
            set => m_SharedMesh = m_Instance = value;
        }
    }

    public class Renderer : Component
    {
        static Material s_DefaultMaterial;
        // A new renderer holds the blank default material, as Unity's primitives do.
        internal static Material DefaultMaterial => s_DefaultMaterial ?? (s_DefaultMaterial = new Material(Shader.Find("Standard")) { name = "Default-Material" });

        Material[] m_Materials = { DefaultMaterial };
        [NonSerialized] Material[] m_Instances = new Material[1];    // the copies this renderer made or was given

        public bool enabled { get; set; } = true;
        /// <summary>
        /// True whenever the renderer is enabled and its object is active, unlike Unity, which
        /// reports whether any camera currently sees it.
        /// </summary>
        public bool isVisible => enabled && m_GameObject.activeInHierarchy;

        Material Instance(int i)
        {
            if (m_Instances.Length != m_Materials.Length) Array.Resize(ref m_Instances, m_Materials.Length);
            Material shared = m_Materials[i];
            if (shared == null || ReferenceEquals(shared, m_Instances[i])) return shared;
            var copy = new Material(shared) { name = shared.name + " (Instance)" };
            m_Materials[i] = m_Instances[i] = copy;
            return copy;
        }
        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material material
        {
            get => m_Materials.Length > 0 ? Instance(0) : null;
            set { sharedMaterial = value; if (m_Instances.Length != m_Materials.Length) Array.Resize(ref m_Instances, m_Materials.Length); m_Instances[0] = value; }
        }
        public Material[] sharedMaterials { get => (Material[])m_Materials.Clone(); set => m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Instance(i); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; m_Instances = (Material[])m_Materials.Clone(); }
        }

        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public bool castShadows { get => shadowCastingMode != Rendering.ShadowCastingMode.Off; set => shadowCastingMode = value ? Rendering.ShadowCastingMode.On : Rendering.ShadowCastingMode.Off; }
        public bool useLightProbes { get; set; } = true;
        public Rendering.ReflectionProbeUsage reflectionProbeUsage { get; set; } = Rendering.ReflectionProbeUsage.BlendProbes;
        public Rendering.LightProbeUsage lightProbeUsage { get; set; } = Rendering.LightProbeUsage.BlendProbes;
        public int lightmapIndex { get; set; } = -1;
    }
    public class MeshRenderer : Renderer { public Mesh additionalVertexStreams { get; set; } }

    public sealed class Font : Object
    {
        public Material material { get; set; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Blits and draw calls do nothing here, unlike Unity, which renders them; SetRenderTarget
        /// only sets RenderTexture.active.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static void Blit(Texture source, Material mat) { }
        public static void Blit(Texture source, Material mat, int pass) { }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
        public static void SetRenderTarget(RenderTexture rt) => RenderTexture.active = rt;
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
    public enum DefaultReflectionMode { Skybox = 0, Custom = 1 }
    public enum TextureDimension { Unknown = -1, None = 0, Any = 1, Tex2D = 2, Tex3D = 3, Cube = 4, Tex2DArray = 5, CubeArray = 6 }
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2 }
    public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
}
