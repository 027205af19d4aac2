/*
 * One slice of the selection wheel. Init fills a radial background to 1/total of the circle, turns
 * it clockwise to the slice's start and puts the icon on Radius at the slice's middle angle. It
 * then renders a tile icon for the given GameObject and shows it as the icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_FloatWheelItem : MonoBehaviour
    {
        public Image ImageBG;
        public Image ImageIcon;
        public GameObject PrefabTileIconGenerator;
        public static GameObject GoTig;

        public int Radius;
        public Color NormalColor;
        public Color HighlightedColor;

        public void Init(int totalItemCount, int currentItemCount, GameObject go)
        {
            // For 4 items and index 1: gap 0.25 and position 0.375. The fill is a quarter circle
            // rotated −90°, and the icon sits at (sin 0.75π·R, cos 0.75π·R), about (0.707R,
            // −0.707R). A total of 0 would divide by zero; OnWakeUp never passes an empty list.
            float gap = 1f / totalItemCount;
            float position = gap / 2f + gap * currentItemCount;
            ImageBG.fillAmount = gap;
            ImageBG.rectTransform.eulerAngles = new Vector3(0, 0, -360 * gap * currentItemCount);
            ImageIcon.rectTransform.localPosition = new Vector3(Mathf.Sin(position * 2 * Mathf.PI) * Radius, Mathf.Cos(position * 2 * Mathf.PI) * Radius, 0);
            SetIconImmediate(go);
            
        }

        /// <summary>
        /// The generator is created into the static GoTig, used once and destroyed. Destroy takes
        /// effect at the end of the frame, so several calls in one frame reuse the same instance.
        /// </summary>
        public void SetIconImmediate(GameObject go)
        {
            Texture2D tex = null;
            UI_TileIconGenerate gen = null;
            if (PrefabTileIconGenerator != null)
            {
                if (GoTig == null)
                {
                    GoTig = GameObject.Instantiate(PrefabTileIconGenerator);
                }
                gen = GoTig.GetComponent<UI_TileIconGenerate>();
            }
            if (gen != null)
            {
                tex = gen.GenerateTileIcon(go, null);
            }
            if (GoTig != null)
            {
                Destroy(GoTig);
            }
            if (ImageIcon != null && tex != null)
            {
                // The sprite covers the whole texture, with its pivot at the bottom-left corner.
                ImageIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
            }
        }

        public void SetHighLight( bool hl)
        {
            if (hl)
            {
                ImageBG.color = HighlightedColor;
            }
            else
            {
                ImageBG.color = NormalColor;
            }
        }
    }
}
