// Part of the stand-in for the Unity engine: Camera. Its settings are data; the projections between
// world, viewport and screen are real (the camera looks down its +Z, the screen's origin is at the
// bottom left, Screen.width x Screen.height pixels or the target texture's). Nothing is rendered.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
    public enum OpaqueSortMode { Default = 0, FrontToBack = 1, NoDistanceSort = 2 }
    public enum TransparencySortMode { Default = 0, Perspective = 1, Orthographic = 2, CustomAxis = 3 }

    public sealed class Camera : Behaviour
    {
        float m_Aspect = -1f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in StandInPlayer.s_Cameras)
                    if (!c.m_Destroyed && c.isActiveAndEnabled && c.m_GameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        /// <summary>
        /// This is always null here; in Unity it is the camera being rendered during callbacks such
        /// as OnPreCull, OnPreRender and OnPostRender.
        /// </summary>
        public static Camera current => null;
        public static Camera[] allCameras => StandInPlayer.s_Cameras.FindAll(c => !c.m_Destroyed && c.isActiveAndEnabled).ToArray();
        public static int allCamerasCount => allCameras.Length;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public bool allowHDR { get; set; }
        public bool hdr { get => allowHDR; set => allowHDR = value; }
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        /// <summary>
        /// UsePlayerSettings always resolves to Forward in this stub; Unity resolves it to the
        /// rendering path set in the project's graphics settings, which may be a deferred one.
        /// </summary>
        public RenderingPath actualRenderingPath => renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath;
        public OpaqueSortMode opaqueSortMode { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }

        // The pixels the camera draws to: its viewport rect on the screen or on its target texture.
        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect
        {
            get { if (m_Aspect > 0f) return m_Aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
            set => m_Aspect = value;
        }
        public void ResetAspect() => m_Aspect = -1f;

        #region Projection
        // Half the view's width and height at distance z in front of the camera.
        void HalfSize(float z, out float halfWidth, out float halfHeight)
        {
            halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * z;
            halfWidth = halfHeight * aspect;
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            HalfSize(local.z, out float hw, out float hh);
            return new Vector3(0.5f + 0.5f * local.x / hw, 0.5f + 0.5f * local.y / hh, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            HalfSize(position.z, out float hw, out float hh);
            return transform.TransformPoint(new Vector3((position.x * 2f - 1f) * hw, (position.y * 2f - 1f) * hh, position.z));
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction.normalized);
        }
        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
        #endregion

        public void Render() { }
        /// <summary>
        /// Nothing is rendered, yet true is returned; Unity renders the faces into the cubemap and
        /// returns false when it cannot.
        /// </summary>
        public bool RenderToCubemap(RenderTexture cubemap) => true;
        public bool RenderToCubemap(RenderTexture cubemap, int faceMask) => true;
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void ResetReplacementShader() { }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; depth = other.depth;
            clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; cullingMask = other.cullingMask;
            rect = other.rect; targetTexture = other.targetTexture; renderingPath = other.renderingPath; m_Aspect = other.m_Aspect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }
    }
}
