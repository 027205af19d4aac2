/*
 * Base for bar images that are coloured by a percentage. Awake sorts the colour stops ascending
 * and caches the Image, removing this component if there is none. _InternalUpdatePercentage picks
 * or blends the colour for a value and optionally sets fillAmount. Subclasses call base.Awake and
 * check that ListColor is non-empty before updating.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_BattleUI_FillAmountColorControlBase : MonoBehaviour
    {
        [System.Serializable]
        public class UI_BattleUI_HpColorByUnitCount_Color
        {
            public float Percent;
            public Color ColorHealth;
        }

        public List<UI_BattleUI_HpColorByUnitCount_Color> ListColor = new List<UI_BattleUI_HpColorByUnitCount_Color>();
        public bool FillAmout = true;
        private Image _img;

        protected void Awake()
        {
            // The comparator returns the sign of the difference, giving ascending Percent order,
            // which the stop search below relies on.
            ListColor.Sort((a, b) => { return Mathf.RoundToInt(Mathf.Sign(a.Percent - b.Percent)); });

            _img = GetComponent<Image>();
            if (_img == null)
            {
                Destroy(this);
                return;
            }
        }

        protected void _InternalUpdatePercentage(float percent)
        {
            // Finds the first stop above percent, or -1 when none is; the clamp turns -1 into 0,
            // and that case is covered by the last-stop branch anyway.
            int index = ListColor.FindIndex(e => { return percent < e.Percent; });

            //这里，超过了100%的界限，颜色会停留在最后一段那里
            index = Mathf.Clamp(index, 0, ListColor.Count - 1);
            Color c = Color.white;
            if (percent >= ListColor[ListColor.Count - 1].Percent)
            {
                c = ListColor[ListColor.Count - 1].ColorHealth;
            }
            else
            {
                // Values below the first stop take the first stop's colour unblended.
                if (index == 0)
                {
                    c = ListColor[0].ColorHealth;
                }
                else
                {
                    var startColor = ListColor[index - 1].ColorHealth;
                    var endColor = ListColor[index].ColorHealth;

                    Color.RGBToHSV(startColor, out float h1, out float s1, out float v1);
                    Color.RGBToHSV(endColor, out float h2, out float s2, out float v2);

                    // With stops at 0.3 and 0.6 and a percent of 0.45, t = 0.5, so hue, saturation
                    // and value each land halfway.
                    var t = (percent - ListColor[index - 1].Percent) / (ListColor[index].Percent - ListColor[index - 1].Percent);

                    h1 = Mathf.Lerp(h1, h2, t);
                    s1 = Mathf.Lerp(s1, s2, t);
                    v1 = Mathf.Lerp(v1, v2, t);

                    c = Color.HSVToRGB(h1, s1, v1);
                }
            }
            _img.color = c;
            if (FillAmout)
            {
                // Not clamped here; the shown subclasses clamp before calling.
                _img.fillAmount = percent;
            }
        }
    }
}
