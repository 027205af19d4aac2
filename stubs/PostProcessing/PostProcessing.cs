// Stand-in for Unity's Post Processing Stack v2 (UnityEngine.Rendering.PostProcessing): effect settings and renderers are kept; nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering.PostProcessing
{
    public enum PostProcessEvent
    {
        AfterStack,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PostProcessAttribute : Attribute
    {
        public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView = true)
        {
        }
    }

    public class PostProcessEffectSettings : ScriptableObject
    {
    }

    [Serializable]
    public sealed class ColorParameter
    {
        public Color value;

        public static implicit operator Color(ColorParameter prop)
        {
            return prop.value;
        }
    }

    public sealed class PropertySheet
    {
        public MaterialPropertyBlock properties { get; } = new MaterialPropertyBlock();
    }

    public sealed class PropertySheetFactory
    {
        /// <summary>
        /// Unlike the stack, which caches one sheet per shader, this ignores the shader and makes a
        /// new sheet on each call.
        /// </summary>
        public PropertySheet Get(Shader shader)
        {
            return new PropertySheet();
        }
    }

    public sealed class PostProcessRenderContext
    {
        public CommandBuffer command;
        public RenderTargetIdentifier source;
        public RenderTargetIdentifier destination;
        public PropertySheetFactory propertySheets = new PropertySheetFactory();
    }

    public abstract class PostProcessEffectRenderer<T> where T : PostProcessEffectSettings
    {
        public T settings { get; internal set; }

        public abstract void Render(PostProcessRenderContext context);
    }

    public static class RuntimeUtilities
    {
        /// <summary>
        /// Empty here, so nothing is drawn, unlike the stack's blit.
        /// </summary>
        public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, PropertySheet propertySheet, int pass, bool clear = false, Rect? viewport = null, bool preserveDepth = false)
        {
        }
    }
}
