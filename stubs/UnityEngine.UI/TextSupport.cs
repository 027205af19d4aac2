// Stand-in for the Unity engine's text support that Unity UI's Text uses, in namespace UnityEngine:
// Font (and GUIStyle.font), TextGenerator, TextGenerationSettings; and RectOffset (a layout group's
// padding). No font is loaded and no text is laid out or measured.
namespace UnityEngine
{
    public class Font : Object { }

    public partial class GUIStyle
    {
        public Font font { get; set; }
    }

    public struct TextGenerationSettings
    {
        public int fontSize;
        public bool resizeTextForBestFit;
        public int resizeTextMaxSize;
    }

    public sealed class TextGenerator
    {
        /// <summary>The size the text was last populated at: with best fit, the largest allowed, as nothing is measured.</summary>
        public int fontSizeUsedForBestFit { get; private set; }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            fontSizeUsedForBestFit = settings.resizeTextForBestFit ? settings.resizeTextMaxSize : settings.fontSize;
            return true;
        }
    }

    [System.Serializable]
    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
    }
}
