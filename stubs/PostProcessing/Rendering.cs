// Stand-in for the Unity engine's scriptable-rendering handles that the post-processing context carries (UnityEngine.Rendering): plain, since nothing is drawn.
namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
    }

    public struct RenderTargetIdentifier
    {
    }
}
