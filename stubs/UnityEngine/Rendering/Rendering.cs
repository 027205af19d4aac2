// Stand-in for the Unity engine: UnityEngine.Rendering.Universal's pipeline asset (the render scale is kept) and UnityEngine.Video's player (values).
namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : ScriptableObject
    {
        float m_RenderScale = 1f;

        public float renderScale { get => m_RenderScale; set => m_RenderScale = Mathf.Clamp(value, 0.1f, 2f); }
    }

    public static class UniversalRenderPipeline
    {
        static UniversalRenderPipelineAsset s_Asset;

        // The project's pipeline asset (one is in use).
        public static UniversalRenderPipelineAsset asset
        {
            get
            {
                if (s_Asset == null) s_Asset = ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>();
                return s_Asset;
            }
        }
    }
}

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
    }
}
