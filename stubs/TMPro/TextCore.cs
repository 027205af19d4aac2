// Stand-in for the Unity engine's TextCore, the text module TextMeshPro builds on: the types the
// game names (only in property-provider attributes); they carry no members.
using System;

namespace UnityEngine.TextCore
{
    [Serializable] public class Glyph { }

    [Serializable] public struct GlyphMetrics { }

    [Serializable] public struct GlyphRect { }
}

namespace UnityEngine.TextCore.LowLevel
{
    [Serializable] public struct GlyphPairAdjustmentRecord { }
}

namespace UnityEngine.TextCore.Text
{
    [Serializable] public class Character { }

    [Serializable] public struct FontWeightPair { }

    [Serializable] public class SpriteCharacter { }

    [Serializable] public class SpriteGlyph { }

    [Serializable] public class TextStyle { }

    [Serializable] public class UnicodeLineBreakingRules { }
}
