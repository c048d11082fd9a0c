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
        static readonly Dictionary<string, int> s_IDs = new Dictionary<string, int>();
        static readonly List<string> s_Names = new List<string>();
        static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

        internal Shader() { }
        public static Shader Find(string name)
        {
            if (!s_Found.TryGetValue(name, out Shader shader)) s_Found[name] = shader = new Shader { name = name };
            return shader;
        }
        public static int PropertyToID(string name)
        {
            if (!s_IDs.TryGetValue(name, out int id)) { s_IDs[name] = id = s_Names.Count; s_Names.Add(name); }
            return id;
        }
        internal static string IDToName(int id) => id >= 0 && id < s_Names.Count ? s_Names[id] : "";
        public bool isSupported => true;
        public int maximumLOD { get; set; } = -1;
        public int renderQueue => 2000;
        public static int globalMaximumLOD { get; set; } = -1;
        public static void SetGlobalFloat(string name, float value) => s_Globals[name] = value;
        public static void SetGlobalFloat(int nameID, float value) => SetGlobalFloat(IDToName(nameID), value);
        public static void SetGlobalColor(string name, Color value) => s_Globals[name] = value;
        public static void SetGlobalVector(string name, Vector4 value) => s_Globals[name] = value;
        public static void SetGlobalTexture(string name, Texture value) => s_Globals[name] = value;
        public static void SetGlobalMatrix(string name, Matrix4x4 value) => s_Globals[name] = value;
        public static float GetGlobalFloat(string name) => s_Globals.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public static Color GetGlobalColor(string name) => s_Globals.TryGetValue(name, out object v) && v is Color c ? c : new Color(0f, 0f, 0f, 0f);
        public static void EnableKeyword(string keyword) { }
        public static void DisableKeyword(string keyword) { }
        public static void WarmupAllShaders() { }
    }

    [Flags] public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4 }

    public class Material : Object
    {
        Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        HashSet<string> m_Keywords = new HashSet<string>();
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
        public string[] shaderKeywords { get => new List<string>(m_Keywords).ToArray(); set => m_Keywords = new HashSet<string>(value ?? new string[0]); }

        object Get(string name) => m_Properties.TryGetValue(name, out object v) ? v : null;
        public void SetColor(string name, Color value) => m_Properties[name] = value;
        public void SetColor(int nameID, Color value) => SetColor(Shader.IDToName(nameID), value);
        public Color GetColor(string name)
        {
            object v = Get(name);
            if (v is Vector4 w) return new Color(w.x, w.y, w.z, w.w);
            return v is Color c ? c : Color.white;
        }
        public Color GetColor(int nameID) => GetColor(Shader.IDToName(nameID));
        public void SetVector(string name, Vector4 value) => m_Properties[name] = value;
        public void SetVector(int nameID, Vector4 value) => SetVector(Shader.IDToName(nameID), value);
        public Vector4 GetVector(string name)
        {
            object v = Get(name);
            if (v is Color c) return new Vector4(c.r, c.g, c.b, c.a);
            return v is Vector4 w ? w : new Vector4(0f, 0f, 0f, 0f);
        }
        public Vector4 GetVector(int nameID) => GetVector(Shader.IDToName(nameID));
        public void SetFloat(string name, float value) => m_Properties[name] = value;
        public void SetFloat(int nameID, float value) => SetFloat(Shader.IDToName(nameID), value);
        public float GetFloat(string name) => Get(name) is float f ? f : 0f;
        public float GetFloat(int nameID) => GetFloat(Shader.IDToName(nameID));
        public void SetInt(string name, int value) => SetFloat(name, value);
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetMatrix(string name, Matrix4x4 value) => m_Properties[name] = value;
        public void SetMatrix(int nameID, Matrix4x4 value) => SetMatrix(Shader.IDToName(nameID), value);
        public Matrix4x4 GetMatrix(string name) => Get(name) is Matrix4x4 m ? m : Matrix4x4.identity;
        public void SetTexture(string name, Texture value) => m_Properties[name] = value;
        public void SetTexture(int nameID, Texture value) => SetTexture(Shader.IDToName(nameID), value);
        public Texture GetTexture(string name) => Get(name) as Texture;
        public Texture GetTexture(int nameID) => GetTexture(Shader.IDToName(nameID));
        // Texture placement is kept as Unity does, in "<name>_ST" = (scale.x, scale.y, offset.x, offset.y).
        Vector4 ST(string name) => Get(name + "_ST") is Vector4 st ? st : new Vector4(1f, 1f, 0f, 0f);
        public void SetTextureOffset(string name, Vector2 value) { Vector4 st = ST(name); m_Properties[name + "_ST"] = new Vector4(st.x, st.y, value.x, value.y); }
        public void SetTextureScale(string name, Vector2 value) { Vector4 st = ST(name); m_Properties[name + "_ST"] = new Vector4(value.x, value.y, st.z, st.w); }
        public Vector2 GetTextureOffset(string name) { Vector4 st = ST(name); return new Vector2(st.z, st.w); }
        public Vector2 GetTextureScale(string name) { Vector4 st = ST(name); return new Vector2(st.x, st.y); }
        public void SetColorArray(string name, Color[] values) => m_Properties[name] = values?.Clone();
        public void SetFloatArray(string name, float[] values) => m_Properties[name] = values?.Clone();
        public void SetVectorArray(string name, Vector4[] values) => m_Properties[name] = values?.Clone();
        public void SetVectorArray(string name, List<Vector4> values) => m_Properties[name] = values?.ToArray();
        public bool HasProperty(string name) => m_Properties.ContainsKey(name);
        public bool HasProperty(int nameID) => HasProperty(Shader.IDToName(nameID));
        public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_Properties = new Dictionary<string, object>(mat.m_Properties);
            m_Keywords = new HashSet<string>(mat.m_Keywords);
        }
        public void Lerp(Material start, Material end, float t)
        {
            foreach (var p in start.m_Properties)
            {
                object e = end.Get(p.Key);
                if (p.Value is float a && e is float b) SetFloat(p.Key, a + (b - a) * Mathf.Clamp01(t));
                else if (p.Value is Color ca && e is Color cb) SetColor(p.Key, Color.Lerp(ca, cb, t));
            }
        }
        public bool SetPass(int pass) => true;
        public string GetTag(string tag, bool searchFallbacks) => "";
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) => defaultValue;
    }

    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGB64 = 10, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16, ARGBInt = 17, RGInt = 18, RInt = 19, BGRA32 = 20 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class Texture : Object
    {
        protected internal Texture() { }
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public virtual Rendering.TextureDimension dimension { get; set; } = Rendering.TextureDimension.Tex2D;
        public Vector2 texelSize => new Vector2(1f / Math.Max(width, 1), 1f / Math.Max(height, 1));
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;
        static Texture2D s_White, s_Black;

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
        public static Texture2D whiteTexture => s_White ?? (s_White = Filled(Color.white));
        public static Texture2D blackTexture => s_Black ?? (s_Black = Filled(new Color(0f, 0f, 0f, 0f)));
        static Texture2D Filled(Color c) { var t = new Texture2D(4, 4); var p = new Color[16]; for (int i = 0; i < 16; i++) p[i] = c; t.SetPixels(p); return t; }

        Color[] Pixels => m_Pixels != null && m_Pixels.Length == width * height ? m_Pixels : (m_Pixels = new Color[width * height]);
        int Wrap(int v, int size) => wrapMode == TextureWrapMode.Clamp ? Math.Max(0, Math.Min(v, size - 1)) : ((v % size) + size) % size;
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = color; }
        public Color GetPixel(int x, int y) => Pixels[Wrap(y, height) * width + Wrap(x, width)];
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(bottom, top, fy);
        }
        public void SetPixels(Color[] colors) => SetPixels(0, 0, width, height, colors);
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public Color[] GetPixels() => (Color[])Pixels.Clone();
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }
        public void SetPixels32(Color32[] colors) => SetPixels(Array.ConvertAll(colors, c => (Color)c));
        public Color32[] GetPixels32() => Array.ConvertAll(Pixels, c => (Color32)c);
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { this.width = width; this.height = height; m_Pixels = null; return true; }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public byte[] EncodeToPNG() => new byte[0];
        public byte[] EncodeToJPG() => new byte[0];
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
        public bool Create() => m_Created = true;
        public void Release() => m_Created = false;
        public bool IsCreated() => m_Created;
        public void DiscardContents() { }
        public void MarkRestoreExpected() { }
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
            if (submesh >= m_SubMeshes.Length) subMeshCount = submesh + 1;
            m_SubMeshes[submesh] = Copy(triangles);
            if (calculateBounds) RecalculateBounds();
        }
        public void SetTriangles(List<int> triangles, int submesh) => SetTriangles(triangles.ToArray(), submesh);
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

        // The primitives' meshes: a box for the cube, flat quads for plane and quad, and an
        // octahedron of the right bounds for the round ones.
        internal static Mesh Primitive(PrimitiveType type)
        {
            var mesh = new Mesh { name = type.ToString() };
            switch (type)
            {
                case PrimitiveType.Cube:
                    var v = new Vector3[8];
                    for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    mesh.vertices = v;
                    mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
                    break;
                case PrimitiveType.Plane:
                case PrimitiveType.Quad:
                    float s = type == PrimitiveType.Plane ? 5f : 0.5f;
                    mesh.vertices = type == PrimitiveType.Plane
                        ? new[] { new Vector3(-s, 0f, -s), new Vector3(s, 0f, -s), new Vector3(-s, 0f, s), new Vector3(s, 0f, s) }
                        : new[] { new Vector3(-s, -s, 0f), new Vector3(s, -s, 0f), new Vector3(-s, s, 0f), new Vector3(s, s, 0f) };
                    mesh.uv = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
                    mesh.triangles = type == PrimitiveType.Plane ? new[] { 0, 2, 1, 2, 3, 1 } : new[] { 0, 2, 1, 2, 3, 1 };
                    break;
                default:
                    float h = type == PrimitiveType.Sphere ? 0.5f : 1f;
                    mesh.vertices = new[] { new Vector3(0.5f, 0f, 0f), new Vector3(-0.5f, 0f, 0f), new Vector3(0f, h, 0f), new Vector3(0f, -h, 0f), new Vector3(0f, 0f, 0.5f), new Vector3(0f, 0f, -0.5f) };
                    mesh.triangles = new[] { 0, 2, 4, 4, 2, 1, 1, 2, 5, 5, 2, 0, 4, 3, 0, 1, 3, 4, 5, 3, 1, 0, 3, 5 };
                    break;
            }
            mesh.RecalculateNormals();
            return mesh;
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

        public Bounds bounds
        {
            get
            {
                var filter = GetComponent<MeshFilter>();
                Transform t = transform;
                if (filter == null || filter.sharedMesh == null) return new Bounds(t.position, Vector3.zero);
                Bounds local = filter.sharedMesh.bounds;
                Vector3 c = local.center, e = local.extents;
                var world = new Bounds(t.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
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
        public Matrix4x4 localToWorldMatrix => transform.localToWorldMatrix;
        public Matrix4x4 worldToLocalMatrix => transform.worldToLocalMatrix;
    }
    public class MeshRenderer : Renderer { public Mesh additionalVertexStreams { get; set; } }

    public sealed class Font : Object
    {
        public Material material { get; set; }
    }

    public static class Graphics
    {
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
