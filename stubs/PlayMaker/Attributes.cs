// Stand-in for PlayMaker (HutongGames.PlayMaker): the attributes that describe actions and their fields in the editor.
using System;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory
    {
        Mandalore,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        /// <summary>
        /// These attribute stubs drop their arguments, while PlayMaker keeps them for its editor.
        /// </summary>
        public ActionCategoryAttribute(ActionCategory category)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string text)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ArrayEditorAttribute : Attribute
    {
        public ArrayEditorAttribute(VariableType variableType)
        {
        }
    }
}
