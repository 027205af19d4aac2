/*
 * Post-processing settings, applied after the stack and allowed in scene view, holding the single
 * color that the paired renderer fills the screen with.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(PostProcessingPureColorRenderer), PostProcessEvent.AfterStack, "Custom/PureColor", true)]
public sealed class PostProcessingPureColor : PostProcessEffectSettings
{
    public ColorParameter color = new ColorParameter();
}
