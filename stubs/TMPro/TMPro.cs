// Stand-in for TextMeshPro: the types the game names (only in property-provider attributes); they carry no members.
using System;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Declared with no members in this stub, unlike TextMeshPro, whose alignment enums list their
    /// options.
    /// </summary>
    public enum HorizontalAlignmentOptions { }

    public enum VerticalAlignmentOptions { }

    public enum TextAlignmentOptions { }

    [Serializable] public class TMP_Character { }

    [Serializable] public class TMP_SpriteCharacter { }

    [Serializable] public class TMP_SpriteGlyph { }

    [Serializable] public class TMP_Style { }

    [Serializable] public struct TMP_FontWeightPair { }

    [Serializable] public class TMP_GlyphPairAdjustmentRecord { }

    public class TMP_Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent { }

        [Serializable] public class OptionDataList { }
    }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent { }

        [Serializable] public class SubmitEvent { }

        [Serializable] public class SelectionEvent { }

        [Serializable] public class TextSelectionEvent { }

        [Serializable] public class TouchScreenKeyboardEvent { }
    }
}
