// Stand-in for the Unity engine: Camera, with the projective maths between world, viewport and screen from its transform and the screen (or target texture) size; nothing is drawn.
using System;

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode
    {
        Depth = 1,
    }

    public sealed partial class Camera : Behaviour
    {
        static readonly ComponentList<Camera> s_Cameras = new ComponentList<Camera>();

        float m_FieldOfView = 60f;
        bool m_Orthographic;
        float m_OrthographicSize = 5f;
        float m_NearClipPlane = 0.3f;
        float m_FarClipPlane = 1000f;
        float m_Depth;
        int m_CullingMask = -1;
        RenderTexture m_TargetTexture;
        DepthTextureMode m_DepthTextureMode;
        [NonSerialized] float m_Aspect = -1f;

        public Camera()
        {
            s_Cameras.Add(this);
        }

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var c in s_Cameras.Live())
                    if (c.m_Enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }
        public bool orthographic { get => m_Orthographic; set => m_Orthographic = value; }
        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public float nearClipPlane { get => m_NearClipPlane; set => m_NearClipPlane = value; }
        public float farClipPlane { get => m_FarClipPlane; set => m_FarClipPlane = value; }
        public float depth { get => m_Depth; set => m_Depth = value; }
        public int cullingMask { get => m_CullingMask; set => m_CullingMask = value; }
        public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }
        public DepthTextureMode depthTextureMode { get => m_DepthTextureMode; set => m_DepthTextureMode = value; }

        // Width over height of what it draws into, unless set.
        public float aspect
        {
            get => m_Aspect > 0f ? m_Aspect : (PixelHeight > 0 ? (float)PixelWidth / PixelHeight : 1f);
            set => m_Aspect = value;
        }

        public int scaledPixelWidth => PixelWidth;
        public int scaledPixelHeight => PixelHeight;

        int PixelWidth => m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
        int PixelHeight => m_TargetTexture != null ? m_TargetTexture.height : Screen.height;

        // Nothing is drawn.
        public void Render() { }

        // ---- projection ----

        // Half the view's height and width at one unit in front of the camera (perspective), or the half size (orthographic).
        float HalfHeight => m_Orthographic ? m_OrthographicSize : (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewport(position);
            return new Vector3(v.x * PixelWidth, v.y * PixelHeight, v.z);
        }

        public Ray ScreenPointToRay(Vector3 pos) =>
            ViewportPointToRay(new Vector3(PixelWidth > 0 ? pos.x / PixelWidth : 0f, PixelHeight > 0 ? pos.y / PixelHeight : 0f, pos.z));

        public Ray ViewportPointToRay(Vector3 pos)
        {
            Transform t = transform;
            float hh = HalfHeight, hw = hh * aspect;
            float x = (pos.x * 2f - 1f) * hw, y = (pos.y * 2f - 1f) * hh;
            if (m_Orthographic)
            {
                Vector3 origin = t.position + t.rotation * new Vector3(x, y, m_NearClipPlane);
                return new Ray(origin, t.rotation * Vector3.forward);
            }
            Vector3 local = new Vector3(x, y, 1f);
            return new Ray(t.position + t.rotation * (local * m_NearClipPlane), t.rotation * local);
        }

        // Whether some enabled camera has part of the box in its view.
        internal static bool AnySees(Bounds b)
        {
            foreach (var c in s_Cameras.Live())
            {
                if (!c.m_Enabled) continue;
                if (b.Contains(c.transform.position)) return true;
                Vector3 e = b.extents;
                // Unlike Unity's culling, which tests the box against the whole view, only the
                // eight corners and the centre are checked here, so a box wider than the view with
                // all nine points outside it counts as unseen; the culling mask is not consulted
                // either.
                for (int i = 0; i < 9; i++)
                {
                    Vector3 p = i == 8 ? b.center : b.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    Vector3 v = c.WorldToViewport(p);
                    if (v.z >= c.m_NearClipPlane && v.z <= c.m_FarClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f) return true;
                }
            }
            return false;
        }

        // Viewport x and y (0 to 1 across the view) and the distance in front of the camera.
        Vector3 WorldToViewport(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hh = HalfHeight, hw = hh * aspect;
            if (m_Orthographic)
                return new Vector3(local.x / hw * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
            float z = Math.Abs(local.z) < 1e-7f ? 1e-7f : local.z;
            return new Vector3(local.x / (z * hw) * 0.5f + 0.5f, local.y / (z * hh) * 0.5f + 0.5f, local.z);
        }
    }
}
