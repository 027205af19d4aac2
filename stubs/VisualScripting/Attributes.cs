// Stand-in for Unity Visual Scripting: the attributes the game's units and data classes carry.
// None is read at run time; they keep their values.
using System;

namespace Unity.VisualScripting
{
    public sealed class UnitTitleAttribute : Attribute
    {
        public UnitTitleAttribute(string title) { this.title = title; }
        public string title { get; }
    }

    public sealed class UnitSubtitleAttribute : Attribute
    {
        public UnitSubtitleAttribute(string subtitle) { this.subtitle = subtitle; }
        public string subtitle { get; }
    }

    public sealed class UnitCategory : Attribute
    {
        public UnitCategory(string fullName) { this.fullName = fullName; }
        public string fullName { get; }
    }

    public sealed class UnitOptionAttribute : Attribute { }

    public sealed class TypeIconAttribute : Attribute
    {
        public TypeIconAttribute(Type type) { this.type = type; }
        public Type type { get; }
    }

    public sealed class PortLabelAttribute : Attribute
    {
        public PortLabelAttribute(string label) { this.label = label; }
        public string label { get; }
    }

    public sealed class PortLabelHiddenAttribute : Attribute { }

    public sealed class DoNotSerializeAttribute : Attribute { }

    public sealed class SerializeAttribute : Attribute { }

    public sealed class InspectableAttribute : Attribute { }

    public sealed class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string text) { this.text = text; }
        public string text { get; }
    }

    public sealed class InspectorTextAreaAttribute : Attribute { }

    public sealed class UnitHeaderInspectableAttribute : Attribute
    {
        public UnitHeaderInspectableAttribute() { }
        public UnitHeaderInspectableAttribute(string label) { this.label = label; }
        public string label { get; }
    }

    public sealed class NullMeansSelfAttribute : Attribute { }

    public sealed class AllowsNullAttribute : Attribute { }

    public sealed class IncludeInSettingsAttribute : Attribute
    {
        public IncludeInSettingsAttribute(bool include) { this.include = include; }
        public bool include { get; }
    }

    public sealed class SerializedPropertyProviderAttribute : Attribute
    {
        public SerializedPropertyProviderAttribute(Type type) { this.type = type; }
        public Type type { get; }
    }

    /// <summary>Base of the generated providers that let the editor draw a value of type T.</summary>
    public abstract class SerializedPropertyProvider<T> { }
}
