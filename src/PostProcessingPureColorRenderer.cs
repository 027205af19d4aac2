/*
 * Renders the pure-color effect by blitting a full-screen triangle from source to destination
 * through the Sprites/PureColor shader, with its _Color taken from the settings.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;


public sealed class PostProcessingPureColorRenderer : PostProcessEffectRenderer<PostProcessingPureColor>
{
    public override void Render(PostProcessRenderContext context)
    {
        // The property sheet for the shader comes from the context's sheet cache on every render
        // call.
        var sheet = context.propertySheets.Get(Shader.Find("Sprites/PureColor"));
        sheet.properties.SetColor("_Color", settings.color);
        RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 0, false, null, false);
    }
}
