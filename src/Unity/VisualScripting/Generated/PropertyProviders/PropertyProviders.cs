#pragma warning disable
using System;
using Unity.VisualScripting;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unity.VisualScripting.Generated.PropertyProviders
{
    /// <summary>
    /// Class names follow one pattern: PropertyProvider_ plus the full type name with every dot
    /// replaced by an underscore. For example, UnityEngine.UI.MaskableGraphic.CullStateChangedEvent
    /// becomes PropertyProvider_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent. When adding a
    /// type, keep the attribute argument and the generic argument identical.
    /// </summary>
    [SerializedPropertyProvider(typeof(UnityEngine.UI.MaskableGraphic.CullStateChangedEvent))]
    public class PropertyProvider_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent : SerializedPropertyProvider<UnityEngine.UI.MaskableGraphic.CullStateChangedEvent>
    {

        /// <summary>
        /// The empty public constructor gives each class a public no-argument constructor, which is
        /// what Activator.CreateInstance(Type) and a new() constraint require.
        /// </summary>
        public PropertyProvider_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent() { }
    }

    [SerializedPropertyProvider(typeof(UnityEngine.UI.Navigation))]
    public class PropertyProvider_UnityEngine_UI_Navigation : SerializedPropertyProvider<UnityEngine.UI.Navigation>
    {

        public PropertyProvider_UnityEngine_UI_Navigation() { }
    }

    [SerializedPropertyProvider(typeof(UnityEngine.UI.Scrollbar.ScrollEvent))]
    public class PropertyProvider_UnityEngine_UI_Scrollbar_ScrollEvent : SerializedPropertyProvider<UnityEngine.UI.Scrollbar.ScrollEvent>
    {

        public PropertyProvider_UnityEngine_UI_Scrollbar_ScrollEvent() { }
    }

    [SerializedPropertyProvider(typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent))]
    public class PropertyProvider_UnityEngine_UI_ScrollRect_ScrollRectEvent : SerializedPropertyProvider<UnityEngine.UI.ScrollRect.ScrollRectEvent>
    {

        public PropertyProvider_UnityEngine_UI_ScrollRect_ScrollRectEvent() { }
    }

    [SerializedPropertyProvider(typeof(UnityEngine.UI.Slider.SliderEvent))]
    public class PropertyProvider_UnityEngine_UI_Slider_SliderEvent : SerializedPropertyProvider<UnityEngine.UI.Slider.SliderEvent>
    {

        public PropertyProvider_UnityEngine_UI_Slider_SliderEvent() { }
    }

    /// <summary>
    /// SpriteState follows the same pattern as the event types above: the attribute and the generic
    /// argument name the same type.
    /// </summary>
    [SerializedPropertyProvider(typeof(UnityEngine.UI.SpriteState))]
    public class PropertyProvider_UnityEngine_UI_SpriteState : SerializedPropertyProvider<UnityEngine.UI.SpriteState>
    {

        public PropertyProvider_UnityEngine_UI_SpriteState() { }
    }

    [SerializedPropertyProvider(typeof(UnityEngine.UI.Toggle.ToggleEvent))]
    public class PropertyProvider_UnityEngine_UI_Toggle_ToggleEvent : SerializedPropertyProvider<UnityEngine.UI.Toggle.ToggleEvent>
    {

        public PropertyProvider_UnityEngine_UI_Toggle_ToggleEvent() { }
    }

    /// <summary>
    /// The remaining three classes refer to Unity.Mathematics types, so this file compiles only
    /// when that assembly is referenced alongside UnityEngine.UI.
    /// </summary>
    [SerializedPropertyProvider(typeof(Unity.Mathematics.bool2))]
    public class PropertyProvider_Unity_Mathematics_bool2 : SerializedPropertyProvider<Unity.Mathematics.bool2>
    {

        public PropertyProvider_Unity_Mathematics_bool2() { }
    }

    [SerializedPropertyProvider(typeof(Unity.Mathematics.bool2x2))]
    public class PropertyProvider_Unity_Mathematics_bool2x2 : SerializedPropertyProvider<Unity.Mathematics.bool2x2>
    {

        public PropertyProvider_Unity_Mathematics_bool2x2() { }
    }

    [SerializedPropertyProvider(typeof(Unity.Mathematics.quaternion))]
    public class PropertyProvider_Unity_Mathematics_quaternion : SerializedPropertyProvider<Unity.Mathematics.quaternion>
    {

        public PropertyProvider_Unity_Mathematics_quaternion() { }
    }
}
