// Stand-in for Unity Visual Scripting: the attributes the game's units and data classes carry.
// None is read at run time.
using System;

namespace Unity.VisualScripting
{
    public sealed class UnitTitleAttribute : Attribute
    {
        /// <summary>
        /// This constructor and the others in this file drop their arguments, whereas the Visual
        /// Scripting attributes keep them as properties, for example UnitTitleAttribute.title.
        /// </summary>
        public UnitTitleAttribute(string title) { }
    }

    public sealed class UnitSubtitleAttribute : Attribute
    {
        public UnitSubtitleAttribute(string subtitle) { }
    }

    public sealed class UnitCategory : Attribute
    {
        public UnitCategory(string fullName) { }
    }

    public sealed class UnitOptionAttribute : Attribute { }

    public sealed class TypeIconAttribute : Attribute
    {
        public TypeIconAttribute(Type type) { }
    }

    public sealed class PortLabelAttribute : Attribute
    {
        public PortLabelAttribute(string label) { }
    }

    public sealed class PortLabelHiddenAttribute : Attribute { }

    public sealed class DoNotSerializeAttribute : Attribute { }

    public sealed class SerializeAttribute : Attribute { }

    public sealed class InspectableAttribute : Attribute { }

    public sealed class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string text) { }
    }

    public sealed class InspectorTextAreaAttribute : Attribute { }

    public sealed class UnitHeaderInspectableAttribute : Attribute
    {
        public UnitHeaderInspectableAttribute() { }
        public UnitHeaderInspectableAttribute(string label) { }
    }

    public sealed class NullMeansSelfAttribute : Attribute { }

    public sealed class AllowsNullAttribute : Attribute { }

    public sealed class IncludeInSettingsAttribute : Attribute
    {
        public IncludeInSettingsAttribute(bool include) { }
    }

    public sealed class SerializedPropertyProviderAttribute : Attribute
    {
        public SerializedPropertyProviderAttribute(Type type) { }
    }

    /// <summary>Base of the generated providers that let the editor draw a value of type T.</summary>
    public abstract class SerializedPropertyProvider<T> { }
}
