// Stand-in for the Unity engine: QualitySettings, RenderSettings, DynamicGI and Projector (values kept; nothing is drawn).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static Texture customReflection { get; set; }
        public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
    }

    public static class DynamicGI
    {
        public static void UpdateEnvironment() { }
    }

    public sealed class Projector : Behaviour
    {
        float m_OrthographicSize = 10f;

        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
    }
}
