// Stand-in for Unity UI: Graphic, MaskableGraphic, Text, Image and RawImage, and the CanvasRenderer
// a Graphic draws through. They hold their values (text, colour, sprite, fill…); nothing is drawn and
// no text is measured.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        private static Material s_DefaultUI;

        /// <summary>The material set, or else the one default UI material all graphics share.</summary>
        public Material material
        {
            get
            {
                if (m_Material != null)
                    return m_Material;
                if (s_DefaultUI == null)
                    s_DefaultUI = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
                return s_DefaultUI;
            }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>A fade of what is drawn: nothing is drawn, so nothing changes.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }
    }

    [Serializable]
    public class FontData { }

    public class Text : MaskableGraphic
    {
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private string m_Text = string.Empty;

        [NonSerialized] private TextGenerator m_TextCache;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font { get { return m_Font; } set { m_Font = value; } }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }

        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }

        public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }

        public int resizeTextMinSize { get { return m_MinSize; } set { m_MinSize = value; } }

        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }

        /// <summary>The generator as the last draw left it: populated from the text's current settings.</summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_TextCache == null)
                    m_TextCache = new TextGenerator();
                var rect = rectTransform;
                m_TextCache.Populate(m_Text, GetGenerationSettings(rect != null ? rect.rect.size : Vector2.zero));
                return m_TextCache;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                fontSize = m_FontSize,
                resizeTextForBestFit = m_BestFit,
                resizeTextMaxSize = m_MaxSize,
            };
        }

        /// <summary>Text is not measured: no layout is computed.</summary>
        public float preferredWidth { get { return 0; } }

        /// <summary>Text is not measured: no layout is computed.</summary>
        public float preferredHeight { get { return 0; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1.0f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        public Type type { get { return m_Type; } set { m_Type = value; } }

        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; } }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>Sizes the rect to the sprite: layout is not computed, so sizes keep their values.</summary>
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
    }
}

namespace UnityEngine
{
    /// <summary>What draws a Graphic: nothing is drawn, so its alpha changes nothing.</summary>
    public sealed class CanvasRenderer
    {
        public void SetAlpha(float alpha) { }
    }
}
