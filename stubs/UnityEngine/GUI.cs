// Stand-in for the Unity engine: immediate-mode GUI values and Gizmos; they hold what is set and draw nothing.
using System;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
        MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
        LowerLeft = 6, LowerCenter = 7, LowerRight = 8,
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3,
    }

    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        public string text { get; set; } = "";
    }

    // background (a Texture2D) is declared beside Texture2D.
    public partial class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    // font (a Font) is declared beside Font.
    public partial class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }

        // A plain measure, as nothing is drawn: each character half the font size wide (a full one for
        // CJK and other wide characters), each line 1.2 font sizes high; size 0 is the default 13.
        public Vector2 CalcSize(GUIContent content)
        {
            float size = fontSize > 0 ? fontSize : 13f;
            string[] lines = (content?.text ?? "").Split('\n');
            float widest = 0f;
            foreach (var line in lines)
            {
                float w = 0f;
                foreach (char c in line) w += c >= 0x1100 ? size : size * 0.5f;
                widest = Math.Max(widest, w);
            }
            return new Vector2(widest, lines.Length * size * 1.2f);
        }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
